/*
 * Runs one battle scene as a singleton. Start reads saved challenge progress, sets the red AI cap
 * for the chosen sub-mission, builds the map and starts the challenge. Update then handles Escape,
 * the revive countdown, the red and black overlay fades, and where the camera target sits: on the
 * player, a boss, or clamped to a rectangle around Main_Mass. Main_Result and Main_Result_False
 * share a private flag, so only the first of them to run saves progress and schedules the fade at
 * 25 s and the scene exit at 30 s. Other scripts reach it through Instance for kill messages,
 * score and the distance/angle helpers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Main : MonoBehaviour
{

	/// <summary>
	/// Assigned in Awake, so other scripts can use it from their own Start onward; a second Main
	/// would overwrite it.
	/// </summary>
	public static Main Instance = null;
	public GameDataManager Main_Gamedata;
	public GUIText Challenge_TS_Text1;
	public GUIText Challenge_TS_Text2;
	public int Score = 0;
	public bool Main_Pause = true;
	public bool Main_GameWin = false;
	public bool Main_GameOver = false;
	public Transform Main_Heiping;
	public Transform Main_Hongping;
	private Color HeiPing_Color_0;
	
	/// <summary>
	/// Black overlay mode read every frame by Update: 0 leaves it alone, 1 fades it in
	/// (HeiPing_up), 2 fades it out (HeiPing_down).
	/// </summary>
	private int HeiPing_0 = 0;
	/// <summary>
	/// Start sets 2 when Screen_QH.DJ is true and 4 when it is false, and leaves 0 when no
	/// Screen_QH object exists. Main_KT keeps rescheduling only while this is 2 or less, and Map
	/// spawns its net only above 2.
	/// </summary>
	public int Main_Stage_Kind = 0;
	public int Main_Enemy2_0 = 3;
	public int Main_Enemy1_0 = 3;
	public int Main_Screen_Level = 0;
	
	public int Main_Music_Level = 0;
	public Player1 Main_Player_Tank0;
	public MY_Button Main_Pause_Button;
	public Transform Main_Pause_Transform;
	public bool Main_TS_Pass = false;
	public bool Main_LD = false;
	public Texture[] Challenge_BMP = new Texture[8];

	public Texture2D[] NUM_Picture;
	public GUITexture[] UI_Score;
	/// <summary>
	/// Screen height divided by width, e.g. 1080/1920 = 0.5625; it is used to size the challenge
	/// start image.
	/// </summary>
	public float Main_BL = 0f;
	public Camera_0 Main_Camera;
	public Camera Main_Camera1;
	public bool camera_floow = true;
	public Transform Main_SJ00;
	public Transform[] Main_SJ00_1;
	public Transform Main_BOX_F;
	
	public int Main_Camera1_Size = 40;
	public float Main_Camera_x;
	public float Main_Camera_y;
	public Vector3 YG_1_0;
	public Vector3 YG_2_0;
	public Transform Main_Mass;
	public Transform[] Main_HZ1;
	public HZ2 Main_HZ2_0;
	public GUITexture TS_HP_0;
	public int hz2_z = 1;
	public int hz2_z2 = 1;
	
	public ArrayList m_EnemyList = new ArrayList();
	public ArrayList m_EnemyList_Red = new ArrayList();
	public ArrayList m_EnemyList_Blue = new ArrayList();
		
	
	public bool Main_Mass_0 = false;
	
	public int[] score = new int[8];
	private float challenge_start_time;
	private int pause_num = 0;
	public float boss_begin_time = 0f;
	public float boss_dead_time = 0f;
	/// <summary>
	/// Each Main_HZ call adds 1 before spawning, so successive spawns step one unit further along
	/// z.
	/// </summary>
	private float hz1 = 0f;
	private int hz2_x =0;
	private string killer;
	private string deader;
	
	public GUITexture Main_Challenge_Start_BMP;
	
	
	private bool Main_result_0 = false;
	
	public int Main_Player_Kill_NUM = 0;
	
	public bool Reborn_Message = false;
	public Transform Reborn_Transform;
	public GUIText Reborn_Num;
	public MY_Button Reborn_Button;
	public GUITexture Reborn_Button_BMP;
	public GUIText Reborn_Button_Text;
	/// <summary>
	/// Indexed by (int)Reborn_time, so the countdown must start below 10; for example, 3.7 seconds
	/// left shows entry 3.
	/// </summary>
	public Texture2D[] Reborn_Time_BMP = new Texture2D[10];
	public float Reborn_time;
	public GUITexture Reborn_Time;
	
	
	
	void Awake()
	{
		Instance = this;		
	}
	
	void Start ()
	{
		
		Main_BL = (float)Screen.height / (float)Screen.width;
		
		
		if (GameObject.FindGameObjectWithTag("Screen_QH"))
		{
			if (Screen_QH.Instance.DJ == true)
			{
				Main_Stage_Kind = 2;
			}
			else
			{
				Main_Stage_Kind = 4;
				Data.Instance.Main_Message = true;
			}
			
		}

		Main_Player_Tank0 = GameObject.FindGameObjectWithTag("Player_1").GetComponent<Player1>();
		Main_Camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera_0>();

		// The overlay starts at half alpha and HeiPing_down fades it at 0.4 per second, so it
		// clears in about 1.25 s.
		Main_Heiping.position = new Vector3(Main_Heiping.position.x,Main_Heiping.position.y,Main_Heiping.position.z + 100f);
		Main_Heiping.guiTexture.color = new Color(1,1,1,0.5f);
		HeiPing_down();


		Main_Mass_0 = true;


		// The challenge is configured only when a GameDataManager exists, and only then does
		// Main_Screen_Level become 2.
		if (GameObject.FindGameObjectWithTag("GameDataManager"))
		{
			Main_Gamedata = GameObject.FindGameObjectWithTag("GameDataManager").GetComponent<GameDataManager>();
			Main_Gamedata.Load();
			Challenge.Instance.Challenge_Mission = Main_Gamedata.gameData.Data_Challenge_Mission;
			Challenge.Instance.Challenge_MinMission = Main_Gamedata.gameData.Data_Challenge_MinMission; 
			if (Challenge.Instance.Challenge_MinMission == 0)
			{
				AI.Instance.AI_Learn = true;
			}
			// 8 is the default for any sub-mission without a case, for example above 20.
			// Sub-mission 9 gets 7.
			AI.Instance.AI_RED_MAX = 8;
			switch (Challenge.Instance.Challenge_MinMission) {
				case 1 :
				AI.Instance.AI_RED_MAX = 5;
				break;
				case 2 :
				AI.Instance.AI_RED_MAX = 5;
				break;
				case 3 :
				AI.Instance.AI_RED_MAX = 6;
				break;
				case 4 :
				AI.Instance.AI_RED_MAX = 5;
				break;
				case 5 :
				AI.Instance.AI_RED_MAX = 6;
				break;
				case 6:
				AI.Instance.AI_RED_MAX = 5;
				break;
				case 7 :
				AI.Instance.AI_RED_MAX = 6;
				break;
				case 8 :
				AI.Instance.AI_RED_MAX = 6;
				break;
				case 9 :
				AI.Instance.AI_RED_MAX = 7;
				break;
				case 10 :
				AI.Instance.AI_RED_MAX = 7;
				break;
				case 11 :
				AI.Instance.AI_RED_MAX = 6;
				break;
				case 12:
				AI.Instance.AI_RED_MAX = 6;
				break;
				case 13 :
				AI.Instance.AI_RED_MAX = 7;
				break;
				case 14 :
				AI.Instance.AI_RED_MAX = 7;
				break;
				case 15 :
				AI.Instance.AI_RED_MAX = 8;
				break;
				case 16 :
				AI.Instance.AI_RED_MAX = 7;
				break;
				case 17 :
				AI.Instance.AI_RED_MAX = 8;
				break;
				case 18 :
				AI.Instance.AI_RED_MAX = 8;
				break;
				case 19 :
				AI.Instance.AI_RED_MAX = 8;
				break;
				case 20 :
				AI.Instance.AI_RED_MAX = 8;
				break;
				
			}
			// Blue tanks are capped at 0 for every numbered sub-mission; sub-mission 0 then sets
			// both caps to -1 below.
			AI.Instance.AI_BLUE_MAX = 0;
			
			if (Challenge.Instance.Challenge_MinMission == 0)
			{
				AI.Instance.AI_RED_MAX = -1;
				AI.Instance.AI_BLUE_MAX = -1;
			}
						
			if (Challenge.Instance.Challenge_0 == true)
			{
				

				
				// The layout goals are read only after Map_Set runs with the sub-mission number.
				// When Challenge_Map_RW is null, the kill target, crate target and clock keep
				// their earlier values.
				Map_New.Instance.Map_Set(Challenge.Instance.Challenge_MinMission);
				// The layout's goals: kill target, crates, and the clock that also rates the time star.
				Map_RW rw = Challenge.Instance.Challenge_Map_RW;
				if (rw != null)
				{
					Challenge.Instance.Challenge_Kill = rw.Map_RW_Kill_Enemy;
					Challenge.Instance.Challenge_Box_RW_Max = rw.Map_RW_GetBox;
					// The chained assignment gives the war clock and time_Max the same value.
					WarTime.Instance.WarTime_time1 = Challenge.Instance.time_Max = rw.Map_RW_Time;
				}
				
				if (Challenge.Instance.Challenge_MinMission != 0)
				{
					Main_Challenge_Start_BMP.enabled = true;
					// Width is height × 5 × Main_BL, e.g. 0.2 × 5 × 0.5625 = 0.5625. The texture
					// index is Challenge_Mission − 1, so the mission must be 1 to 8 for the
					// 8-entry array.
					Main_Challenge_Start_BMP.transform.localScale = new Vector3(Main_Challenge_Start_BMP.transform.localScale.y * 5 * Main_BL,Main_Challenge_Start_BMP.transform.localScale.y,1);
					Main_Challenge_Start_BMP.texture = Challenge_BMP[Challenge.Instance.Challenge_Mission - 1];
				}
				

				
				Challenge.Instance.Start();
				
			}
			
			Main_Screen_Level = 2;
		}

	}
	
	void Update ()
	{
		
		// Sub-missions below 10000 use the plain Escape handling: it opens the exit dialog at
		// normal time scale, and otherwise ends the battle as a loss and restores the time scale.
		// Higher values open the dialog only when no survival panel, settlement, revive or guide
		// is showing and progress is FAIL.
		if (Challenge.Instance.Challenge_MinMission < 10000) {
			if (Application.platform == RuntimePlatform.WindowsPlayer){
				if(Input.GetKeyDown(KeyCode.Escape)){
					Debug.Log("Exit!");
					if (Time.timeScale == 1) {
						ExitGame.Instance.OpenExitGame ();
					} else {
						Main_Result_False ();
						Time.timeScale = 1;
					}
				}
			}
		} else {
			if (Application.platform == RuntimePlatform.WindowsPlayer){
				if(Input.GetKeyDown(KeyCode.Escape)){
					if(!CreateEnemyController2._instance.Servival_seiton.gameObject.activeInHierarchy&&
					   !ExitGame.Instance.Servival_Settlement.gameObject.activeInHierarchy&&
					   !Reborn_Transform.gameObject.activeInHierarchy&&
					   !Servival_Guider._instance.thisGameObject.activeInHierarchy&&
					   CreateEnemyController2._instance.progress == succeeROfail.FAIL){
						ExitGame.Instance.OpenExitGame ();
					}
				}
			}
		}

		

		pause_num ++;
		
		// The red overlay loses 1.5 alpha per second, so HongPing(1) clears in about 0.67 s.
		Main_Hongping.guiTexture.color = new Color(1,1,1,Mathf.Max(0,Main_Hongping.guiTexture.color.a - 1.5f * Time.deltaTime));
		
		if (Reborn_Message)
		{
			
			// A value of 2 is taken as a press. Resetting it to 0 makes one press spend at most
			// one coin; without coins the press is used up and the countdown continues.
			if (Reborn_Button.MY_Button_0 == 2)
			{
				Reborn_Button.MY_Button_0 = 0;
				if (Main_Gamedata.gameData.ReBorn_Coin > 0)
				{
					Main_Gamedata.gameData.ReBorn_Coin--;
					Main_Gamedata.Save();
					War_UI.Instance.Drop_Coin--;
					Main_Player_Tank0.Tank_AI_HF();
					Reborn_Transform.gameObject.SetActive(false);
					Reborn_Message = false;
				}
			}
			
			Reborn_time -= Time.deltaTime;
			if (Reborn_time > 0)
			{
				Reborn_Time.texture = Reborn_Time_BMP[(int)Reborn_time];
			}
			else
			{
				// When the countdown runs out the ending depends on the mode: below 10000 it is a
				// loss, exactly 10001 is the survival fail settlement, and other values go to the
				// win path.
				if (Challenge.Instance.Challenge_MinMission < 10000) {
					Main_Result_False();
				} else if (Challenge.Instance.Challenge_MinMission == 10001) {
					CreateEnemyController2._instance.progress = succeeROfail.FAIL;
					ExitGame.Instance.settlementCloseOther();
					ExitGame.Instance.settlement();
				} else {
					Main_Result();
				}
				
				Reborn_Transform.gameObject.SetActive(false);
				Reborn_Message = false;
			}
		}
		
		Main_Camera.camera_tank1 = Main_Player_Tank0.Player_SJ;

		// Score copies the tank's score every frame, so MainScore changes show here one frame
		// later.
		Score = Main_Player_Tank0.Tank_Score;
		
		if (HeiPing_0 == 1)
		{
			// Fading in at 0.15 alpha per second takes about 6.7 s to go from 0 to 1.
			Main_Heiping.guiTexture.color = new Color(1,1,1,Mathf.Min(1,Main_Heiping.guiTexture.color.a + 0.15f * Time.deltaTime));
		}
		if (HeiPing_0 == 2)
		{
			Main_Heiping.guiTexture.color = new Color(1,1,1,Mathf.Max(0,Main_Heiping.guiTexture.color.a - 0.4f * Time.deltaTime));
		}

		
		
		// These are the half-extents of the free-move rectangle around Main_Mass. The upper z edge
		// is 2 shorter, so z spans −9.5 to +7.5 from the centre.
		float Main_SJ00_dis_x = 5.7f;
		float Main_SJ00_dis_z = 9.5f;
		
		if (Main_Player_Tank0.tank_life <= 0)
		{
			Main_Camera.x = 1;
			// With a dead player the camera target sits 3 units above the tank.
			Main_SJ00.position = new Vector3(Main_Player_Tank0.transform.position.x, Main_Player_Tank0.transform.position.y + 3f, Main_Player_Tank0.transform.position.z); 
			
		} else if (Main_Player_Tank0)
		{
			Main_Camera.x = 0;
			if (camera_floow)
				Main_SJ00.position = Main_Player_Tank0.SJ0.transform.position;

			if (AI.Instance.BOSS_ON)
			{
				boss_begin_time += Time.deltaTime;
			}

			
			// The boss is shown during the first 4 s after it appears, and while boss_dead_time is
			// between 0 and 5. Each living boss overwrites the target, so the last one in the list
			// wins.
			if (AI.Instance.BOSS_ON && (boss_begin_time <= 4f || (boss_dead_time > 0f && boss_dead_time < 5f)))
			{
				
				foreach (Enemy1 BOSSSS in AI.Instance.BOSS)
				{
					if (BOSSSS != null && BOSSSS.tank_life > 0)
					{
						Main_SJ00.position = BOSSSS.transform.position;
						Main_Camera.x = 1;
					}
				}

				if (boss_dead_time > 0f && boss_dead_time < 5f)
				{
					Main_SJ00.position = AI.Instance.BOSS_0.transform.position;
				}
				
				
			}
			
			
			
			else		
		 	if ((((Main_Player_Tank0.transform.position.x >= Main_Mass.position.x - Main_SJ00_dis_x) &&
			   (Main_Player_Tank0.transform.position.x <= Main_Mass.position.x + Main_SJ00_dis_x)) &&
			  ((Main_Player_Tank0.transform.position.z >= Main_Mass.position.z - Main_SJ00_dis_z) &&
			   (Main_Player_Tank0.transform.position.z <= Main_Mass.position.z + Main_SJ00_dis_z - 2))))
			{
				// Inside the rectangle the camera follows freely with x set to 0.
				if (Main_Mass_0)
				{
					Main_Camera.x = 0;
				}
			}
			else
			{
				if (Main_Mass_0)
				{
						
					// Outside the rectangle the target is clamped into it; the lower x edge is
					// raised by 1. Example with Mass at x=30, z=20 and the player at x=40, z=5: x
					// becomes min(40, 35.7) = 35.7, and z becomes max(min(5, 27.5), 10.5) = 10.5.
					Main_SJ00.position = new Vector3(
						Mathf.Max(
							Mathf.Min(Main_Player_Tank0.SJ0.transform.position.x, Main_Mass.position.x + Main_SJ00_dis_x)
							,Main_Mass.position.x - Main_SJ00_dis_x + 1),
							Main_Player_Tank0.SJ0.position.y,
						Mathf.Max(
							Mathf.Min(Main_Player_Tank0.SJ0.transform.position.z, Main_Mass.position.z + Main_SJ00_dis_z - 2)
							,Main_Mass.position.z - Main_SJ00_dis_z)
						);				
					Main_Camera.x = 1;
				}
			}

		}
		// With Main_LD set, the field of view widens 8° per second up to 45. Otherwise it narrows
		// at the same rate back to Main_Camera1_Size. Main_Camera_x/y drop 0.015 per frame, not
		// per second, down to 4.8 and 7.2.
		if (Main_LD)
		{
			Main_Camera1.fieldOfView = Mathf.Min(45f,Main_Camera1.fieldOfView + 8f * Time.deltaTime);
		}
		else if (Main_LD == false)
		{
			Main_Camera_x = Main_Camera_x - 0.015f;
			Main_Camera_y = Main_Camera_y - 0.015f;
			Main_Camera_x = Mathf.Max(Main_Camera_x,4.8f);
			Main_Camera_y = Mathf.Max(Main_Camera_y,7.2f);
			Main_Camera1.fieldOfView = Mathf.Max(Main_Camera1_Size,Main_Camera1.fieldOfView - 8f * Time.deltaTime);
		}

	}
	
	public void Main_HZ(int x)
	{
		hz1 ++ ;
		// The spawn position is (0.5, 1, hz1), and rotation is all-zero components.
		Instantiate(Main_HZ1[x], new Vector3(0.5f,1,hz1), new Quaternion(0,0,0,0));
	}

	/// <summary>
	/// Calls itself again through KT1 every 20–30 s while a camera is set and the stage kind is 2
	/// or less; the chain stops once either check fails. Set_HZ2 is skipped while a girl talk is
	/// active.
	/// </summary>
	public void Main_KT()
	{
		
		
		if (Main_Camera && Main_Stage_Kind <= 2)
		{
			if (Girl_Talk.Instance.Girl_Talk_0 == false)
			{
			
				TX_Manage.Instance.Set_HZ2();
			}
			
			StartCoroutine(KT1(Random.Range(20f,30f)));
		}
	}
	
	IEnumerator KT1(float TIME1)
	{
		yield return new WaitForSeconds (TIME1);
		Main_KT();
	}
	
	
	
	
	/// <summary>
	/// Sets Main_Camera.x to 1 now, and CK sets it back to 0 after x seconds.
	/// </summary>
	public void Main_Camera_KZ(float x)
	{
		Main_Camera.x = 1;
		StartCoroutine(CK(x));
	}
	
	IEnumerator CK(float TIME1)
	{
		yield return new WaitForSeconds (TIME1);
		Main_Camera.x = 0;
	}
	public void HeiPing_up()
	{
		HeiPing_0 = 1;
	}
	
	public void HeiPing_down()
	{
		HeiPing_0 = 2;
	}
	
	/// <summary>
	/// Sets the red overlay alpha directly; Update then fades it back to 0.
	/// </summary>
	public void HongPing(float hp)
	{
		Main_Hongping.guiTexture.color = new Color(1,1,1,hp);
	}
	
	/// <summary>
	/// Only x is used, added to the tank's score.
	/// </summary>
	public void MainScore(int x,int y)
	{
		Main_Player_Tank0.Tank_Score += x;
	}
	
	public void GetExp(int x)
	{
	}
	
	public void Main_HP(float x)
	{
	}
	
	//形成信息
	public void Build_Hit_Message()
	{
		
		Kill_Message.Instance.KM_ADD ("我方指挥部正在被攻击！", 1);
		Kill_Message.Instance.KM_ADD ("请紧急支援指挥部！", 1);

	}
	
	//形成信息
	public void Build_Dead_Message()
	{
		
		Kill_Message.Instance.KM_ADD ("我方指挥部被摧毁！", 1);
		Kill_Message.Instance.KM_ADD ("任务失败！", 1);
		
		// The destroyed headquarters ends the battle as a loss.
		Instance.Main_Result_False ();

	}
	
	//形成信息
	public void kill_message(int x,int y)
	{
		// Without Kill_Other, Challenge_Message1 fires for every even victim id below 50; with it,
		// only for id 52. Both checks use the ids before they are shifted.
		if (!Challenge.Instance.Kill_Other) {
			if (y % 2 == 0 && y < 50) {
				Challenge.Instance.Challenge_Message1 ();
			}
		} else {
			if (y == 52) {
				Challenge.Instance.Challenge_Message1 ();
			}
		}
		
		// Ids arrive 1-based and are shifted to 0-based. Shifted killer 0 is the player, so it
		// counts a player kill.
		x -= 1;
		y -= 1;
		
		if (x == 0)
		{
			Main_Player_Kill_NUM++;
		}
		
		// Shifted ids of 50 and up are turrets: an even id gets the friendly label and an odd one
		// the enemy label. Example: raw 52 becomes 51, which is odd, so it is an enemy turret.
		// Lower ids index AI_Player_Name.
		if (x >= 50)
		{
			if (x % 2 == 0)
			{
				killer = "【友方】防御炮塔";
			}
			else
			{
				killer = "【敌方】防御炮塔";
			}
		}
		else
		{
			killer = AI.Instance.AI_Player_Name[x] + "";
		}
		
		if (y >= 50)
		{
			if (y % 2 == 0)
			{
				deader = "【友方】防御炮塔";
			}
			else
			{
				deader = "【敌方】防御炮塔";
			}
		}
		else
		{
			deader = AI.Instance.AI_Player_Name[y] + "";
		}

		Kill_Message.Instance.KM_ADD (killer + "击毁了" + deader + "!", x);
		
	}
	

	
	/// <summary>
	/// Copies the mission, player kills, WarTime_time1 truncated to int, and Challenge_Reborn into
	/// Screen_QH for the results screen.
	/// </summary>
	void CC_SJ()
	{
		Screen_QH.Instance.CC_Mission = Challenge.Instance.Challenge_Mission;
		Screen_QH.Instance.CC_kill = Main_Player_Kill_NUM;
		Screen_QH.Instance.CC_Time = (int)WarTime.Instance.WarTime_time1;
		Screen_QH.Instance.CC_Tank = Challenge.Instance.Challenge_Reborn;
	}
	
	
	/// <summary>
	/// Loads the save before editing it. The next mission unlocks only while the saved maximum is
	/// below 8, the current mission equals it, and the sub-mission is the last of its five; for
	/// example, max 3 unlocks at sub-mission (3−1)×5+5 = 15. The skill panel is hidden on every
	/// call, repeats included.
	/// </summary>
	public void Main_Result()
	{
		if (Main_result_0 == false)
		{
			War_UI.Instance.Result_Set("win");
			WarTime.Instance.WarTime_0 = false;

			CC_SJ();
			
			Screen_QH.Instance.CC_result = 1;
			
			Main_result_0 = true;
		
			Main_Gamedata.Load();
			if (Challenge.Instance.Challenge_Mission == Main_Gamedata.gameData.Data_Challenge_Mission_Max)
			{
				if (Main_Gamedata.gameData.Data_Challenge_Mission_Max < 8)
				{
					if (Challenge.Instance.Challenge_MinMission == (Main_Gamedata.gameData.Data_Challenge_Mission_Max -1) * 5 + 5)
					{
						Main_Gamedata.gameData.Data_Challenge_Mission_Max ++;
					}
				}
			}
			if (Challenge.Instance.Challenge_MinMission == Main_Gamedata.gameData.Data_Challenge_MinMission_Max)
			{
				Main_Gamedata.gameData.Data_Challenge_MinMission_Max ++;		
			}
			
			Main_Gamedata.gameData.Result_0 = true;
			
			Screen_QH.Instance.Mission_Pass = true;
			
			Main_Gamedata.Save();
			
			// At 25 s the black fade starts at 0.15 per second, and at 30 s RR leaves the scene.
			StartCoroutine(RR0(25));
			StartCoroutine(RR(30));
		}
		War_UI.Instance.skill.SetActive (false);
	}
	
	/// <summary>
	/// Same flow as Main_Result, but with result code 2 and no unlock; Mission_Pass and Result_0
	/// are still set.
	/// </summary>
	public void Main_Result_False()
	{
		if (Main_result_0 == false)
		{
			WarTime.Instance.WarTime_0 = false;
			
			CC_SJ();
			
			Screen_QH.Instance.CC_result = 2;

			Main_result_0 = true;
			War_UI.Instance.Result_Set("lost");
			
			Main_Gamedata.Load();

			Screen_QH.Instance.Mission_Pass = true;

			Main_Gamedata.gameData.Result_0 = true;
			

			
			Main_Gamedata.Save();
		
			StartCoroutine(RR0(25));
			StartCoroutine(RR(30));
		}
		War_UI.Instance.skill.SetActive (false);
	}
	
	IEnumerator RR0(float TIME1)
	{
		yield return new WaitForSeconds (TIME1);
		HeiPing_up();
	}
	
	/// <summary>
	/// Clears the culling mask, switches Screen_QH to NewPanel, and destroys the Data and Message
	/// objects and this Main, the same as Main_BackToMenu.
	/// </summary>
	IEnumerator RR(float TIME1)
	{
		yield return new WaitForSeconds (TIME1);
		Main_Camera1.cullingMask = 0;

		Screen_QH.Instance.Screen_QH_0 ("NewPanel");
		Destroy(GameObject.FindGameObjectWithTag("Data"));
		Destroy(GameObject.FindGameObjectWithTag("Message"));
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// foreach casts each element to Tank, so both lists must hold only Tank objects or nulls; null
	/// entries are skipped.
	/// </summary>
	public void NotHurt()
	{
		foreach (Tank TANK0 in m_EnemyList_Blue)
		{
			if (TANK0 != null)
			{
				TANK0.GetComponent<Tank>().Result_Cannot_Hurt = true;
			}
			
		}
		
		foreach (Tank TANK0 in m_EnemyList_Red)
		{
			if (TANK0 != null)
			{
				TANK0.GetComponent<Tank>().Result_Cannot_Hurt = true;
			}
			
		}
	}
	
	/// <summary>
	/// Acts only on red tanks: it zeroes all three speed fields and blocks firing.
	/// </summary>
	public void cancelEnemeyAI(){
		foreach (Tank TANK0 in Instance.m_EnemyList_Red)
		{
			TANK0.tank_movespeed = 0;
			TANK0.tank_movespeed_0 = 0;
			TANK0.tank_movespeed_add = 0;
			TANK0.Cannot_Fire = true;
		}
	}
	
	public void Main_BackToMenu()
	{
		Main_Camera1.cullingMask = 0;
		
		Screen_QH.Instance.Screen_QH_0 ("NewPanel");
		Destroy(GameObject.FindGameObjectWithTag("Data"));
		Destroy(GameObject.FindGameObjectWithTag("Message"));
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Distance in the x–z plane with height ignored, e.g. (0,5,0) to (3,0,4) gives 5.
	/// </summary>
	public float Get_JL(Transform a,Transform b)//获得距离
	{
		float x = Mathf.Abs(a.transform.position.x - b.transform.position.x);
		float z = Mathf.Abs(a.transform.position.z - b.transform.position.z);
		
		return Mathf.Sqrt(x * x + z * z);
	}
	
	/// <summary>
	/// Turns the bearing from b to a (0 at +z, 90 at +x, clockwise) into whole degrees, then adds
	/// 180 to give the bearing from a to b. Example: a=(1,0,1), b at the origin gives 90−45 = 45,
	/// which returns 225. a=(−1,0,1) gives 270+45 = 315, which returns 135. When a and b coincide
	/// no branch runs and the result is 180.
	/// </summary>
	public int Get_JD(Transform a,Transform b)//该变数为目标物，参数为比较物
	{
		float dx = a.position.x;
		float dz = a.position.z;

		float sx = b.position.x;
		float sz = b.position.z;

		float x,z,p;
		float xx = 0f;

		if (dx >= sx && dz > sz)
		{
			x = dx - sx;
			z = dz - sz;
			p = Mathf.Atan(z / x);
			xx = 90 - (int)((p / 3.1415926f) * 180);
		}
		if (dx > sx && dz <= sz)
		{
			x = dx - sx;
			z = dz - sz;
			p = Mathf.Atan(z / x);
			xx = 90 -(int)((p / 3.1415926f) * 180);
		}
		if (dx <= sx && dz > sz)
		{
			x = dx - sx;
			z = dz - sz;
			p = Mathf.Atan(z / x);

			xx = 270 -(int)((p / 3.1415926f) * 180);
		}
		if (dx < sx && dz <= sz)
		{
			x = dx - sx;
			z = dz - sz;
			p = Mathf.Atan(z / x);
			xx = 270 - (int)((p / 3.1415926f) * 180);
		}
		if (xx >= 180)
		{
			return (int)(xx - 180);
		}
		else
		{
			return (int)(xx + 180);
		}
		
	}
}
