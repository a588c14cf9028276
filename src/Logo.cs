/*
 * Runs the startup logo screen. It checks the saved game data against VERSION and resets progress
 * when they differ, then steps through timed fades before handing off to another panel. Start
 * loads the data and launches the LL coroutine chain. Update fades the black overlay according to
 * the shared Logo_HeiPing_0 flag, hands a new message index to Text every 1.5 seconds, and polls
 * three MY_Button states. Data_Restart and OpenLock both write into Logo_GameData.gameData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 * Logo.cs
 * */
public class Logo : MonoBehaviour 
{	public static Logo Instance;
	//   0.HeiPing
	public Transform Logo_HeiPing;
	/// <summary>
	/// True makes Update raise the overlay alpha toward 1, and false lowers it toward 0; the LL
	/// steps set it to true.
	/// </summary>
	public bool		 Logo_HeiPing_0=false;
	//	 1.Logo
	public Transform Logo_Logo0;
	/// <summary>
	/// Only element 0 is read, and only in Start.
	/// </summary>
	public Texture2D[] Logo_Logo;
	//   2.Camera
	public Transform Logo_Camera; 
	//   3.Button
	public MY_Button Logo_Button1;
	public MY_Button Logo_Button2;
	public MY_Button Logo_Button3;
	
	//--GUI--//
	public GUIText guitext4;
	public GUIText guitext5;
	public GUIText guitext6; 
	public GUIText guitext7;
	
	/// <summary>
	/// Status label filled in by Start and Text; guitext4 instead collects numbered progress
	/// markers that are appended at each stage.
	/// </summary>
	public GUIText guitext0;
	
	/// <summary>
	/// Seconds since the last Text call; guitext0_no is the next message index, starting at 0.
	/// </summary>
	private float time0=0f; 
	private int guitext0_no=0;	
	public GameDataManager Logo_GameData;
	public  string VERSION;
	/// <summary>
	/// Set in Start when the stored Game_Version differs from VERSION; Text reads it to choose
	/// which lines to add.
	/// </summary>
	private bool new_Version=false;	   
	
	void Awake()
  	{
    	Instance = this; 
  	}
	
	void Start () 
	{  
		guitext0.text="版本检测中";
		guitext4.text = "";
		// The overlay starts fully opaque black. With Logo_HeiPing_0 false, Update fades it out at
		// 0.6 alpha per second, so it clears in about 1.7 seconds.
		Logo_HeiPing.guiTexture.color=new Color(0,0,0,1);
		Logo_Logo0.transform.guiTexture.texture=Logo_Logo[0];
		// Starts the timed sequence: at 8 s step 1 fades back to black and schedules step 3 for 10
		// s, which schedules step 4 for 12 s to switch panels.
		StartCoroutine( LL(8.0f,1));
		Input.multiTouchEnabled=true;
		Logo_Logo0.localScale=new Vector3(1.25f,1.1f,0);
		
		
		guitext4.text = guitext4.text+"4!";
		// Load must run before the First_Game and version checks, since both read gameData.
		Logo_GameData.Load(); 
		guitext4.text = guitext4.text+"5!";
		if(Logo_GameData.gameData.First_Game)
		{
		Logo_GameData.gameData.First_Game = false;
		guitext4.text = guitext4.text+"6!";
		 Logo_GameData.Save(); }
		guitext4.text = guitext4.text+"7!"; 
		// On a mismatch, Data_Restart reloads, resets and saves progress; VERSION is then stored
		// and saved so the next launch matches and skips the reset.
		if(Logo_GameData.gameData.Game_Version == VERSION)
			{
			 new_Version=false;
			}
		else
			{
			Data_Restart();
			new_Version = true;
			Logo_GameData.gameData.Game_Version = VERSION;
			 Logo_GameData.Save();
			}
	}
	
	
 
	
	 
	//--GUI--//
	void Text(int no)
	{
	  // Update calls this with 0, 1, 2 and so on every 1.5 s. Values 1 to 3 append lines chosen by
	  // new_Version, 5 clears the label, and 0, 4 and anything above 5 do nothing, so messages
	  // appear at about 3, 4.5 and 6 s and vanish at about 9 s.
	  if(no==1)
	 { if(!new_Version)
	   {
	   guitext0.text=guitext0.text+"\n存档数据与版本匹配";
	   }
	  else
	   {
	   guitext0.text=guitext0.text+"\n存档数据已过期";
	   }
	 }
	 else if(no==2)
	 {  if(!new_Version)
	   {
	   guitext0.text=guitext0.text;
	   }
	  else
	   {
	   guitext0.text=guitext0.text+"\n自动重置存档数据";
	   }
	 }
	 else if(no==3)
	 {  if(!new_Version)
	   {
	   guitext0.text=guitext0.text;
	   }
	  else
	   {
	   guitext0.text=guitext0.text+"\n请重新登录或注册";
	   }
	 }
	 else if(no==5)
	 {guitext0.text="";}
	} 
	
	void Update () 
	{	
		time0+=Time.deltaTime;
		// time0 is zeroed rather than reduced by 1.5, so any overshoot is dropped and each
		// interval runs slightly past 1.5 s.
		if(time0>=1.5f)
		{
		 time0=0.0f;
     	 Text(guitext0_no);
		 guitext0_no++;
		}	
		// Alpha changes by 0.6 per second of frame time. The checks stop changes once alpha passes
		// 0 or 1, though the last step can overshoot slightly.
		if(Logo_HeiPing_0==false)
		{
		  if(Logo_HeiPing.guiTexture.color.a>0)
		  {
		   Logo_HeiPing.guiTexture.color=new Color(Logo_HeiPing.guiTexture.color.r, Logo_HeiPing.guiTexture.color.g,Logo_HeiPing.guiTexture.color.b, Logo_HeiPing.guiTexture.color.a-0.6f*Time.deltaTime);
		  }
		}
		  if (Logo_HeiPing_0==true)
		  {
		   if(Logo_HeiPing.guiTexture.color.a<1)
			{
			Logo_HeiPing.guiTexture.color=new Color(Logo_HeiPing.guiTexture.color.r, Logo_HeiPing.guiTexture.color.g,Logo_HeiPing.guiTexture.color.b, Logo_HeiPing.guiTexture.color.a+0.6f*Time.deltaTime);
			}
		  }
		// MY_Button latches state 2 when pressed. Resetting it to 0 before Destroy keeps this
		// branch from running again in later frames.
		if(Logo_Button1.MY_Button_0==2)
		{
		 guitext4.text = guitext4.text+"8!";
		 Logo_Button1.MY_Button_0=0;
		 Destroy(Logo_Button1.gameObject);
		 // A zero wait jumps straight to step 4 and switches panels without the timed sequence.
		 StartCoroutine( LL(0.0f,4)); 
		}
		if(Logo_Button2.MY_Button_0==2)
		{
		 guitext4.text = guitext4.text+"9!";
		 Logo_Button2.MY_Button_0=0;	
		 // Resets saved progress on demand, using the same reset as a version mismatch.
		 Data_Restart(); 	 
		 Destroy(Logo_Button2.gameObject);
		}		
		if(Logo_Button3.MY_Button_0==2)
		{	
		 Logo_Button3.MY_Button_0=0;	
		 // Opens an external web page, then removes the button.
		 Application.OpenURL("http://dnf.qq.com/main.shtml"); 
		 Destroy(Logo_Button3.gameObject);
		}	
	}
	
	/// <summary>
	/// Reloads the save, overwrites progress with starting values, relocks the tanks through
	/// OpenLock, and saves. The loops need at least 20 tank entries and 40 mission-star entries in
	/// gameData's arrays.
	/// </summary>
	void Data_Restart()
	{
	  guitext4.text = guitext4.text+"10!";
	 Logo_GameData.Load();  		
	
	 for(int i=0;i<20;i++)
	 {Logo_GameData.gameData.Player_Tank_Level[i]=1;}
	 for(int i=0;i<20;i++)
	 {Logo_GameData.gameData.Player_Tank_Att_Level[i]=0;}
	 for(int i=0;i<20;i++)
	 {Logo_GameData.gameData.Player_Tank_Att_Level_Exp[i]=0;}  
	 for(int i=0;i<20;i++)
	 {Logo_GameData.gameData.Player_Tank_Life_Level[i]=0;}
	 for(int i=0;i<20;i++)
	 {Logo_GameData.gameData.Player_Tank_Life_Level_Exp[i]=0;}
	 for(int i=0;i<20;i++)
	 {Logo_GameData.gameData.Player_Tank_Speed_Level[i]=0;}
	 for(int i=0;i<20;i++)
	 {Logo_GameData.gameData.Player_Tank_Speed_Level_Exp[i]=0;}
	  for(int i=0;i<40;i++)
	 {Logo_GameData.gameData.Mission_Result_Star[i]=0;}
	 Logo_GameData.gameData.NewPlayer_Present_Get=true;
	 Logo_GameData.gameData.UI_Learn_Pass=-2;
	 Logo_GameData.gameData.Player_Learn_Pass=false;
	 Logo_GameData.gameData.First_Game=false;
	 Logo_GameData.gameData.Data_Challenge_Mission_Max=1;
	 // Derived from the mission maximum just set: (1 - 1) * 5 + 1 = 1.
	 Logo_GameData.gameData.Data_Challenge_MinMission_Max=(Logo_GameData.gameData.Data_Challenge_Mission_Max-1)*5+1;
	 Logo_GameData.gameData.Data_Challenge_Mission_New=false;
	 Logo_GameData.gameData.User_Bag_Num=4;
	 Logo_GameData.gameData.Sign_Day=0;
	 Logo_GameData.gameData.SaveTime_Day=30; 
	 Logo_GameData.gameData.User_Medal=0;
	 Logo_GameData.gameData.User_Money=0;
	 Logo_GameData.gameData.User_Gold=0;
	 // Twelve bag slots, indices 0 to 11, are emptied.
	 Logo_GameData.gameData.User_Bag_Box_Num[0]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[1]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[2]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[3]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[4]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[5]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[6]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[7]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[8]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[9]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[10]=0;
	 Logo_GameData.gameData.User_Bag_Box_Num[11]=0;
	 Logo_GameData.gameData.ReBorn_Coin=0;  	 
		Logo_GameData.gameData.Mission_Life=100;
	  guitext4.text = guitext4.text+Logo_GameData.gameData.Mission_Life+"!";
	  guitext4.text = guitext4.text+"11!";
	 // OpenLock runs before Save so the relocked tanks are written in the same save.
	 OpenLock();
	 Logo_GameData.Save();	
	}
	
	/// <summary>
	/// Writes 0 into the first 20 Player_Tank_LockOpen entries. It does not save, so the caller
	/// must.
	/// </summary>
	void OpenLock()
	{
	 Logo_GameData.gameData.Player_Tank_LockOpen[0]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[1]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[2]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[3]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[4]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[5]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[6]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[7]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[8]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[9]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[10]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[11]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[12]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[13]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[14]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[15]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[16]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[17]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[18]=0;
	 Logo_GameData.gameData.Player_Tank_LockOpen[19]=0;
	}
	/// <summary>
	/// Waits TIME1 seconds, then runs step x. Steps 1 and 3 set the overlay to fade in and schedule
	/// the next step 2 s later, step 2 sets it to fade out, and step 4 asks Screen_QH to show
	/// NewPanel.
	/// </summary>
	IEnumerator LL(float TIME1,int x) 
	{
		yield return new WaitForSeconds (TIME1);
		if(x==1)
		{
		guitext4.text = guitext4.text+"12!";
		Logo_HeiPing_0=true;
		StartCoroutine( LL(2.0f,3));
		}
		if(x==2)
		{
		guitext4.text = guitext4.text+"13!";
		Logo_HeiPing_0=false;
		}
		if(x==3)
		{
		guitext4.text = guitext4.text+"14!";
		Logo_HeiPing_0=true;
		StartCoroutine( LL(2.0f,4));
		}
		if(x==4)
		{
		guitext4.text = guitext4.text+"15!"; 
		Screen_QH.Instance.Screen_QH_0("NewPanel");
		}
	} 
}
