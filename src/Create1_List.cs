/*
 * Builds two scrolling grids of list items for the tab code passed to Create. Init clears both
 * grids and picks the rank badge sprite, and Create posts the code to square.php. Load hands the
 * reply to SetInfo, which instantiates a "1_List" item per entry into the left or right grid.
 * SetInfo then clears MainControl_1's loading flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

public class Create1_List : MonoBehaviour {
	
	public	MainControl_1	_MainControl_1;
	
	public	GameObject		_ObjGridSingle;
	public	GameObject		_ObjGridDouble;		
	private GameObject		_GridSingle;
	private	GameObject		_GridDouble;		
	
	private string 			strAPIConnect;
	private string			strJson;		
	private string 			strTopPic;		

	void Start () {
					
	}
	void Update () {
		
	}
	void Init(string type2)
	{
		delectitem();
		
		// Codes "1" to "3" each pick a badge sprite; any other code keeps strTopPic from the
		// previous call.
		switch(type2)
		{
			case "1":
				strTopPic	= "top1_nLab";
			break;
			case "2":
				strTopPic	= "top1_pLab";
			break;
			case "3":
				strTopPic	= "top1_rLab";
			break;
		}
	}
	
	public void Create(string type2)
	{		
		Init(type2);
		 
		strAPIConnect		= PlayerPrefs.GetString("APIConnect");		
		WWWForm form 		= new WWWForm();
		
		form.AddField("type",	 	"1");
		form.AddField("type2",	 	type2);
		form.AddField("mid",	 	PlayerPrefs.GetString("mid"));
		
		WWW w 				= new WWW(strAPIConnect + "square.php", form);

		StartCoroutine(Load(w));
	}
	
	private IEnumerator Load (WWW w)
	{
		yield return w;
        if (w.error == null) 
		{
        	Debug.Log("----"+w.text);
			strJson 		= 	"[" + w.text + "]";				
			
			SetInfo();
		}
		else 
		{
        	Debug.Log(w.error);
			_MainControl_1.bol_loading = false;
		}
    }
	
	void SetInfo()
	{		
		int top		= 1;
		
		JsonData[] Json 	= JsonFx.Json.JsonReader.Deserialize<JsonData[]>(strJson);
		
		foreach(JsonData data in Json)
		{
			_GridSingle 	= GameObject.Find("Info/Scroll View/LeftGrid");  	//JsonSingle	
		
			_GridDouble 	= GameObject.Find("Info/Scroll View/RightGrid");	//JsonDouble
			
			foreach(dataPList List1 in data.singlelist)
			{
				GameObject obj = (GameObject)(GameObject.Instantiate(Resources.Load("1_List")));
				obj.name 		= List1.vmid;		//為要點擊更新之id
				
				obj.transform.parent 		= _GridSingle.transform;
				// The item is named and parented before this lookup, because the path is the
				// grid's path plus the item's name.
				WebImage _webimage 			= GameObject.Find("Info/Scroll View/LeftGrid/" + obj.name).GetComponent<WebImage>();
				GameObject _ObjTop			= GameObject.Find("Info/Scroll View/LeftGrid/" + obj.name +"/Top");				
				_webimage.Replace(List1.vmecover2);
				
				_ObjTop.GetComponent<UISprite>().spriteName = strTopPic;
				
				// top starts at 1 and becomes 2 after the first item, so only the first left-grid
				// item keeps its badge; right-grid items always hide theirs.
				if(top > 1)
				{
					_ObjTop.SetActive(false);
				}
				top	= 2;
				
				// Setting transform.parent keeps the world scale, so the local scale is set back
				// to 1 afterwards.
				obj.transform.localScale = new Vector3(1f,1f,1f);
			}
			
			foreach(dataPList List2 in data.doublelist)
			{
				GameObject obj = (GameObject)(GameObject.Instantiate(Resources.Load("1_List")));
				obj.name = List2.vmid;
				obj.transform.parent 		= _GridDouble.transform;
				WebImage _webimage 			= GameObject.Find("Info/Scroll View/RightGrid/" + obj.name).GetComponent<WebImage>();
				GameObject _ObjTop			= GameObject.Find("Info/Scroll View/RightGrid/" + obj.name +"/Top");
				_webimage.Replace(List2.vmecover2);
				
				_ObjTop.SetActive(false);
				
				obj.transform.localScale = new Vector3(1f,1f,1f);
			}
		}
		
		

		// Runs once after both lists are filled, so each grid positions all new items together.
		_GridSingle.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		_GridDouble.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();

		_MainControl_1.bol_loading = false;
	}
	
	public void delectitem()
	{				
		foreach (Transform Transform in _ObjGridSingle.transform)
		{			
			Destroy(Transform.gameObject);			
		}
		foreach (Transform Transform in _ObjGridDouble.transform)
		{
			Destroy(Transform.gameObject);			
		}	
		
		// After the old items are queued for destruction, assets no longer referenced are unloaded
		// and a garbage collection is forced.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}	
	
	public class JsonData
	{
		public List<dataPList> 	singlelist 		= new List<dataPList>();			
		public List<dataPList> 	doublelist 		= new List<dataPList>();
	}
	
	public class dataPList
	{
		public string 	vmetid;
		public string 	vmid;
		public string 	mid;
		public string 	mnick;
		public string 	mname;
		public string 	mpic;
		
		public string 	cools;		
		public string 	vmecover2;
		public string 	vmdes;
	}
}
