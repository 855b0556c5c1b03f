using UnityEngine;

public class Remind_BtnCancelSubscription : MonoBehaviour 
{
	public GameObject obj_Text;
	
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
		// The reminder text is only deactivated, not destroyed, so it can be shown again.
		obj_Text.SetActive(false);
	}
}
