/*
 * Runs ten tab buttons, named "0" to "9", that share one sliding Bar. A click highlights the tab's
 * sprite with a "click" suffix, shows its panel and resets the other nine, clearing their
 * isOnClick through the PhotoAddIconBtns on each sprite's parent. Clicking the selected tab again
 * slides the Bar down and hides it, while clicking with the Bar hidden shows it and slides it up.
 * Update moves the Bar addnum units a frame and stops at y = -60 or y = 0.
 */
using UnityEngine;

public class PhotoAddIconBtns : MonoBehaviour 
{
	/// <summary>
	/// Sprite1 to Sprite10 and Panel1 to Panel10 belong to tab indices 0 to 9, so Sprite1 and
	/// Panel1 go with the tab named "0".
	/// </summary>
	public UISprite Sprite1;
	public UISprite Sprite2;
	public UISprite Sprite3;
	public UISprite Sprite4;
	public UISprite Sprite5;
	public UISprite Sprite6;
	public UISprite Sprite7;
	public UISprite Sprite8;
	public UISprite Sprite9;
	public UISprite Sprite10;
	
	public GameObject Panel1;
	public GameObject Panel2;
	public GameObject Panel3;
	public GameObject Panel4;
	public GameObject Panel5;
	public GameObject Panel6;
	public GameObject Panel7;
	public GameObject Panel8;
	public GameObject Panel9;
	public GameObject Panel10;
	
	public string objNameCh;
	/// <summary>
	/// Parsed as an int on each use, so a tab whose name is not a whole number throws
	/// FormatException.
	/// </summary>
	private string objName;
	
	public bool isOnClick;
	public GameObject Bar;
	public bool isMove;
	/// <summary>
	/// Local y step per frame: +3 slides the Bar up, -3 slides it down.
	/// </summary>
	public float addnum = 3;
	
	private void Start () 
	{
		// The tab named "0" starts selected, so a first click on it while the Bar is shown starts
		// a slide down.
		if (gameObject.name == "0")
		{
			isOnClick = true;
		}
	}
	
	private void Update () 
	{
		if (isMove)
		{
		// At 3 units a frame, a full slide between -60 and 0 takes 20 frames, so its speed follows
		// the frame rate.
		Bar.transform.localPosition = new Vector3(0, Bar.transform.localPosition.y + addnum, -3);
		
		// The bottom ends a slide down: the Bar is clamped and hidden, and this tab's sprite and
		// panel are reset.
		if (Bar.transform.localPosition.y <= -60)
		{
			Bar.transform.localPosition = new Vector3(0, -60, -3);
			Bar.SetActive(false);
			ChangeSpriteToNomal( int.Parse (objName));
			isMove = false;
		}
		else if(Bar.transform.localPosition.y >= 0)
		{
			// The top ends a slide up, clamped so any overshoot past 0 is removed.
			Bar.transform.localPosition = new Vector3(0, 0, -3);
			isMove = false;
		}
		}
	}
	
	private void OnClick ()
	{
		objName = gameObject.name;
		
		// Another tab may be sliding the bar, so a shown bar below 0 counts as moving too.
		if (!isMove && (!Bar.activeSelf || Bar.transform.localPosition.y >= 0))
		{
		// The highlight comes first, so a click that starts a slide down marks this tab until the
		// slide ends and resets it.
		ChangeSpriteToClick( int.Parse (objName));
		if (Bar.activeSelf)
		{
			// With the Bar shown, the selected tab hides it, while any other tab just becomes
			// selected and the Bar stays up.
			if (isOnClick)
			{
				addnum = -3;
				isMove = true;
				isOnClick = false;
			}
			else
			isOnClick = true;
		}
		else
		{
			// With the Bar hidden, it slides up from where it last stopped, which is -60 after a
			// slide down.
			isOnClick = true;
			addnum = 3;
			Bar.SetActive(true);
			isMove = true;
		}
		}
	}
	
	/// <summary>
	/// Example: num 2 sets Sprite3 to its base name plus "click", shows Panel3, then resets indices
	/// 0, 1 and 3 to 9; a num outside 0 to 9 matches no case and resets all ten.
	/// </summary>
	private void ChangeSpriteToClick ( int num)
	{
		switch (num)
		{
		case 0:	
				 objNameCh = "相框";
				 Sprite1.spriteName =  objNameCh + "click";
				 Sprite1.transform.localScale = new Vector3(1, 1, 1);
				 Panel1.SetActive(true);
				 break;
				
		case 1:  objNameCh = "墨鏡";
				 Sprite2.spriteName =  objNameCh + "click";
				 Sprite2.transform.localScale = new Vector3(1, 1, 1);
				 Panel2.SetActive(true);
				 break;
		case 2:  objNameCh = "星星";
				 Sprite3.spriteName =  objNameCh + "click";
				 Sprite3.transform.localScale = new Vector3(1, 1, 1);
				 Panel3.SetActive(true);
				 break;
		case 3:  objNameCh = "泡泡";
				 Sprite4.spriteName =  objNameCh + "click";
				 Sprite4.transform.localScale = new Vector3(1, 1, 1);
				 Panel4.SetActive(true);
				 break;
		case 4:  objNameCh = "仙草蜜茶";
				 Sprite5.spriteName =  objNameCh + "click";
				 Sprite5.transform.localScale = new Vector3(1, 1, 1);
				 Panel5.SetActive(true);
				 break;
		case 5:  objNameCh = "文字";
				 Sprite6.spriteName =  objNameCh + "click";
				 Sprite6.transform.localScale = new Vector3(1, 1, 1);
				 Panel6.SetActive(true);
				 break;
		case 6:  objNameCh = "領結";
				 Sprite7.spriteName =  objNameCh + "click";
				 Sprite7.transform.localScale = new Vector3(1, 1, 1);
				 Panel7.SetActive(true);
				 break;
		case 7:  objNameCh = "唇印";
				 Sprite8.spriteName =  objNameCh + "click";
				 Sprite8.transform.localScale = new Vector3(1, 1, 1);
				 Panel8.SetActive(true);
				 break;
		case 8:  objNameCh = "吉他";
				 Sprite9.spriteName =  objNameCh + "click";
				 Sprite9.transform.localScale = new Vector3(1, 1, 1);
				 Panel9.SetActive(true);
				 break;
		case 9:  objNameCh = "愛心";
				 Sprite10.spriteName =  objNameCh + "click";
				 Sprite10.transform.localScale = new Vector3(1, 1, 1);
				 Panel10.SetActive(true);
				 break;
		}
		
		// Skipping num keeps the loop from undoing the highlight just set.
		for (int i = 0;i <= 9;i++)
		{
			if (i != num)
			ChangeSpriteToNomal(i);
		}
	}
	
	/// <summary>
	/// Restores the plain sprite name, hides the panel and clears isOnClick on the sprite's parent,
	/// which must carry a PhotoAddIconBtns.
	/// </summary>
	private void ChangeSpriteToNomal ( int num)
	{
		switch (num)
		{
		case 0:	Sprite1.spriteName =  "相框";
				 Sprite1.transform.localScale = new Vector3(1, 1, 1);
				 Panel1.SetActive(false);
				 Sprite1.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		
		case 1:  Sprite2.spriteName =  "墨鏡";
			 	 Sprite2.transform.localScale = new Vector3(1, 1, 1);
				 Panel2.SetActive(false);
				 Sprite2.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		case 2:  Sprite3.spriteName =  "星星";
			 	 Sprite3.transform.localScale = new Vector3(1, 1, 1);
				 Panel3.SetActive(false);
				 Sprite3.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		case 3:  Sprite4.spriteName =  "泡泡";
			 	 Sprite4.transform.localScale = new Vector3(1, 1, 1);
				 Panel4.SetActive(false);
				 Sprite4.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		case 4:  Sprite5.spriteName =  "仙草蜜茶";
			 	 Sprite5.transform.localScale = new Vector3(1, 1, 1);
				 Panel5.SetActive(false);
				 Sprite5.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		case 5:  Sprite6.spriteName =  "文字";
			 	 Sprite6.transform.localScale = new Vector3(1, 1, 1);
				 Panel6.SetActive(false);
				 Sprite6.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		case 6:  Sprite7.spriteName =  "領結";
			 	 Sprite7.transform.localScale = new Vector3(1, 1, 1);
				 Panel7.SetActive(false);
				 Sprite7.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		case 7:  Sprite8.spriteName =  "唇印";
			 	 Sprite8.transform.localScale = new Vector3(1, 1, 1);
				 Panel8.SetActive(false);
				 Sprite8.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		case 8:  Sprite9.spriteName =  "吉他";
			 	 Sprite9.transform.localScale = new Vector3(1, 1, 1);
				 Panel9.SetActive(false);
				 Sprite9.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		case 9:  Sprite10.spriteName =  "愛心";
			 	 Sprite10.transform.localScale = new Vector3(1, 1, 1);
				 Panel10.SetActive(false);
				 Sprite10.transform.parent.gameObject.GetComponent<PhotoAddIconBtns>().isOnClick = false;
				 break;
		}
	}
}
