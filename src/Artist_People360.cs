/*
 * Steps through 40 numbered sprites of a figure while a finger drags sideways. Drag handling only
 * changes the sprite while bol_open is true, which a held button sets and the end of a drag
 * clears.
 */
using UnityEngine;


public class Artist_People360 : MonoBehaviour {
	
	public UISprite uisp_People;
	public float f_BeginX;
	public bool bol_open = false;
	public int i_PicNum = 1;
 	const int i_MaxPicNum = 40;
 	const int i_MoveNum = 5;
	public int i_CanMove = i_MoveNum;
	
	void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so a disabled object receives no gesture
        // events.
        FingerGestures.OnFingerDown 	+= 	OnFingerDown;
        FingerGestures.OnFingerUp 		+= 	OnFingerUp;
        FingerGestures.OnFingerDragBegin += OnFingerDragBegin;
        FingerGestures.OnFingerDragMove += OnFingerDragMove;
        FingerGestures.OnFingerDragEnd 	+= 	OnFingerDragEnd;
    }

    void OnDisable()
    {
        FingerGestures.OnFingerDown 	-= 	OnFingerDown;
        FingerGestures.OnFingerUp 		-= 	OnFingerUp;
        FingerGestures.OnFingerDragBegin -= OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= OnFingerDragMove;
        FingerGestures.OnFingerDragEnd 	-= 	OnFingerDragEnd;
    }
	
	#region Event handlers
	
	void OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		f_BeginX = fingerPos.x;
	}
	
	void OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
    }
 
    void OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
    }
	
	void OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
		bol_open = false;
        Debug.Log("OnFingerDragEnd fingerIndex =" + fingerIndex + " fingerPos =" + fingerPos);
    }
 
    void OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
		// Measured from the touch-down position, not the last move, so every move event while the
		// finger is right of where it landed steps one frame forward, and left steps one back; no
		// offset leaves the frame alone.
		float f_Move = f_BeginX - fingerPos.x;
		
		if(f_Move < 0) // --->
		{
			if(bol_open)
			{
				i_PicNum = i_PicNum + 1;
				// Frames wrap around: 40 + 1 becomes 1, and 1 - 1 becomes 40.
				if(i_PicNum > i_MaxPicNum)
					i_PicNum = 1;
				
				PeopleRotation();
			}
		}
		
		if(f_Move > 0) // <---
		{
			if(bol_open)
			{
				i_PicNum = i_PicNum - 1;
				if(i_PicNum < 1)
					i_PicNum = i_MaxPicNum;
				
				PeopleRotation();
			}
		}
    }
    #endregion
	
	void PeopleRotation()
	{
		if(bol_open)
			uisp_People.spriteName = "modole1_" + i_PicNum ;
	}
}
