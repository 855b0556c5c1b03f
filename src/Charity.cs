/*
 * Runs the charity screen's two tabs, an activity list built by CreateCharityList and an
 * introduction panel, plus a detail view opened from a list item. Update blocks all camera input
 * and shows the loading object while bol_loading is true.
 */
using UnityEngine;
using System.Collections;

public class Charity : MonoBehaviour {
	
	public UICamera				_camera;
	
	public UIButton				_UibtnAct;
	public UIButton				_UibtnIntro;
	public SpringPanel			_SprPanelDonationScrollView;
	
	public UILabel				LabInfoTitle;
	public UILabel				LabInfoContent;
	public UITexture			InfoTexture;
	
	public GameObject			_ObjLoading;
	public GameObject			_ObjInfo;
	public GameObject			_ObjDonation;
	public GameObject			_ObjDonationScrollView;
	public GameObject			_ObjDonationInfo;		
	
	public CreateCharityList	_CreateCharityList;
	
	public bool					bol_loading=false;	
	
	public UIScrollView 		ScrollView;
	
	void Start () {
		
		StartCoroutine(ResetContentPos());
	}
	
	void Update () {
		if(bol_loading)
		{
			_camera.eventReceiverMask = 0 << 0;
			_ObjLoading.SetActive(true);
		}
		else
		{
			_camera.eventReceiverMask = ~0;
			_ObjLoading.SetActive(false);
		}
	}
	
	private IEnumerator ResetContentPos()
	{
		yield return new WaitForSeconds(0.2f);
		ScrollView.ResetPosition();
	}
	
	public void BtnKind()
	{						
		_UibtnAct.normalSprite 		= 	"don_btn_Act";
        _UibtnIntro.normalSprite 	= 	"don_btn_Intro";
		_ObjDonation.SetActive(false);
		_ObjInfo.SetActive(false);
		_ObjDonationInfo.SetActive(false);
		
		switch(UIButton.current.name)
        {
			case "BtnAct":
				UIButton.current.normalSprite = "don_btn_ActP";
				
				// Only the activity tab sets the loading flag, because only it starts a request
				// through Create.
				bol_loading = true;
				
				_ObjDonation.SetActive(true);
				_SprPanelDonationScrollView.enabled   		= false;
				_ObjDonationScrollView.transform.localPosition 	= new Vector3(0f,0f,0f);
				_CreateCharityList.Create();
				
        		break;
			case "BtnIntro":
				UIButton.current.normalSprite = "don_btn_IntroP";
				
				_ObjInfo.SetActive(true);
        		break;
		}
		
	}
	
	public void BtnDonationInfo()
	{				
		// Labels come in GetComponentsInChildren order, which includes the button's own object and
		// follows the hierarchy. The first becomes the title and the second the content, so each
		// list item needs at least two labels and a UITexture.
		UILabel[]	uilab	= UIButton.current.GetComponentsInChildren<UILabel>();
		LabInfoTitle.text			= uilab[0].text;
		LabInfoContent.text			= uilab[1].text;
		InfoTexture.mainTexture 	= UIButton.current.GetComponentInChildren<UITexture>().mainTexture;
		
		_ObjDonation.SetActive(false);
		_ObjDonationInfo.SetActive(true);		
	}
}
