/*
 * Adds a new Icon prefab instance under Anchor_Center/Panel each time this button is clicked. Its
 * "1.IconPhoto" sprite is set from this button's panel and name.
 */
using UnityEngine;

public class SelectIcon : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick ()
	{
		GameObject theButton  = (GameObject)Instantiate(Resources.Load("Icon"));
		// IconCount is 0 when unset and gives each copy a unique name, so the Find calls below,
		// which go by name, reach this copy.
		int IconPrefsCounter = PlayerPrefs.GetInt("IconCount");
		theButton.name = "Icon" + IconPrefsCounter;
		theButton.transform.parent = GameObject.Find("Anchor_Center/Panel").transform;
		
		UISprite PhotoUISprite = GameObject.Find(theButton.name + "/1.IconPhoto").GetComponent<UISprite>();
		
		string spriteName = gameObject.name;
		 
		// The grandparent's name, UIPanel_0 to UIPanel_9, picks the prefix, and any other name
		// leaves it empty. Example: IconCount 4 and button "3" under UIPanel_2 give Icon4 with
		// sprite 星星_3, and IconCount becomes 5.
		string thename = gameObject.transform.parent.transform.parent.name;
		string kindOfIcon = string.Empty;
		
		if (thename == "UIPanel_0")
		{
			kindOfIcon = "相框_";
		}
		else if (thename == "UIPanel_1")
		{
			kindOfIcon = "墨鏡_";
		}
		else if (thename == "UIPanel_2")
		{
			kindOfIcon = "星星_";
			
		}
		else if (thename == "UIPanel_3")
		{
			kindOfIcon = "泡泡_";
			
		}
		else if (thename == "UIPanel_4")
		{
			kindOfIcon = "仙草蜜茶_";
			
		}
		else if (thename == "UIPanel_5")
		{
			kindOfIcon = "文字_";
			
		}
		else if (thename == "UIPanel_6")
		{
			kindOfIcon = "領結_";
			
		}
		else if (thename == "UIPanel_7")
		{
			kindOfIcon = "唇印_";
			
		}
		else if (thename == "UIPanel_8")
		{
			kindOfIcon = "吉他_";
			
		}
		else if (thename == "UIPanel_9")
		{
			kindOfIcon = "愛心_";
			
		}
		
		PhotoUISprite.spriteName = kindOfIcon + spriteName;
		PhotoUISprite.MakePixelPerfect();
		GameObject.Find(theButton.name).transform.localPosition = new Vector3(0, 0, -1);
		GameObject.Find(theButton.name).transform.localScale = new Vector3(1, 1,0);
		IconPrefsCounter++;
		PlayerPrefs.SetInt("IconCount",IconPrefsCounter );
	}
}
