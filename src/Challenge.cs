/*
 * Tracks the objectives of one battle, decides when it is won or lost, and grades the result in
 * stars. Start lays out the objective labels for the screen's aspect ratio and picks the wording
 * from Challenge_Mission and Challenge_MinMission. Other scripts report kills through
 * Challenge_Message1 and player deaths through Challenge_Message2, and they register buildings
 * through Challenge_BuildA_Set and Challenge_BuildB_Set. Every frame, Update reads the WarTime
 * countdown, the player tank, the AI boss and the registered buildings, rewrites the labels, and
 * calls Main_Result or Main_Result_False. GetMissionStar or GetPartMissionStar then hides the
 * battle HUD and saves a better star count.
 */
using UnityEngine;

/// <summary>
/// One instance per scene, reached by other scripts through the static Instance.
/// </summary>
public class Challenge : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it can be used from any Start method onward; this class also reads its
	/// own fields through it.
	/// </summary>
	public static Challenge Instance;
	/// <summary>
	/// Map_RW_Kill_Boss above 0 marks a mission with a boss phase. Challenge_Message1 reads it
	/// without a null check, while Update checks for null first.
	/// </summary>
	public Map_RW Challenge_Map_RW;
	//地图读取

	public bool Challenge_0 = false;//Challenge未开始 一切敌人 事件关闭
	/// <summary>
	/// GetMissionStar matches this against 1 to 8 to choose a group of third-star rules; Start also
	/// uses it for the kill wording of mission 1.
	/// </summary>
	public int Challenge_Mission = 0;//大任务次级
	/// <summary>
	/// Chooses wording, HUD layout and star rule. 0 blanks the objective labels in Start. 10001,
	/// 10002 and 10003 are special modes; before saving, the star methods map any value above 10000
	/// to 10.
	/// </summary>
	public int Challenge_MinMission = 0;//大任务三级
	/// <summary>
	/// 0 while the kill goal is pending. 1 once the goal is reached, or waived because it is below
	/// 5. 2 once the boss phase has started, which stops the boss from being started again.
	/// </summary>
	public int Challenge_Result = 0;//大任务进程
	public int Challenge_Kind = 0;//大任务完成项 0 消灭 1 建筑
	/// <summary>
	/// Labels 5 and 6 mirror the kill feed each frame, and Start places them at the negated x
	/// position of labels 1 and 2.
	/// </summary>
	public UILabel[] Challenge_Text = new UILabel[8];
	//[0]HP [1]消灭 [2]建筑 [3]复活 [4]建筑HP [5]左下消息 [6]左下消息
	public UISprite Challenge1_HP;
	/// <summary>
	/// Filled each frame with the player's life divided by maximum life.
	/// </summary>
	public UISlider PlayerHp;
	/// <summary>
	/// Boss or building health bar. Its rightAnchor.absolute is set between 23 and 231 in
	/// proportion to life, and set to -10000 to push it out of view once the target is destroyed.
	/// </summary>
	public UISprite Challenge2_HP;
	/// <summary>
	/// Background of the same bar; it is shown and hidden together with Challenge2_HP.
	/// </summary>
	public UISprite Challenge2_HP0;

	/// <summary>
	/// Root object that closeHPbar and openHpBar toggle.
	/// </summary>
	public GameObject HP;

	/// <summary>
	/// Stays active only in mode 10001; Start deactivates it otherwise.
	/// </summary>
	public GameObject servivalController;
	//生存页面的分数控制器；

	public int Challenge_Kill = 0;            //(小任务结束标志)
	/// <summary>
	/// Raised by one in each Challenge_Message1 call and compared with Challenge_Kill. It keeps
	/// counting after the goal is met, so the kill-count star rules see every kill.
	/// </summary>
	public int Challenge_Kill_now = 0;
	/// <summary>
	/// Remaining lives. Start sets it to 2, and each Challenge_Message2 call spends one.
	/// </summary>
	public int Challenge_Reborn = 0;
	//Challenge_Kind = 0
	public int Challenge_Box_RW_time_kind = 0;
	public int Challenge_Box_RW_Max = 0;//箱子个数   0 =没有箱子
	/// <summary>
	/// Boxes collected so far, compared against Challenge_Box_RW_Max in Update. Nothing in this
	/// class raises it.
	/// </summary>
	public int Challenge_Box_RW_Now = 0;
	public int Challenge_Box_RW_Camera = 0;//摄像机特效标志
	//Challenge_Kind = 1
	public Build[] BuildA_Transform = new Build[6];
	/// <summary>
	/// Enemy buildings, filled by Challenge_BuildB_Set; Build_BS_Over checks every filled slot.
	/// </summary>
	public Build[] BuildB_Transform = new Build[6];
	//建筑
	public float w;
	public float h;
	/// <summary>
	/// Aspect ratio times ten. For example, 1920x1080 gives 17.78 and 1024x768 gives 13.33.
	/// </summary>
	public float bl;
	/// <summary>
	/// Shows War_UI.Drop_Gold in mode 10002 and War_UI.Drop_Life in mode 10003.
	/// </summary>
	public UILabel robNum;
	/// <summary>
	/// Prefab spawned at NewBornManage.BOSS_OPEN when a boss mission's kill goal is completed.
	/// </summary>
	public Boss_Begin BB;

	public Enemy0 Challenge_Enemy1;


	/// <summary>
	/// Seconds accumulated toward the next box stage; reset to 0 at each advance.
	/// </summary>
	private float box_rw_time = 0;


	/// <summary>
	/// Life and maximum life of the enemy building last hit, copied each frame for the bar. After
	/// all are destroyed, the maximum is reused in the "0/max" text.
	/// </summary>
	private int Build_BS_Life = 0;
	private int Build_BS_Life0 = 0;
	public bool Kill_Other = false;
	/// <summary>
	/// Prefix and suffix of the kill objective, chosen once in Start and reused by
	/// Challenge_Message1 and Update.
	/// </summary>
	private string rw_texta;
	private string rw_textb;
	/// <summary>
	/// Verb and noun of the box objective, rebuilt at the start of each box section in Update.
	/// </summary>
	private string rw_text1;
	private string rw_text2;
	private string rw_textb1;
	/// <summary>
	/// Building name, set twice per frame: first for the protect objective, then for the destroy
	/// objective.
	/// </summary>
	private string rw_textb2;


	/// <summary>
	/// Running text built while grading; GetMissionStar resets it on entry.
	/// </summary>
	private string star_text;
	/// <summary>
	/// Stars earned in the last grading: 1 to 3 from GetMissionStar, and fixed at 3 from
	/// GetPartMissionStar.
	/// </summary>
	public int star = 0;

	/// <summary>
	/// Shown as Over/Max in the destroy objective, and as Max minus Over in robRemainEnemyNum. This
	/// class doesn't change either value.
	/// </summary>
	public int EnemyBuild_Max = 0;
	public int EnemyBuild_Over = 0;

	/// <summary>
	/// Number of registered friendly buildings, which is also the next free slot. Update treats any
	/// value above 0 as a protect objective.
	/// </summary>
	public int BuildA_Num = 0;
	/// <summary>
	/// Number of registered enemy buildings; any value above 0 turns on the destroy objective in
	/// Update.
	/// </summary>
	public int BuildB_Num = 0;

	/// <summary>
	/// Its life fills the bar while enemy buildings remain and time is left, so it must be non-null
	/// by then.
	/// </summary>
	public Build EnemyBuild_HitNow;

	/// <summary>
	/// Awake runs before any Start in the scene loads, so Instance is ready when other scripts
	/// start.
	/// </summary>
	private void Awake()
	{
		Instance = this;
	}

	public void Start()
	{
		// Height is converted to float before the division, so the ratio keeps its fraction.
		w = Screen.width;
		h = Screen.height;
		bl = w / h;

		// Three width bands. Above 16 and below 17 (for example 16.5) gives x 0 and size 25. 17
		// and up gives x -60 and size 25. 16 and below gives x = 45*(16-bl) and size 23, so 13.33
		// gives x 120. Exactly 16 falls in the last band with x 0.
		bl = bl * 10;
		if (bl < 17 && bl > 16)
		{
			Challenge_Text[1].transform.localPosition = new Vector3(0f, Challenge_Text[1].transform.localPosition.y, Challenge_Text[1].transform.localPosition.z);
			Challenge_Text[2].transform.localPosition = new Vector3(0f, Challenge_Text[2].transform.localPosition.y, Challenge_Text[2].transform.localPosition.z);
			Challenge_Text[1].fontSize = 25;
			Challenge_Text[2].fontSize = 25;
		}
		else if (bl >= 17)
		{
			Challenge_Text[1].transform.localPosition = new Vector3(-60f, Challenge_Text[1].transform.localPosition.y, Challenge_Text[1].transform.localPosition.z);
			Challenge_Text[2].transform.localPosition = new Vector3(-60f, Challenge_Text[2].transform.localPosition.y, Challenge_Text[2].transform.localPosition.z);
			Challenge_Text[1].fontSize = 25;
			Challenge_Text[2].fontSize = 25;
		}
		else if (bl <= 16)
		{
			Challenge_Text[1].transform.localPosition = new Vector3(0f + 45f * (16f-bl), Challenge_Text[1].transform.localPosition.y, Challenge_Text[1].transform.localPosition.z);
			Challenge_Text[2].transform.localPosition = new Vector3(0f + 45f * (16f - bl), Challenge_Text[2].transform.localPosition.y, Challenge_Text[2].transform.localPosition.z);
			Challenge_Text[1].fontSize = 23;
			Challenge_Text[2].fontSize = 23;
		}
		// The kill-feed labels take the mirrored x and the same font size, so both sides stay
		// symmetric.
		Challenge_Text[5].transform.localPosition = new Vector3(-1f * Challenge_Text[1].transform.localPosition.x, Challenge_Text[5].transform.localPosition.y, Challenge_Text[5].transform.localPosition.z);
		Challenge_Text[6].transform.localPosition = new Vector3(-1f * Challenge_Text[2].transform.localPosition.x, Challenge_Text[6].transform.localPosition.y, Challenge_Text[6].transform.localPosition.z);
		Challenge_Text[5].fontSize = Challenge_Text[1].fontSize;
		Challenge_Text[6].fontSize = Challenge_Text[2].fontSize;

		// Counters are reset before being handed to Screen_QH and turned into label text.
		Challenge_Kill_now = 0;
		Challenge_Reborn = 2;
		Challenge_Result = 0;

		// Screen_QH receives the kill target and starting lives after the reset above.
		Screen_QH.Instance.CC_kill_M = Challenge_Kill;
		Screen_QH.Instance.CC_Tank_M = Challenge_Reborn;
		
		

		// Blanked here; Update fills it with player health every frame.
		Challenge_Text[0].text = string.Empty;
		// Default wording, with a different noun for mission 1 sub-mission 3, mission 1
		// sub-mission 4, and sub-mission 18 in any mission.
		rw_texta = "摧毁";
		rw_textb = "个敌军";
		if (Challenge_Mission == 1 && Challenge_MinMission == 3)
		{
			rw_texta = "摧毁";
			rw_textb = "架德军战斗机";
		}
		else if (Challenge_Mission == 1 && Challenge_MinMission == 4)
		{
			rw_texta = "摧毁";
			rw_textb = "座德军岸防炮";
		}
		else if (Challenge_MinMission == 18)
		{
			rw_texta = "摧毁";
			rw_textb = "辆德军火车";
		}
		
		
		// With Challenge_Kill 10 and the default wording, this gives "摧毁10个敌军:0/10 ".
		Challenge_Text[1].text = rw_texta+ Challenge_Kill +rw_textb+":"+ Challenge_Kill_now+"/"+ Challenge_Kill +" " ;

		

		// Mode 10002 has no target bar.
		if (Challenge_MinMission == 10002)
		{
			Challenge2_HP.gameObject.SetActive(false);
			Challenge2_HP0.gameObject.SetActive(false);
		}

		// A goal below 5 means no kill objective. Result starts at 1 so the boss and completion
		// checks treat kills as done, and the label is blanked. Otherwise the bar is hidden until
		// Update shows it for a protected building.
		if (Challenge_Kill < 5)
		{
			Challenge_Result = 1;
			Challenge_Text[1].text = string.Empty;
			Challenge_Text[1].color = new Color(1f, 0f, 0f, 1f);
		}
		else
		{
			Challenge2_HP.gameObject.SetActive(false);
			Challenge2_HP0.gameObject.SetActive(false);
			Challenge_Text[1].color = new Color(1f, 1f, 1f, 1f);
		}

		// The building and box objectives write this label later, in Update.
		Challenge_Text[2].text = string.Empty;
		
		

		// With the 2 starting lives this reads "X2".
		Challenge_Text[3].text = "X" + Challenge_Reborn;



		// Sub-mission 0 clears all four objective labels. Update still rewrites label 0 every
		// frame.
		if (Challenge_MinMission == 0)
		{
			Challenge_Text[0].text = string.Empty;
			Challenge_Text[1].text = string.Empty;
			Challenge_Text[2].text = string.Empty;
			Challenge_Text[3].text = string.Empty;
		}

		// The box stage machines in Update only advance from stage 1 onward.
		Challenge_Box_RW_time_kind = 1;


		if (Instance.Challenge_MinMission != 10001)
		{
			// Deactivated for every mode except survival mode 10001.
			servivalController.gameObject.SetActive(false);
		}

		//野战医院任务 隐藏血条
		if (Instance.Challenge_MinMission == 16)
		{
			// The hospital mission hides the bar, and Update leaves it hidden for sub-mission 16.
			Challenge2_HP.gameObject.SetActive(false);
			Challenge2_HP0.gameObject.SetActive(false);
		}
		if (Instance.Challenge_MinMission == 10002)
		{
			// Initial value; refreshDropGold updates it later.
			robNum.text = "" + War_UI.Instance.Drop_Gold;
		}

		if (Instance.Challenge_MinMission == 10003)
		{
			// Scaling to zero keeps the bar invisible even if later code sets it active again.
			// refreshEnergy updates the count.
			robNum.text = "" + War_UI.Instance.Drop_Life;
			Challenge2_HP.transform.localScale = new Vector3(0, 0 , 0);
			Challenge2_HP0.transform.localScale = new Vector3(0, 0, 0);
		}
	}
	/// <summary>
	/// Each call counts one kill. Below the goal, it refreshes the progress text. On the first call
	/// that reaches the goal, it marks the kill objective done and either wins at once, leaves the
	/// win to Update's box and building checks, or starts the boss phase. Missions whose goal was
	/// waived never enter the completion branch here, because Result is already 1. Update starts
	/// their boss instead.
	/// </summary>
	public void Challenge_Message1()//判断语句
	{
		Challenge_Kill_now++;
		if (Challenge_Kill_now < Challenge_Kill)
		{
			Challenge_Text[1].text = rw_texta + Challenge_Kill + rw_textb+":" + Challenge_Kill_now + "/" + Challenge_Kill + " ";


			// The goal cannot be below 5 on this path in practice, since such goals are already
			// blanked in Start; the blanking is repeated here.
			if (Challenge_Kill < 5)
			{
				Challenge_Result = 1;
				Challenge_Text[1].text = string.Empty;
				Challenge_Text[1].color = new Color(1f, 0f, 0f, 1f);
			}
			else
			{
				Challenge_Text[1].color = new Color(1f, 1f, 1f, 1f);
			}
		}
		else if (Challenge_Result != 1)
		{
			// Setting Result first makes this branch run once. Later kills only raise the counter.
			Challenge_Result = 1;
			Challenge_Text[1].text = rw_texta + Challenge_Kill + rw_textb+"(完成) ";
			Challenge_Text[1].color = new Color(1f, 1f, 0f, 1f);

			if (Challenge_Kill < 5)//少于五个敌人
			{
				Challenge_Result = 1;
				Challenge_Text[1].text = string.Empty;
				Challenge_Text[1].color = new Color(1f, 0f, 0f, 1f);
			}

			//当进度已经为1的时候
			//判断改任务有无BOSS 无boss任务直接过关 否则引出 BOSS界面
			if (Challenge_Map_RW.Map_RW_Kill_Boss == 0)//无boss任务胜利
			{
				// With no boxes and no buildings, reaching the kill goal is the win. Otherwise
				// Update declares the win, because its box and building checks also require
				// Challenge_Kill_now >= Challenge_Kill.
				if (Challenge_Box_RW_Max <= 0 && BuildA_Num <= 0 && BuildB_Num <= 0)
				{
					Main.Instance.Main_Result();
				}
				else if (Challenge_MinMission == 16)
				{
					Main.Instance.Main_Result();
				}
			}
			else//出boss招
			{
				// This goes straight from 1 to 2 within the same call, so Update's Result == 1
				// path never starts this boss a second time.
				Challenge_Result = 2;

				// Shows the boss warning, zeroes the life of every tank in the red list and of the
				// qualifying tanks in the blue list, then spawns the boss opening. Every list
				// entry must be a Tank, or the cast throws.
				AI.Instance.Boss_TS1_On();
				//敌方
				for (int aaa = 0; aaa < Main.Instance.m_EnemyList_Red.Count; aaa++)
				{
					((Tank)Main.Instance.m_EnemyList_Red[aaa]).tank_life = 0;
				}

				//OtherForce
				for (int bbb = 0; bbb < Main.Instance.m_EnemyList_Blue.Count; bbb++)
				{
					// Blue-list tanks keep their life when Tank_ID is 0 or 1; any higher ID is
					// zeroed.
					if (((Tank)Main.Instance.m_EnemyList_Blue[bbb]).Tank_ID > 1)
					{
						((Tank)Main.Instance.m_EnemyList_Blue[bbb]).tank_life = 0;
					}
					
				}

				// Spawned at BOSS_OPEN's position, using the prefab's own rotation.
				Instantiate(BB, NewBornManage.Instance.BOSS_OPEN.transform.position, BB.transform.rotation);
			}
		}
	}
	/// <summary>
	/// Returns true and spends one life while any remain; for example, 2 lives become 1 and the
	/// label reads "X1". With none left, it opens Main's revive prompt and returns false, leaving
	/// the outcome to the caller.
	/// </summary>
	public bool Challenge_Message2()
	{
		if (Challenge_Reborn <= 0)
		{
			//显示 是否复活
			Main.Instance.Reborn_Message = true;
			Main.Instance.Reborn_Transform.gameObject.SetActive(true);

			// Shows the player's revive coin count. The button text then depends on whether that
			// count is above 0.
			Main.Instance.Reborn_Num.text = "(持有复活币：" + Main.Instance.Main_Gamedata.gameData.ReBorn_Coin + "枚)";

			if (Main.Instance.Main_Gamedata.gameData.ReBorn_Coin > 0)
			{
				Main.Instance.Reborn_Button_Text.text = "确认使用";
			}
			else
			{
				Main.Instance.Reborn_Button_Text.text = "无法使用";
			}

			// Main.Reborn_time is set to 9.9 each time the prompt opens.
			Main.Instance.Reborn_time = 9.9f;

			return false;
		}
		else
		{
			// The branch already guarantees at least 1 life, so the Max only keeps the value from
			// going below 0.
			Challenge_Reborn = Mathf.Max(0, Challenge_Reborn - 1);
			Challenge_Text[3].text = "X" + Challenge_Reborn;
			return true;
		}

	}
	// Update is called once per frame
	private void Update()
	{
		// Runs every frame in this order: the 10002 timeout, player health, the kill or survival
		// objective, the boss, boxes, the protected building, enemy buildings, the kill feed, and
		// the box stage machines. Later sections can overwrite labels 2 and 4 written by earlier
		// ones. Mode 10002 wins whenever the countdown is at or below 0.
		if (Instance.Challenge_MinMission == 10002)
		{
			if (WarTime.Instance.WarTime_time1 <= 0)
			{
				Main.Instance.Main_Result();
			}
		}



		// Player health as "life/max".
		Challenge_Text[0].text = (Main.Instance.Main_Player_Tank0.tank_life).ToString() + "/" + (Main.Instance.Main_Player_Tank0.tank_life_0).ToString();
		// Float division, so a maximum of 0 gives NaN or infinity rather than an exception.
		PlayerHp.value = (float)Main.Instance.Main_Player_Tank0.tank_life / (float)Main.Instance.Main_Player_Tank0.tank_life_0;



		// A goal of 100 or more turns the kill objective into a survival objective: the label
		// shows the clock, and reaching zero is a win.
		if (Challenge_Kill >= 100)
		{
			Challenge_Text[1].text = "生存时间：" + WarTime.Instance.guitext.text;
			Challenge_Text[1].color = new Color(1f, 1f, 1f, 1f);

			if (WarTime.Instance.WarTime_time1 <= 0)
			{
				Challenge_Text[1].text = "生存时间(完成)";
				Challenge_Text[1].color = new Color(1f, 1f, 0f, 1f);
				Main.Instance.Main_Result();
			}
		}
		else if (WarTime.Instance.WarTime_time1 <= 0)
		{
			//最后通关
			if (Challenge_Kill < 5)
			{
				Challenge_Text[1].text = string.Empty;
				Challenge_Text[1].color = new Color(1f, 0f, 0f, 1f);
				if (Challenge_Result == 0)
				{
					Challenge_Result = 1;
				}
			}
			else if (Challenge_Kill_now < Challenge_Kill)
			{
				Challenge_Text[1].text = rw_texta + Challenge_Kill + rw_textb+"(失败) ";
				Challenge_Text[1].color = new Color(1f, 0f, 0f, 1f);

				Main.Instance.Main_Result_False();
			}
		}



		if (Challenge_Map_RW != null)
		{
			// The boss block runs only for boss missions other than sub-mission 0, and only once
			// NewBornManage.NewBornS exists.
			if (Challenge_Map_RW.Map_RW_Kill_Boss > 0 && Challenge_MinMission != 0 && NewBornManage.Instance.NewBornS != null)
			{
				// Missions whose kill goal was waived in Start reach the boss here rather than
				// through Challenge_Message1.
				if (Challenge_Result == 1)
				{
					Challenge_Result = 2;
					AI.Instance.Boss_TS2_On();
					AI.Instance.BOSS_ADD();
				}
				//前缀完成将被覆盖

				if (Challenge_Text[2].color.b == 1)
				{
					Challenge_Text[2].text = "歼灭敌方BOSS ";
				}


				// The bar width is 231 times the life ratio, with a floor of 23. For example, 500
				// of 2000 gives 57, and 50 of 2000 gives 5, which is raised to 23.
				if (AI.Instance.BOSS_0 != null)
				{
					Challenge_Text[4].text = AI.Instance.BOSS_0.tank_life + "/" + AI.Instance.BOSS_0.tank_life_0;
					Challenge2_HP.rightAnchor.absolute = (int)(231f * ((float)AI.Instance.BOSS_0.tank_life / (float)AI.Instance.BOSS_0.tank_life_0));
					Challenge2_HP.rightAnchor.absolute = Mathf.Max(23, Challenge2_HP.rightAnchor.absolute);

					// A dead boss pushes the bar away and turns the objective yellow. This block
					// doesn't call Main_Result itself.
					if (AI.Instance.BOSS_0.tank_life <= 0)
					{
						Challenge2_HP.rightAnchor.absolute = -10000;

						Challenge_Text[2].text = "歼灭敌方BOSS(完成) ";
						Challenge_Text[2].color = new Color(1f, 1f, 0f, 1f);
					}
					else if (WarTime.Instance.WarTime_time1 <= 0)
					{
						Challenge_Text[2].text = "    歼灭敌方BOSS(失败) ";
						Challenge_Text[2].color = new Color(1f, 0f, 0f, 1f);
						Main.Instance.Main_Result_False();
					}
				}
				else if (Challenge_Text[2].text != "歼灭敌方BOSS(完成) ")
				{
					Challenge2_HP.rightAnchor.absolute = 220;
					Challenge_Text[4].text = string.Empty;
				}
				
			}
		}


		// The wording is reset every frame before the mission-specific choices: mission 1
		// sub-mission 2, sub-mission 17, and sub-mission 15.
		rw_text1 = "解救";
		rw_text2 = "位士兵";
		if (Challenge_Mission == 1 && Challenge_MinMission == 2)
		{
			rw_text1 = "收集";
			rw_text2 = "份诺曼底海滩土质样本";
		}
		else if (Challenge_MinMission == 17)
		{
			rw_text1 = "收集";
			rw_text2 = "资源箱";
		}
		else if (Challenge_MinMission == 15)
		{
			rw_text1 = "摘取";
			rw_text2 = "德军军旗";
		}

		// The bar is hidden while boxes are an objective. Timing out short of the box goal is a
		// loss. Reaching the goal wins once the kill goal is also met. For example, a goal of 5
		// with 3 collected reads "解救5位士兵:3/5 ".
		if (Challenge_Box_RW_Max > 0)
		{
			Challenge2_HP.gameObject.SetActive(false);
			Challenge2_HP0.gameObject.SetActive(false);
			if (WarTime.Instance.WarTime_time1 <= 0 && Challenge_Box_RW_Now < Challenge_Box_RW_Max)
			{
				Challenge_Text[2].text = rw_text1 + Challenge_Box_RW_Max + rw_text2+"(失败) ";
				Challenge_Text[2].color = new Color(1f, 0f, 0f, 1f);
				Main.Instance.Main_Result_False();
			}
			else if (Challenge_Box_RW_Now < Challenge_Box_RW_Max)
			{
				Challenge_Text[2].text = rw_text1 + Challenge_Box_RW_Max + rw_text2+":" + Challenge_Box_RW_Now + "/" + Challenge_Box_RW_Max + " ";
			}
			else
			{
				Challenge_Text[2].text = rw_text1 + Challenge_Box_RW_Max + rw_text2+"(完成) ";
				Challenge_Text[2].color = new Color(1f, 1f, 0f, 1f);
				if (Challenge_Kill_now >= Challenge_Kill)
				{
					Main.Instance.Main_Result();
				}
			}
		}

		//保护建筑物
		rw_textb2 = "指挥部";
		// The hospital mission renames the protected building.
		if (Challenge_MinMission == 16)
		{
			rw_textb2 = "野战医院";
		}

		// Only the most recently registered friendly building is checked. BuildDestroy below 5
		// counts as standing, and 5 or more as destroyed. The bar is shown here except in the
		// hospital mission.
		if (BuildA_Num > 0)
		{
			if (Challenge_MinMission != 16)
			{
				Challenge2_HP.gameObject.SetActive(true);
				Challenge2_HP0.gameObject.SetActive(true);
			}


			// If the building is still standing when the clock reaches zero, the objective is
			// complete, and the mission wins if the kill goal is also met.
			if ((int)(BuildA_Transform[BuildA_Num - 1].BuildDestroy) < 5 && WarTime.Instance.WarTime_time1 <= 0)
			{
				Challenge_Text[2].text = "保护我方"+ rw_textb2 +"(完成) ";
				Challenge_Text[2].color = new Color(1f, 1f, 0f, 1f);
				if (Challenge_Kill_now >= Challenge_Kill)
				{
					Main.Instance.Main_Result();
				}
			}
			else if ((int)(BuildA_Transform[BuildA_Num - 1].BuildDestroy) < 5)
			{
				Challenge_Text[2].text = "保护我方"+ rw_textb2;
				Challenge_Text[4].text = BuildA_Transform[BuildA_Num - 1].BuildLife + "/" + (BuildA_Transform[BuildA_Num - 1].BuildLife_0);
				// Same scale as the boss bar. For example, 300 of 1000 life gives 69.
				Challenge2_HP.rightAnchor.absolute = (int)(231f * ((float)BuildA_Transform[BuildA_Num - 1].BuildLife / (float)BuildA_Transform[BuildA_Num - 1].BuildLife_0));
				Challenge2_HP.rightAnchor.absolute = Mathf.Max(23, Challenge2_HP.rightAnchor.absolute);
			}
			else if ((int)(BuildA_Transform[BuildA_Num - 1].BuildDestroy) >= 5)
			{
				// A destroyed protected building is a loss, and the bar is pushed out of view.
				Challenge2_HP.rightAnchor.absolute = -10000;
				Challenge_Text[2].text = "保护我方"+ rw_textb2 +"(失败) ";
				Challenge_Text[4].text = "0/" + (BuildA_Transform[BuildA_Num - 1].BuildLife_0);
				Challenge_Text[2].color = new Color(1f, 0f, 0f, 1f);
				Main.Instance.Main_Result_False();
			}
		}

		//摧毁建筑物
		rw_textb2 = "指挥部";
		// Resets the name before the destroy objective, with a specific name for sub-missions 4,
		// 6, 11, 12, 18 and 10003.
		if (Challenge_MinMission == 4)
		{
			rw_textb2 = "岸防炮";
		}
		else if (Challenge_MinMission == 6)
		{
			rw_textb2 = "作战堡垒";
		}
		else if (Challenge_MinMission == 11)
		{
			rw_textb2 = "高炮阵地";
		}
		else if (Challenge_MinMission == 12)
		{
			rw_textb2 = "桥梁";
		}
		else if (Challenge_MinMission == 18)
		{
			rw_textb2 = "火车";
		}
		else if (Challenge_MinMission == 10003)
		{
			rw_textb2 = "油井";
		}

		if (BuildB_Num > 0)
		{
			// All enemy buildings destroyed with time still left is a success, and a win once
			// kills are also met. Destroying the last one exactly when the clock hits zero falls
			// through to the timeout branch instead.
			if (Build_BS_Over() && WarTime.Instance.WarTime_time1 > 0)
			{
				Challenge_Text[2].text = "摧毁敌方" + rw_textb2 +":"+ EnemyBuild_Over + "/" + EnemyBuild_Max+ "(完成) ";
				Challenge_Text[2].color = new Color(1f, 1f, 0f, 1f);
				Challenge_Text[4].text = "0/" + Build_BS_Life0;
				if (Challenge_Kill_now >= Challenge_Kill)
				{
					Main.Instance.Main_Result();
				}
			}
			else if (WarTime.Instance.WarTime_time1 > 0)
			{
				// Mode 10003 keeps whatever label text it already has; the other modes show
				// Over/Max progress.
				if (Instance.Challenge_MinMission != 10003)
				{
					Challenge_Text[2].text = "摧毁敌方" + rw_textb2 + "：" + EnemyBuild_Over + "/" + EnemyBuild_Max;
					Build_BS_Life = 0;
					Build_BS_Life0 = 0;
				}
				

				// Remaining count, for example Max 4 and Over 1 shows "3".
				War_UI.Instance.robRemainEnemyNum.text = "" + (EnemyBuild_Max - EnemyBuild_Over) + ("");
				
				// Shows the building last hit, not a total across all buildings.
				Build_BS_Life = EnemyBuild_HitNow.BuildLife;
				Build_BS_Life0 = EnemyBuild_HitNow.BuildLife_0;
				Challenge_Text[4].text = Build_BS_Life + "/" + Build_BS_Life0;
				Challenge2_HP.rightAnchor.absolute = (int)(231f * ((float)Build_BS_Life / (float)Build_BS_Life0));
				Challenge2_HP.rightAnchor.absolute = Mathf.Max(23, Challenge2_HP.rightAnchor.absolute);
			}
			else if (WarTime.Instance.WarTime_time1 <= 0)
			{
				// At timeout, mode 10003 counts as a win and every other mode as a loss.
				if (Instance.Challenge_MinMission == 10003)
				{
					Main.Instance.Main_Result();
				}
				else
				{
					Challenge_Text[2].text = "摧毁敌方"+ rw_textb2 +"(失败) ";
					Challenge_Text[2].color = new Color(1f, 0f, 0f, 1f);
					Main.Instance.Main_Result_False();
				}

				
			}
		}


		//备用文本框



		Challenge_Text[5].text = Kill_Message.Instance.KM_GUIText[0].text;
		// Labels 5 and 6 take over the text of the two Kill_Message lines.
		Challenge_Text[6].text = Kill_Message.Instance.KM_GUIText[1].text;

		//lable杀人信息染色
		Challenge_Text[5].color = Kill_Message.Instance.KM_GUIText_Ying[0].color;
		// The kill feed's colours come from KM_GUIText_Ying rather than from the text labels.
		Challenge_Text[6].color = Kill_Message.Instance.KM_GUIText_Ying[1].color;




		// For sub-mission 2, stage n advances to n+1 once at least n boxes are collected and then
		// more than 1 second of frames has accumulated. For example, after the first box, about a
		// second later the stage becomes 2 and the timer restarts. It goes no further than stage
		// 5.
		if (Challenge_MinMission == 2)
		{
			if (Challenge_Box_RW_time_kind == 1)
			{
				if (Challenge_Box_RW_Now >= 1)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 2;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 2)
			{
				if (Challenge_Box_RW_Now >= 2)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 3;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 3)
			{
				if (Challenge_Box_RW_Now >= 3)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 4;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 4)
			{
				if (Challenge_Box_RW_Now >= 4)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 5;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 5)
			{
				if (Challenge_Box_RW_Now >= 5)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 5;
						box_rw_time = 0f;
					}
				}
			}
		}
		else if (Challenge_MinMission == 10 || Challenge_MinMission == 17)
		{
			if (Challenge_Box_RW_time_kind == 1)
			{
				if (Challenge_Box_RW_Now >= 3)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 5f)
					{
						Challenge_Box_RW_time_kind = 2;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 2)
			{
				if (Challenge_Box_RW_Now >= 3)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 10f)
					{
						Challenge_Box_RW_time_kind = 3;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 3)
			{
				if (Challenge_Box_RW_Now >= 3)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 10f)
					{
						Challenge_Box_RW_time_kind = 4;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 4)
			{
				if (Challenge_Box_RW_Now >= 3)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 10f)
					{
						Challenge_Box_RW_time_kind = 5;
						box_rw_time = 0f;
					}
				}
			}
		}
		else if (Challenge_MinMission == 15)
		{
			// Sub-mission 15 works like sub-mission 2: one more box per stage and a 1 s wait each
			// time. It ends at stage 6.
			if (Challenge_Box_RW_time_kind == 1)
			{
				if (Challenge_Box_RW_Now >= 1)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 2;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 2)
			{
				if (Challenge_Box_RW_Now >= 2)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 3;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 3)
			{
				if (Challenge_Box_RW_Now >= 3)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 4;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 4)
			{
				if (Challenge_Box_RW_Now >= 4)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 5;
						box_rw_time = 0f;
					}
				}
			}
			else if (Challenge_Box_RW_time_kind == 5)
			{
				if (Challenge_Box_RW_Now >= 5)
				{
					box_rw_time += Time.deltaTime;

					if (box_rw_time > 1f)
					{
						Challenge_Box_RW_time_kind = 6;
						box_rw_time = 0f;
					}
				}
			}
		}

		
	
	}

    public void refreshTaskShow()
    {
	}

	//更新钱数
	public void refreshDropGold()
	{
		// Copies the current War_UI.Drop_Gold into robNum, as Start does once for mode 10002.
		robNum.text = "" + War_UI.Instance.Drop_Gold;
	}
	//更新能量
	public void resfreshEnergy()
	{
		// Copies the current War_UI.Drop_Life into robNum, as Start does once for mode 10003.
		robNum.text = "" + War_UI.Instance.Drop_Life;
	}


	/// <summary>
	/// Returns false at the first filled slot whose BuildDestroy is below 5. With no buildings
	/// registered it returns true, but Update only calls it when BuildB_Num is above 0.
	/// </summary>
	public bool Build_BS_Over()
	{
		for (int qq = 0; qq < BuildB_Num; qq++)
		{
			if ((int)(BuildB_Transform[qq].BuildDestroy) < 5)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Raises the count first, then stores at count minus 1, so the first call fills slot 0. That
	/// latest slot is the one Update checks.
	/// </summary>
	public void Challenge_BuildA_Set(Build build)
	{
		BuildA_Num++;
		BuildA_Transform[BuildA_Num - 1] = build;
	}
	/// <summary>
	/// Same fill order as the friendly list; Build_BS_Over walks slots 0 through count minus 1.
	/// </summary>
	public void Challenge_BuildB_Set(Build build)
	{
		BuildB_Num++;
		BuildB_Transform[BuildB_Num - 1] = build;
	}

	/// <summary>
	/// These three notifications only write a log message; no state changes.
	/// </summary>
	public void Challenge_BuildA_Hit()
	{
		Debug.Log("通知：我方建筑被攻击");
	}
	public void Challenge_BuildA_Dead()
	{
		Debug.Log("通知：我方建筑被击毁");
	}
	public void Challenge_BuildB_Dead()
	{
		Debug.Log("通知：敌方建筑被击毁");
	}



	/// <summary>
	/// x picks the side prefix (0, 1 or 2) and y picks the tier (1 to 6); any other value adds
	/// nothing. For example, (0,3) gives "[敌军]精英坦克" and (5,9) gives an empty string.
	/// </summary>
	public string Challenge_AI_GetName(int x, int y)
	{
		string name = string.Empty;

		if (x == 0)
		{
			name += "[敌军]";
		}
		else if (x == 1)
		{
			name += "[友军]";
		}
		else if (x == 2)
		{
			name += "[中立]";
		}


		if (y == 1)
		{
			name += "普通坦克";
		}
		else if (y == 2)
		{
			name += "高級坦克";
		}
		else if (y == 3)
		{
			name += "精英坦克";
		}
		else if (y == 4)
		{
			name += "首領";
		}
		else if (y == 5)
		{
			name += "精英首領";
		}
		else if (y == 6)
		{
			name += "終極精英首領";
		}

		return name;
	}



	public void closeHPbar()
	{
		// Hides the player health root, label 0 and the lives label. Update keeps writing label
		// 0's text even while it is hidden.
		HP.SetActive(false);
		Challenge_Text[0].gameObject.SetActive(false);
		Challenge_Text[3].gameObject.SetActive(false);
	}


	public void openHpBar()
	{
		// Reverses closeHPbar on the same three objects.
		HP.SetActive(true);
		Challenge_Text[0].gameObject.SetActive(true);
		Challenge_Text[3].gameObject.SetActive(true);
	}


	//评星函数
	//倒计时时间 WarTime.Instance.WarTime_time1
	//Result_Star[0]	Label	评星任务一的全局Label
	//Result_Star[1]	Label	评星任务二的全局Label
	//Result_Star[2]	Label	评星任务三的全局Label

	//time_Max 时间长度  time_Over 任务剩余时间  time_Used 任务使用

	[HideInInspector]
	public float time_Max = 0;
	/// <summary>
	/// At grading, time_Over takes the countdown that remains, and time_Used becomes time_Max minus
	/// that. Nothing in this class assigns time_Max. For example, with a limit of 180 and 100 left,
	/// time_Used is 80.
	/// </summary>
	[HideInInspector]
	public float time_Over = 0;
	[HideInInspector]
	public float time_Used = 0;
	/// <summary>
	/// The per-mission limit for the third star, set just before each comparison.
	/// </summary>
	[HideInInspector]
	public float time_Used0 = 0;


	/// <summary>
	/// Read only when grading: false earns the second star. Nothing in this class sets it.
	/// </summary>
	[HideInInspector]
	public bool Player_Dead = false;


	/// <summary>
	/// Star one is granted on entry. Star two requires that the player never died. Star three
	/// follows a per-mission rule, usually a time limit, sometimes building health or a kill count.
	/// A mission not in the table gets no third star, and label 2 is left unchanged. The method
	/// then hides the battle HUD, saves a better winning score, and sets the star icons from the
	/// label colours. On a loss the labels turn red, but star is still counted.
	/// </summary>
	public void GetMissionStar(string result)
	{
		star_text = "开始评星了~~~~！\n";
		star = 0;//星星归0
		star += 1;//第一颗星星
		star_text = star_text + "首先你通关了！获得第一颗星-----";
		War_UI.Instance.Result_Star_Label[0].color = new Color(1, 1, 0.5f, 1);//星星1成色
		// The first label repeats the building or box objective when label 2 has text, and the
		// kill objective otherwise.
		if (Challenge_Text[2].text != string.Empty)
		{
			War_UI.Instance.Result_Star_Label[0].text = "  ■ " + Challenge_Text[2].text;
		}
		else
		{
			War_UI.Instance.Result_Star_Label[0].text = "  ■ " + Challenge_Text[1].text;
		}
		if (Player_Dead == false)
		{
			star += 1;//星星2
			War_UI.Instance.Result_Star_Label[1].color = new Color(1, 1, 0.5f, 1);//星星2成色
			War_UI.Instance.Result_Star_Label[1].text = "  ■ 玩家没有被击毁过(完成)";
		}
		else
		{
			War_UI.Instance.Result_Star_Label[1].color = new Color(1, 0, 0, 1);//星星2成色
			War_UI.Instance.Result_Star_Label[1].text = "  ■ 玩家没有被击毁过(失败)";
		}

		time_Over = WarTime.Instance.WarTime_time1;
		time_Used = time_Max - time_Over;
		if (Challenge_Mission == 1)
		{
			//诺曼底 比赛
			if (Challenge_MinMission == 1)//时间评级
			{
				time_Used0 = 60;
				// Passing takes 60 s or less. For example, 80 s used against a limit of 60 fails,
				// and 60 exactly passes.
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			else if (Challenge_MinMission == 2)
			{
				time_Used0 = 90;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			else if (Challenge_MinMission == 3)
			{
				time_Used0 = 120;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			else if (Challenge_MinMission == 4)
			{
				time_Used0 = 150;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}

			}
			else if (Challenge_MinMission == 5)
			{
				time_Used0 = 90;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}

		}
		//布拉德利

		else if (Challenge_Mission == 2)
		{
			//沙漠
			if (Challenge_MinMission == 6)
			{
				time_Used0 = 90;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//雪地任务
			else if (Challenge_MinMission == 7)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			else if (Challenge_MinMission == 8)
			{


				// Grades friendly building slot 0 at half health or better. For example, 600 of
				// 1000 is 0.6 and passes, while 499 of 1000 fails. That building must have been
				// registered.
				if ((float)(BuildA_Transform[0].BuildLife) / (float)BuildA_Transform[0].BuildLife_0 >= 0.5f)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 指挥部血量50%以上(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 指挥部血量50%以上(失败)";
				}
			}
			else if (Challenge_MinMission == 9)
			{
				time_Used0 = 40;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			else if (Challenge_MinMission == 10)
			{
				time_Used0 = 40;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}

		}

		//谢尔曼
		else if (Challenge_Mission == 3)
		{
			//沙漠
			if (Challenge_MinMission == 11)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//雪地任务
			else if (Challenge_MinMission == 12)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			else if (Challenge_MinMission == 13)
			{


				// Counts every kill, including those after the goal was met. For example, 30 kills
				// passes and 29 fails.
				if (Challenge_Kill_now >= 30)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 歼敌超过30(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 歼敌超过30(失败)";
				}
			}
			else if (Challenge_MinMission == 14)
			{
				time_Used0 = 30;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			else if (Challenge_MinMission == 15)
			{
				time_Used0 = 40;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}


		}
		//黑豹
		else if (Challenge_Mission == 4)
		{
			//战地医院
			if (Challenge_MinMission == 16)
			{
				// The hospital rule uses the same half-health test on friendly building slot 0.
				if ((float)(BuildA_Transform[0].BuildLife) / (float)BuildA_Transform[0].BuildLife_0 >= 0.5f)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 战地医院血量50%以上(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 战地医院血量50%以上(失败)";
				}
			}
			//卡特城
			else if (Challenge_MinMission == 17)
			{
				// For this mission, 25 or more kills earns the third star.
				if (Challenge_Kill_now >= 25)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 歼敌超过25(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 歼敌超过25(失败)";
				}
			}
			//侍平峪
			else if (Challenge_MinMission == 18)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//凡赛铺小镇
			else if (Challenge_MinMission == 19)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//虎峪
			else if (Challenge_MinMission == 20)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}

		}
		//虎式坦克
		else if (Challenge_Mission == 5)
		{
			//战地医院
			if (Challenge_MinMission == 16)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//卡特城
			else if (Challenge_MinMission == 17)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//侍平峪
			else if (Challenge_MinMission == 18)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//凡赛铺小镇
			else if (Challenge_MinMission == 19)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//虎峪
			else if (Challenge_MinMission == 20)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}

		}
		//猎豹
		else if (Challenge_Mission == 6)
		{
			//战地医院
			if (Challenge_MinMission == 16)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//卡特城
			else if (Challenge_MinMission == 17)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//侍平峪
			else if (Challenge_MinMission == 18)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//凡赛铺小镇
			else if (Challenge_MinMission == 19)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//虎峪
			else if (Challenge_MinMission == 20)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}

		}
		//T34
		else if (Challenge_Mission == 7)
		{
			//战地医院
			if (Challenge_MinMission == 16)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//卡特城
			else if (Challenge_MinMission == 17)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//侍平峪
			else if (Challenge_MinMission == 18)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//凡赛铺小镇
			else if (Challenge_MinMission == 19)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//虎峪
			else if (Challenge_MinMission == 20)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}

		}


		//约瑟夫斯大林
		else if (Challenge_Mission == 8)
		{
			//战地医院
			if (Challenge_MinMission == 16)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//卡特城
			else if (Challenge_MinMission == 17)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//侍平峪
			else if (Challenge_MinMission == 18)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//凡赛铺小镇
			else if (Challenge_MinMission == 19)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}
			//虎峪
			else if (Challenge_MinMission == 20)
			{
				time_Used0 = 60;
				if (time_Used <= time_Used0)
				{
					star += 1;
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 1, 0.5f, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(完成)";
				}
				else
				{
					War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
					War_UI.Instance.Result_Star_Label[2].text = "  ■ 耗时" + time_Used0 + "秒以内(失败)";
				}
			}

		}


		
		// Hides the HUD by scaling it to zero or shrinking the fonts to 0, disables the player's
		// Tank component, and deactivates WarTime. The mini map is touched only when it exists.
		Challenge2_HP.transform.localScale = new Vector3(0, 0, 0);
		Challenge2_HP0.transform.localScale = new Vector3(0, 0, 0);
		Challenge_Text[1].fontSize = 0;
		Challenge_Text[2].fontSize = 0;
		Touch0.Instance.transform.localScale = new Vector3(0, 0, 0);
		Main.Instance.Main_Player_Tank0.GetComponent<Tank>().enabled = false;
		if (Mini_Map.Instance) Mini_Map.Instance.transform.localScale = new Vector3(0, 0, 0);
		WarTime.Instance.gameObject.SetActive(false);
		Item.Instance.transform.localScale = new Vector3(0, 0, 0);
		Challenge_Text[5].transform.localScale = new Vector3(0, 0, 0);
		Challenge_Text[6].transform.localScale = new Vector3(0, 0, 0);

		// Finishes the grading text with the total star count.
		star_text = star_text + "总共获得了" + star + "颗星星啊！";


		if (Challenge_MinMission > 10000)
		{
			// Special modes above 10000 become 10, so they save into slot 9 alongside mission 10.
			Challenge_MinMission = 10;
		}//特殊任务不读档
		// The save slot is the mission number minus one; the tutorial (mission 0) has none.
		if (result == "win" && Challenge_MinMission > 0 && star > Main.Instance.Main_Gamedata.gameData.Mission_Result_Star[Challenge_MinMission - 1])
		{
			// Only a better score is written and saved. For example, stored 2 and new 3 saves,
			// while stored 3 and new 3 doesn't.
			Main.Instance.Main_Gamedata.gameData.Mission_Result_Star[Challenge_MinMission - 1] = star;
			Main.Instance.Main_Gamedata.Save();
		}

		if (result != "win")
		{
			// On a loss, all three labels turn red with a no-rating message, after the earlier
			// rules have already run.
			War_UI.Instance.Result_Star_Label[0].color = new Color(1, 0, 0, 1);
			War_UI.Instance.Result_Star_Label[1].color = new Color(1, 0, 0, 1);
			War_UI.Instance.Result_Star_Label[2].color = new Color(1, 0, 0, 1);
			War_UI.Instance.Result_Star_Label[0].text = "  ■ 任务失败，无法评星";
			War_UI.Instance.Result_Star_Label[1].text = "  ■ 任务失败，无法评星";
			War_UI.Instance.Result_Star_Label[2].text = "  ■ 任务失败，无法评星";
		}
		//评星ui切换
		for (int i = 0; i < 3; i++)
		{
			// An icon is lit when its label's green channel is above 0.5. Pass yellow (1,1,0.5)
			// lights it; fail red (1,0,0) does not.
			if (War_UI.Instance.Result_Star_Label[i].color.g > 0.5f)
			{
				War_UI.Instance.Result_Label_Star[i].spriteName = "星";
			}
			else
			{
				War_UI.Instance.Result_Label_Star[i].spriteName = "未点亮";
			}
		}
	}

	
	public void GetPartMissionStar(string result)
	{
		// A fixed three stars with no per-mission checks, followed by the same HUD hiding and save
		// rule as GetMissionStar.
		star = 3;

		War_UI.Instance.Result_Star_Label[0].text = "顺利过关";
		War_UI.Instance.Result_Star_Label[1].text = "顺利过关";
		War_UI.Instance.Result_Star_Label[2].text = "顺利过关";
		Challenge2_HP.transform.localScale = new Vector3(0, 0, 0);
		Challenge2_HP0.transform.localScale = new Vector3(0, 0, 0);
		Challenge_Text[1].fontSize = 0;
		Challenge_Text[2].fontSize = 0;
		Touch0.Instance.transform.localScale = new Vector3(0, 0, 0);
		Main.Instance.Main_Player_Tank0.GetComponent<Tank>().enabled = false;
		Mini_Map.Instance.transform.localScale = new Vector3(0, 0, 0);
		WarTime.Instance.gameObject.SetActive(false);
		Item.Instance.transform.localScale = new Vector3(0, 0, 0);
		Challenge_Text[5].transform.localScale = new Vector3(0, 0, 0);
		Challenge_Text[6].transform.localScale = new Vector3(0, 0, 0);

		star_text = star_text + "总共获得了" + star + "颗星星啊！";


		if (Challenge_MinMission > 10000)
		{
			Challenge_MinMission = 10;
		}//特殊任务不读档
		// The same rule as GetMissionStar: only a winning result above the stored count is saved,
		// and sub-mission 0 is never saved.
		if (result == "win" && Challenge_MinMission > 0 && star > Main.Instance.Main_Gamedata.gameData.Mission_Result_Star[Challenge_MinMission - 1])
		{
			Main.Instance.Main_Gamedata.gameData.Mission_Result_Star[Challenge_MinMission - 1] = star;
			Main.Instance.Main_Gamedata.Save();
		}
	}
}
