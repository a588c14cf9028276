/*
 * Runs one scripted mission in stage kind 1. Start reads the mission number from GameDataManager
 * and spawns its props. A one-second coroutine then calls Mission_Start, which sets a target
 * counter and the banner text, and a second coroutine four seconds later hides the banner and
 * makes the progress labels opaque. Callers report progress through Misssion_Message, which counts
 * the kill, box and protect targets down toward zero. Update runs the countdown, fades the banner,
 * refreshes the progress labels through Mission_Text_TS and decides success or failure by
 * Mission_kind. On success it stores the next mission number, and when Mission_Button1 reports
 * state 2 it switches scene and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class MissionManage : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static MissionManage Instance;

	/// <summary>
	/// Mission number read in Start; it selects the spawn set, target and progress display, and
	/// Mission_0+1 is saved as the next mission on success.
	/// </summary>
	public int Mission_0;


	/// <summary>
	/// True while the banner fades in; MR case 2 clears it four seconds after Mission_Start, which
	/// moves Update into the fade-out branch.
	/// </summary>
	public bool Mission_Text;
	/// <summary>
	/// Selects the success rule in Update; Mission_Start assigns 3 for mission 1, 1 for missions 2
	/// and 3, and 4 for mission 4.
	/// </summary>
	public int Mission_kind = 1;


	public Transform Mission_Text_0;
	public GUIText Mission_Text1;
	public GUIText Mission_Text2;
	public GUIText Mission_Text3;

	public Transform Mission_Button_0;
	public MY_Button Mission_Button1;
	public MY_Button Mission_Button2;


	public GUITexture Mission_Quad;

	public GUIText Mission_TS1;
	public GUIText Mission_TS2;
	public GUIText Mission_TS3;
	public GUIText Mission_TS4;
	public GUIText Mission_TS5;

	/// <summary>
	/// Both flags are reset only in Mission_Start; Mission_Over only retitles the banner, since
	/// neither fade branch of Update runs while it is set.
	/// </summary>
	public bool Mission_Success;
	public bool Mission_Over;
	/// <summary>
	/// Remaining counts: each starts at its target and Misssion_Message decrements it without a
	/// lower bound, while the success checks compare with exactly zero.
	/// </summary>
	public int Mission_Kill;
	public int Mission_GetBox;
	/// <summary>
	/// Seconds left; Update decrements it only while positive, so it can end up just below zero by
	/// one frame's delta.
	/// </summary>
	public float Mission_Time;
	public int Mission_Protect;
	/// <summary>
	/// Mission_Start sets it true; if it becomes false before success, Update marks the mission
	/// failed.
	/// </summary>
	public bool Mission_Player = true;

	public bool Mission_TJ0;
	public bool Mission_TJ1;
	public bool Mission_TJ2;
	public bool Mission_TJ3;

	public Box_T box_t1;
	public Enemy0 m_enemy1;
	public Box box_1;

	/// <summary>
	/// High-grade enemies still to spawn in mission 3 once the weapon box is in use; Mission_Start
	/// sets it to 2.
	/// </summary>
	private int nb0;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Resets every counter and flag, then loads mission x's target into one counter, so the
	/// counters that mission does not use stay at zero; an x outside 1-4 only resets and retitles,
	/// and no reveal coroutine starts.
	/// </summary>
	public void Mission_Start(int x)
	{
		Mission_Over = false;
		Mission_Success = false;

		Mission_Kill = 0;
		Mission_GetBox = 0;
		Mission_Time = 0;
		Mission_Protect = 0;

		Mission_Player = true;

		Mission_Text1.text = "任务"+x;

		switch(x)
		{
		case 1:
			Mission_kind = 3;
			Mission_GetBox = 3;

			Mission_Text2.text = "收集三个物资箱";
			Mission_Text3.text = "";

			Mission_Text = true;

			StartCoroutine(MR(4f,2));
			break;
		case 2:
			Mission_kind = 1;
			Mission_Kill = 3;

			Mission_Text2.text = "击毁三个敌人";
			Mission_Text3.text = "";

			Mission_Text = true;

			StartCoroutine(MR(4f,2));
			break;
		case 3:
			Mission_kind = 1;
			Mission_Kill = 2;

			Mission_Text2.text = "使用武器箱";
			Mission_Text3.text = "击毁高级敌人";

			nb0 = 2;

			Mission_Text = true;
			
			StartCoroutine (MR (4f, 2));
			break;
		case 4:
			Mission_kind = 4;
			// The countdown starts here and keeps running during the four-second banner as well.
			Mission_Time = 55f;

			Mission_Text2.text = "坚持存活50秒";
			Mission_Text3.text = "";

			nb0 = 2;

			Mission_Text = true;
			
			StartCoroutine (MR (4f, 2));
			break;
		}

	}

	/// <summary>
	/// Spawns the props for mission x at fixed world positions: three box_t1 at x 32 with z 16, 19
	/// and 22; three enemies at x 28, 31 and 34 with z 30, using box_t1's rotation; or one box_1 at
	/// (32,0,15). Any other x spawns nothing.
	/// </summary>
	public void Mission_Born(int x)
	{
		switch(x)
		{
		case 1:
			for(int i =0;i<3;i++)
			{
				Instantiate(box_t1,new Vector3(32,0,16+3*i),box_t1.transform.rotation);
			}
			break;
		case 2:
			for(int i =0;i<3;i++)
			{
				Instantiate(m_enemy1,new Vector3(28+i*3,0.15f,30),box_t1.transform.rotation);
			}
			break;
		case 3:
			// Kind 13 is set on the referenced object before cloning, so the clone carries it;
			// upup watches for the same value in the first item slot.
			box_1.box_kind = 13;
			Instantiate(box_1,new Vector3(32,0,15),box_1.transform.rotation);
			break;
		}
	}

	/// <summary>
	/// Rewrites the four progress lines for mission x on each call; until MR case 2 sets
	/// Mission_TJ0 it blanks them. Progress is shown as done over target, e.g. Mission_GetBox at 2
	/// of 3 gives 1/3, and a finished line turns yellow.
	/// </summary>
	public void Mission_Text_TS(int x)
	{
		if(Mission_TJ0)
		{
			switch(x)
			{
			case 1:
				if(Mission_GetBox!=0)
				{
					Mission_TS2.text = "收集物资箱:"+(3-Mission_GetBox)+"/"+3;
				}
				else
				{
					Mission_TS2.text = "收集物资箱:完成";
					Mission_TS2.color = new Color(1,1,0,1);
				}

				Mission_TS3.text = "";
				Mission_TS4.text = "";
				Mission_TS5.text = "";
				break;
			case 2:
				if(Mission_Kill!=0)
				{
					Mission_TS2.text = "击毁敌人:"+(3-Mission_Kill)+"/"+3;
				}
				else
				{
					Mission_TS2.text = "击毁敌人:完成";
					Mission_TS2.color = new Color(1,1,0,1);
				}
				
				Mission_TS3.text = "";
				Mission_TS4.text = "";
				Mission_TS5.text = "";
				break;
			case 3:
				// Mission 3's first step counts as done while the player tank uses bullet kind 3.
				// While that holds, each call spawns one enemy of tank kind 7 until nb0 reaches
				// zero, so two spawn on consecutive calls, at x 36 and then x 33.
				if(Main.Instance.Main_Player_Tank0.tank_bullet_kind == 3)
				{
					Mission_TS2.text = "使用武器箱:完成";
					if(nb0>0)
					{
						m_enemy1.Enemy0_tank_kind = 7;
						Instantiate(m_enemy1,new Vector3(30+nb0*3,0.15f,30),box_t1.transform.rotation);
						nb0-=1;
					}
					
					Mission_TS2.color = new Color(1,1,0,1);
				}else
				{
					// If the bullet kind changes again, the line reverts to 0/1 in white, but
					// enemies that were already spawned stay.
					Mission_TS2.text = "使用武器箱:0/1";
					Mission_TS2.color = new Color(1,1,1,1);
				}
				
				if(Mission_Kill!=0)
				{
					Mission_TS3.text = "击毁敌人:"+(2-Mission_Kill)+"/"+2;
				}
				else
				{
					Mission_TS3.text = "击毁敌人:完成";
					Mission_TS3.color = new Color(1,1,0,1);
				}
				
				Mission_TS4.text = "";
				Mission_TS5.text = "";
				break;
			case 4:
				// The cast truncates, so 12.7 seconds shows as 12; reaching zero also sets
				// Mission_Success here, alongside the kind-4 check in Update.
				if(Mission_Time>0)
				{
					Mission_TS2.text = "剩余时间:"+(int)Mission_Time+"秒";
				}
				else
				{
					Mission_TS2.text = "限时存活：完成";
					Mission_TS2.color = new Color(1,1,0,1);
					Mission_Success = true;
				}
				
				Mission_TS3.text = "";
				Mission_TS4.text = "";
				Mission_TS5.text = "";
				break;
			}
		}
		else
		{
			Mission_TS2.text = "";
			Mission_TS3.text = "";
			Mission_TS4.text = "";
			Mission_TS5.text = "";
		}
	}

	/// <summary>
	/// Delayed step for both phases: x 1 starts the mission for Mission_0, and x 2 ends the banner
	/// phase. Setting the progress labels' alpha to 1 is what allows Update to begin testing for
	/// success.
	/// </summary>
	IEnumerator MR(float TIME1,int x)
	{
		yield return new WaitForSeconds(TIME1);
		if(x==1)
		{
			Mission_Start(Mission_0);
		}
		if(x==2)
		{
			Mission_Text = false;
			M_TS(1);
			Mission_TJ0 = true;
		}
	}

	/// <summary>
	/// Does nothing when AI.Instance.AI_0 is set. Outside stage kind 1 the object is destroyed, and
	/// because Destroy takes effect at the end of the frame, the coroutine line below still runs.
	/// </summary>
	void Start () {

		if(!AI.Instance.AI_0)
		{
			if(Main.Instance.Main_Stage_Kind == 1)
			{
				Mission_0 = GameDataManager.Instance.GM_Mission;
				Mission_Born(Mission_0);
			}
			else
			{
				Destroy(gameObject);
			}
			
			StartCoroutine(MR(1,1));
		}
	}

	/// <summary>
	/// Codes 1 and 4 both count a kill, 2 counts a box and 3 a protect loss; any other code is
	/// ignored.
	/// </summary>
	public void Misssion_Message(int x)
	{
		switch(x)
		{
		case 1:
			Mission_Kill-=1;
			break;
		case 2:
			Mission_GetBox-=1;
			break;
		case 3:
			Mission_Protect-=1;
			break;
		case 4:
			Mission_Kill-=1;
			break;
		}
	}

	/// <summary>
	/// 0 makes all five progress labels transparent black and 1 makes them opaque white; other
	/// values change nothing.
	/// </summary>
	void M_TS(int x)
	{
		if(x==0)
		{
			Mission_TS1.color = new Color(0,0,0,0);
			Mission_TS2.color = new Color(0,0,0,0);
			Mission_TS3.color = new Color(0,0,0,0);
			Mission_TS4.color = new Color(0,0,0,0);
			Mission_TS5.color = new Color(0,0,0,0);
		}

		if(x==1)
		{
			Mission_TS1.color = new Color(1,1,1,1);
			Mission_TS2.color = new Color(1,1,1,1);
			Mission_TS3.color = new Color(1,1,1,1);
			Mission_TS4.color = new Color(1,1,1,1);
			Mission_TS5.color = new Color(1,1,1,1);
		}
	}

	public GUIText up3;
	/// <summary>
	/// Only in mission 3: it shows the up3 hint at viewport height 0.92 while the first item slot
	/// holds kind 13, the kind Mission_Born gives its box, and otherwise moves it to height 100,
	/// off screen.
	/// </summary>
	void upup()
	{
		if(Mission_0 == 3)
		{
			if(Item.Instance.Item_Box[0]==13)
			{
				up3.transform.localPosition = new Vector3(up3.transform.localPosition.x,0.92f,up3.transform.localPosition.z);
			}
			else
				up3.transform.localPosition = new Vector3(up3.transform.localPosition.x,100,up3.transform.localPosition.z);
		}
	}

	void Update () {
		if(!AI.Instance.AI_0)
		{
			if(Mission_Time>0 )
			{
				Mission_Time-=Time.deltaTime;
			}

			upup();

			// Failure is written after success, so if both flags are set the failure title wins.
			if(Mission_Success == true)
			{
				Mission_Text1.text = "任务完成";
			}
			if(Mission_Over == true)
			{
				Mission_Text1.text = "任务失败";
			}

			if(Mission_Text == true)
			{
				// Fade-in cascade: the quad rises 1.5 per second up to 0.2, and each text line
				// rises 1 per second up to 0.8, each starting only once the one before passes its
				// threshold. For example, the quad passes 0.1 after about 0.07 s, and Text1 passes
				// 0.4 about 0.4 s after that.
				Mission_Quad.color = new Color(Mission_Quad.color.r,Mission_Quad.color.g,Mission_Quad.color.b,Mathf.Min(Mission_Quad.color.a+1.5f*Time.deltaTime,0.2f));
				if(Mission_Quad.color.a>0.1f)
					Mission_Text1.color = new Color(Mission_Text1.color.r,Mission_Text1.color.g,Mission_Text1.color.b,Mathf.Min(Mission_Text1.color.a+1f*Time.deltaTime,0.8f));
				if(Mission_Text1.color.a>0.4f)
					Mission_Text2.color = new Color(Mission_Text2.color.r,Mission_Text2.color.g,Mission_Text2.color.b,Mathf.Min(Mission_Text2.color.a+1f*Time.deltaTime,0.8f));
				if(Mission_Text2.color.a>0.4f)
					Mission_Text3.color = new Color(Mission_Text3.color.r,Mission_Text3.color.g,Mission_Text3.color.b,Mathf.Min(Mission_Text3.color.a+1f*Time.deltaTime,0.8f));
			}
			else if(Mission_Success==false && Mission_Over == false && Mission_Text == false)
			{
				// Moves the button group to x 100 while the mission runs, which keeps it hidden
				// until success.
				Mission_Button_0.localPosition = new Vector3(100,0,0);
				
				
				// Fade-out is clamped at zero, so alpha never goes negative.
				Mission_Quad.color = new Color(Mission_Quad.color.r,Mission_Quad.color.g,Mission_Quad.color.b,Mathf.Max(Mission_Quad.color.a-0.2f*Time.deltaTime,0f));
				Mission_Text1.color = new Color(Mission_Text1.color.r,Mission_Text1.color.g,Mission_Text1.color.b,Mathf.Max(Mission_Text1.color.a-1.5f*Time.deltaTime,0f));
				Mission_Text2.color = new Color(Mission_Text2.color.r,Mission_Text2.color.g,Mission_Text2.color.b,Mathf.Max(Mission_Text2.color.a-1.5f*Time.deltaTime,0f));
				Mission_Text3.color = new Color(Mission_Text3.color.r,Mission_Text3.color.g,Mission_Text3.color.b,Mathf.Max(Mission_Text3.color.a-1.5f*Time.deltaTime,0f));
				// The progress labels update only in this branch, so they freeze once the mission
				// succeeds or fails.
				Mission_Text_TS(Mission_0);
			}
			
			// This runs independently of the branches above, so on the frame success is set the
			// panel fades back in with the same cascade, and the buttons return once Text3 passes
			// 0.4.
			if(Mission_Success == true)
			{
				Mission_Quad.color = new Color(Mission_Quad.color.r,Mission_Quad.color.g,Mission_Quad.color.b,Mathf.Min(Mission_Quad.color.a+1.5f*Time.deltaTime,0.2f));
				if(Mission_Quad.color.a>0.1f)
					Mission_Text1.color = new Color(Mission_Text1.color.r,Mission_Text1.color.g,Mission_Text1.color.b,Mathf.Min(Mission_Text1.color.a+1f*Time.deltaTime,0.8f));
				if(Mission_Text1.color.a>0.4f)
					Mission_Text2.color = new Color(Mission_Text2.color.r,Mission_Text2.color.g,Mission_Text2.color.b,Mathf.Min(Mission_Text2.color.a+1f*Time.deltaTime,0.8f));
				if(Mission_Text2.color.a>0.4f)
					Mission_Text3.color = new Color(Mission_Text3.color.r,Mission_Text3.color.g,Mission_Text3.color.b,Mathf.Min(Mission_Text3.color.a+1f*Time.deltaTime,0.8f));
				if(Mission_Text3.color.a>0.4f)
				{
					Mission_Button_0.localPosition = new Vector3(0,0,0);
				}
				
				// Written every frame while the mission counts as successful, so the next mission
				// is stored even if the button is never pressed.
				GameDataManager.Instance.GM_Mission = Mission_0+1;
				// A value of 2 acts as the press; it is reset to 0 before the scene switch and the
				// object is destroyed.
				if(Mission_Button1.MY_Button_0 == 2)
				{
					Mission_Button1.MY_Button_0 = 0;
					Main.Instance.HeiPing_down();
					Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
					Destroy(gameObject);
				}
				
			}
			if(Mission_0>0)
			{
				// The exact comparison works because M_TS(1) assigns alpha exactly 1; until MR
				// case 2 runs, neither success nor failure is evaluated.
				if(Mission_TS1.color.a == 1)
				{
					switch(Mission_kind)
					{
					case 1:
					case 2:
						if(Mission_Kill == 0)
						{
							Mission_Success = true;
						}
						break;
					case 3:
						if(Mission_GetBox == 0)
						{
							Mission_Success = true;
						}
						break;
					case 4:
						if(Mission_Time <=0)
						{
							Mission_Success = true;
						}
						break;
					case 5:
					case 6:
						// The two tests exclude each other through the kill count, and a timer
						// already below zero with kills at zero sets neither flag.
						if(Mission_Time >= 0 && Mission_Kill==0)
						{
							Mission_Success = true;
						}
						if(Mission_Time<=0  && Mission_Kill>0)
						{
							Mission_Over = true;
						}
						break;
					case 7:
						if(Mission_Time >= 0 && Mission_GetBox==0)
						{
							Mission_Success = true;
						}
						if(Mission_Time<=0  && Mission_GetBox>0)
						{
							Mission_Over = true;
						}
						break;
					case 8:
						break;
					case 9:
						// Success needs the timer to have run out with Mission_Protect still
						// positive, while protect at or below zero fails; the two cannot hold at
						// once.
						if(Mission_Time <=0 && Mission_Protect>0)
						{
							Mission_Success = true;
						}
						if(Mission_Protect<=0)
						{
							Mission_Over = true;
						}
						break;
					case 10:
					case 11:
						if(Mission_Kill==0 && Mission_Protect>0)
						{
							Mission_Success = true;
						}
						if(Mission_Protect<=0)
						{
							Mission_Over = true;
						}
						break;
					case 12:
						if(Mission_GetBox==0 && Mission_Protect>0)
						{
							Mission_Success = true;
						}
						if(Mission_Protect<=0)
						{
							Mission_Over = true;
						}
						break;
						
					}
	
					// This applies to every kind, including 8, which has no rule of its own.
					if(Mission_Success==false && Mission_Player == false)
					{
						Mission_Over = true;
					}
				}
			}
		}
	}
	
	void OnGUI()
	{

	}
}
