/*
 * Turns a GUITexture into a button by polling touches or the mouse each frame and keeping a state
 * in MY_Button_0: 0 idle, 1 touched or hovered, 2 pressed. Texture and scale follow the state, and
 * state 2 stays latched until other code, such as Logo, sets the field back.
 */
using UnityEngine;

public class MY_Button : MonoBehaviour 
{		
	public int         MY_Button_0;
	public Texture[]   MY_Button_Texture= new Texture[3];
	public float       Button_Scale=1.2f;
	public Vector3     Button_pos0; 
	/// <summary>
	/// Input cooldown: Update adds 0.1 per frame and polls input only at 1 or more. State 2 zeroes
	/// it every frame, so polling resumes about ten frames after the state is cleared.
	/// </summary>
	public float       f=1f;
	public int         mm=0;
	
	private Transform this_transform;
	
	void Start () 
	{
		 this_transform = transform;
		 // When mm is non-zero, the y scale becomes x times width over height; x 0.2 on a 1280 by
		 // 720 screen gives 0.356.
		 if(mm!=0)
		 {this_transform.localScale= new Vector3(this_transform.localScale.x,Screen.width/(Screen.height/this_transform.localScale.x),1);
		 } 
		 Button_pos0=this_transform.localScale;
	     Input.multiTouchEnabled= true; 
	}
	
	void Update () 
	{
		 f+=0.1f;	
		 if(f>=1f)
		 {
			if(Input.touchCount>0)
			{  
				// Only the first three touches are checked. A touch ending over the button presses
				// it, and one ending elsewhere returns it to idle unless it is already pressed.
				for(int i=0;i<3&&i<Input.touchCount;++i) 
				{ 			
					if(guiTexture.HitTest(new Vector3(Input.touches[i].position.x,Input.touches[i].position.y,1)))
					{
					  if(MY_Button_0!=2)
					  {MY_Button_0=1;}
					  if((Input.touches[i].phase==TouchPhase.Ended)&&(Input.touches[i].phase!=TouchPhase.Canceled))
					  { 
					    MY_Button_0=2;
					  }
					}
					else
					{	
			   		  if((Input.touches[i].phase==TouchPhase.Ended)&&(Input.touches[i].phase!=TouchPhase.Canceled)&&MY_Button_0!=2)
					  { 
					   MY_Button_0=0;
					  }
					}
				} 
			}	
			else 
			{   
					// With no touches the mouse is used, and holding the left button over the
					// button presses it at once rather than on release.
					if(guiTexture.HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,1)))
					{ 
					  if(MY_Button_0!=2)
					  {MY_Button_0=1;}
					  if(Input.GetMouseButton(0))
					  {MY_Button_0=2;}
					}
					else
					 {
					  if(MY_Button_0!=2)
					  {MY_Button_0=0;}
					 }			 
		   }
		 }
		 
		 if(MY_Button_0==0)
		 {
		  if(MY_Button_Texture[0])
		  {
		   guiTexture.texture = MY_Button_Texture[0];}
		  this_transform.localScale=Button_pos0;
		 }
		 if(MY_Button_0==1)
		 {
		  if(MY_Button_Texture[1])
		  {
		   guiTexture.texture = MY_Button_Texture[1];}
		  this_transform.localScale=new Vector3(Button_Scale*Button_pos0.x,Button_Scale*Button_pos0.y,Button_Scale*Button_pos0.z);
		 }
		 if(MY_Button_0==2)
		 {
		  f=0f;
		  if(MY_Button_Texture[2])
		  {
		   guiTexture.texture = MY_Button_Texture[2];}
		  this_transform.localScale=new Vector3(Button_Scale*Button_pos0.x,Button_Scale*Button_pos0.y,Button_Scale*Button_pos0.z);
		 }	 
	}
	
	void OnGUI()
	{
	 
	}
}
