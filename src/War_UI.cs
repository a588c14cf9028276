/*
 * Drives the in-battle overlay: two skill buttons with fill-based cooldowns, mission-specific info
 * panels and the end-of-battle result screen. Start wires the listeners, turns the cooldown times
 * into fill rates and chooses panels from Challenge.Instance.Challenge_MinMission. Result_Set is
 * the entry point when a battle ends: it stops the fight, books rewards into the save data,
 * reports them, fills the result widgets and sets Result_ZT to 1. Update then walks Result_ZT
 * through its stages, sliding each widget in turn, and each frame refills the skill buttons and
 * rescales the whole overlay from the main camera's field of view.
 */
using UnityEngine;
using System.Collections.Generic;

public class War_UI : MonoBehaviour
{
    #region 成员变量
    /// <summary>
    /// Set in Awake to the latest instance; Result_Set also reads its own drop counters through it.
    /// </summary>
    public static War_UI Instance;

    public GameObject skill;

    /// <summary>
    /// Set in the inspector as a cooldown in seconds; Start replaces it with its reciprocal, the
    /// fill added per second, so 4 seconds becomes 0.25. A zero gives an infinite rate, since this
    /// is float division.
    /// </summary>
    public float Magic1_CD_time;
    public GameObject Magic_Button1;
    public UISprite Magic_Button1_BJ_BMP;
    /// <summary>
    /// Its fillAmount is the cooldown: the click handler acts only at 1 and resets it to 0, and
    /// Update refills it.
    /// </summary>
    public UISprite Magic_Button1_BMP1;
    public UISprite Magic_Button1_BMP0;

    /// <summary>
    /// Same seconds-to-rate conversion as Magic1_CD_time, for the second skill button.
    /// </summary>
    public float Magic2_CD_time;
    public GameObject Magic_Button2;
    public UISprite Magic_Button2_BJ_BMP;
    public UISprite Magic_Button2_BMP1;
    public UISprite Magic_Button2_BMP0;

    public UISprite Result_BJ;
    public UISprite Result_BJ0;
    public UISprite Result_result;
    public UISprite[] Result_Star = new UISprite[3];
    public UILabel[] Result_Star_Label = new UILabel[3];
    public UISprite[] Result_Label_Star = new UISprite[3];
    public UILabel Result_Gold_Title;
    public UISprite[] Result_Gold = new UISprite[3];
    public UILabel[] Result_Gold_Num = new UILabel[3];
    public Transform[] Result_Movie = new Transform[11];
	public GameObject Result_Button;
    /// <summary>
    /// Stage of the result reveal run by Update: 0 idle, 1 to 9 one widget each, 10 the result
    /// button, 11 finished.
    /// </summary>
    public int Result_ZT;
	/// <summary>
	/// Reward for the mission itself, apart from the Drop_ pickups; Result_Set fills medal and
	/// money from the mission table and shows all three beside the pickups.
	/// </summary>
	public int PVP_Money;
    public int PVP_Medal;
    public int PVP_Gold;
    public UISprite Result_Black_BJ;

    public GameObject BackBackButton;

    public GameObject battleInfo_Rob;

    public UILabel robTimeLabel;
    public UILabel robRemainEnemyNum;
    public GameObject robTimeLabel_P;
    public GameObject robRemainEnemyNum_P;

    /// <summary>
    /// Indexed directly in Start (entries 1 and 4), so it needs at least five entries.
    /// </summary>
    public List<GameObject> resSp = new List<GameObject>();
    /// <summary>
    /// Needs three labels, one per star condition.
    /// </summary>
    public List<UILabel> star_reward = new List<UILabel>();

    private Transform this_transform;

    /// <summary>
    /// Pickup totals for the current battle; Result_Set may add them to the save, reports them and
    /// shows them beside the mission reward.
    /// </summary>
    public int Drop_Life;
    public int Drop_Coin;
    public int Drop_Medal;
    public int Drop_Money;
    public int Drop_Gold;

    #endregion

    #region  构造
    public War_UI()
    {

    }

    #endregion
    #region  方法
    void Awake()
    {
        // Set in Awake so Instance exists before any Start in the scene reads it.
        Instance = this;
    }

    void Start()
    {
        // The black backdrop starts transparent; Update raises its alpha by 1 per second once
        // Result_ZT is at least 1.
        Result_Black_BJ.color = new Color(1, 1, 1, 0);

        // result_z0 is the depth at which a sliding widget triggers the next one, result_speed the
        // slide speed in units per second; both overwrite inspector values.
        result_z0 = -220;
        result_speed = 180;
        Result_ZT = 0;
        // Hidden by zero scale until Result_Set restores it to 1.
        Result_BJ.transform.localScale = new Vector3(0, 0, 0);
        this_transform = transform;

        // Runs once; running it again would turn the rate back into seconds.
        Magic1_CD_time = 1 / Magic1_CD_time;
        Magic2_CD_time = 1 / Magic2_CD_time;

        UIEventListener.Get(Magic_Button1).onClick = Magic_Button1_Call;
        UIEventListener.Get(Magic_Button2).onClick = Magic_Button2_Call;
        
        UIEventListener.Get(BackBackButton).onClick = BackBackButton_Call;
        // Mission 0 parks the whole overlay far off screen at x 10000.
        if (Challenge.Instance.Challenge_MinMission == 0)
        {
            this_transform.localPosition = new Vector3(10000, 0, 0);
        }

        // Missions 10002 and 10003 show the info panel with a different resource icon and either
        // the timer or the remaining-enemy label.
        switch (Challenge.Instance.Challenge_MinMission)
        {
            case 10002:
                battleInfo_Rob.gameObject.SetActive(true);
                resSp[4].gameObject.SetActive(true);
                robTimeLabel_P.gameObject.SetActive(true);
                robRemainEnemyNum_P.gameObject.SetActive(false);
                break;
            case 10003:
                battleInfo_Rob.gameObject.SetActive(true);
                resSp[1].gameObject.SetActive(true);
                robTimeLabel_P.gameObject.SetActive(false);
                robRemainEnemyNum_P.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Fills the three star labels: ordinary missions (id below 10000) use the conditions held by
    /// Screen_QH, higher ids get the same fixed text in all three.
    /// </summary>
    public void showStarConditionReward()
    {
        if (Challenge.Instance.Challenge_MinMission < 10000)//不是活动副本
        {
            star_reward[0].text = Screen_QH.Instance.starOneCondition;
            star_reward[1].text = Screen_QH.Instance.starTwoCondition;
            star_reward[2].text = Screen_QH.Instance.starThreeCondition;
        }
        else
        {
            star_reward[0].text = "无评星条件";
            star_reward[1].text = "无评星条件";
            star_reward[2].text = "无评星条件";
        }
    }

    /// <summary>
    /// Ends the battle, with result serving as both the outcome and the sprite name; only "win"
    /// counts as a win, and any other string takes the losing branch. Each call charges 5
    /// Mission_Life and saves, so it is meant to run once per battle.
    /// </summary>
    public void Result_Set(string result)
    {
        // Stops combat before any rewards: HP bars are closed, enemy AI is cancelled and every
        // remaining tank in both lists is made unhurtable; null entries are skipped.
        SpereToXY.Instance.Result();
        Challenge.Instance.closeHPbar();
        Main.Instance.cancelEnemeyAI();

        if (battleInfo_Rob.activeInHierarchy)
        {
            battleInfo_Rob.SetActive(false);
        }

        // The tutorial has already destroyed both (Learn.Start).
        if (ExitGame.Instance != null)
        {
            //碰到的时候，会  对话框打开，然后这里弹框框  报错the behaviour you destroy is ExitGame
            Destroy(ExitGame.Instance.gameObject);
        }

        if (PauseGame.Instance != null) Destroy(PauseGame.Instance.gameObject);
        //销毁 图标 “退出按钮”，玩家胜利时，无论点击什么只能进入结算

        foreach (Tank t1 in Main.Instance.m_EnemyList_Red)
        {
            if (t1 != null)
            {
                t1.GetComponent<Tank>().Result_Cannot_Hurt = true;
            }
        }

        foreach (Tank t1 in Main.Instance.m_EnemyList_Blue)
        {
            if (t1 != null)
            {
                t1.GetComponent<Tank>().Result_Cannot_Hurt = true;
            }
        }

        // A story mission's pickups (energy too) go into the save with its reward, won or lost, as
        // Send_FightEnd reports them to the server with it.
        if (MessageManager.Instance.PVP_kind == "Normal")
        {
            Main.Instance.Main_Gamedata.gameData.User_Medal += Drop_Medal;
            Main.Instance.Main_Gamedata.gameData.User_Money += Drop_Money;
            Main.Instance.Main_Gamedata.gameData.User_Gold += Drop_Gold;
            Main.Instance.Main_Gamedata.gameData.Mission_Life += Drop_Life;
        }
        // The outcome string itself picks the sprite shown.
        Result_result.spriteName = result;
        if (result == "win")
        {

            // Challenge.Instance.star is set here, using different star rules for ordinary and
            // activity missions.
            if (Challenge.Instance.Challenge_MinMission < 10000)//不是活动副本
            {
                Challenge.Instance.GetMissionStar("win");
            }
            else
            {
                Challenge.Instance.GetPartMissionStar("win");
            }

            // All three stars start unlit and are lit up to the star count, so 2 stars lights the
            // first two.
            Result_Star[0].spriteName = "未点亮";
            Result_Star[1].spriteName = "未点亮";
            Result_Star[2].spriteName = "未点亮";


            //显示评星
            if (Challenge.Instance.star >= 1)
            {
                Result_Star[0].spriteName = "星";
            }
            if (Challenge.Instance.star >= 2)
            {
                Result_Star[1].spriteName = "星";
            }
            if (Challenge.Instance.star >= 3)
            {
                Result_Star[2].spriteName = "星";
            }

            // Result_0 true skips the fade in Update; result_z of -250 makes each widget start 30
            // units behind result_z0 and slide forward.
            Result_0 = true;
            result_z = -250;
            result_zd = 0;

            // Row index is the mission id minus one, so mission 12 reads row 11.
            PVP_Medal = GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Reward;
            PVP_Money = GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Money;
            Debug.Log("PVP_Money" + PVP_Money);

            Main.Instance.Main_Gamedata.gameData.User_Medal += PVP_Medal;
            Main.Instance.Main_Gamedata.gameData.User_Money += PVP_Money;
            // Every result, win or loss, costs 5 Mission_Life before saving.
            Main.Instance.Main_Gamedata.gameData.Mission_Life -= 5;

            Main.Instance.Main_Gamedata.Save();

            Debug.Log(MessageManager.Instance.PVP_kind + "[[[[[[[[[[[[[[");
            if (MessageManager.Instance.PVP_kind == "Normal") {//正常关卡
                // The life sent is Drop_Life minus 6, so 8 pickups report 2; medal and money
                // combine pickups and mission reward.
                MessageManager.Instance.Send_FightEnd((byte)Challenge.Instance.star, Drop_Life - 1 - 5, Drop_Coin,
                    Drop_Medal + PVP_Medal, Drop_Money + PVP_Money, Drop_Gold);
            }
            else if (MessageManager.Instance.PVP_kind == "Survive"){//是抢夺石油关卡
                
            }
            else if (MessageManager.Instance.PVP_kind == "ColTime") {//是否进入收集资源活动关卡
                // Collect-resource activities report one pickup total, Drop_Gold with kind 0 for
                // "黄金" or Drop_Life with kind 1 for "石油", then end the activity battle.
                if (MessageManager.Instance.Acticity_Kind == "黄金") {
                    MessageManager.Instance.ADD_ColTime_Gold(0, 0, Instance.Drop_Gold);
                    MessageManager.Instance.ColTime_WarEnd();
                }
                else if (MessageManager.Instance.Acticity_Kind == "石油") {
                    MessageManager.Instance.ADD_ColTime_Gold(1, 0, Instance.Drop_Life);
                    MessageManager.Instance.ColTime_WarEnd();
                }
            }

            // Reports completion with PVP_kind as the mission name.
            TDGAMission.OnCompleted(MessageManager.Instance.PVP_kind);

        }
        else
        {
            // Losses use GetMissionStar for every mission kind, activity missions included.
            Challenge.Instance.GetMissionStar("lost");
            // Result_0 false lets Update fade the widgets in. result_z 0 places each widget at its
            // end depth, so every stage threshold is already met and the whole chain of stages
            // runs through within one Update call.
            Result_0 = false;
            result_z = 0;
            result_zd = 0;
            Result_Star[0].spriteName = "未点亮";
            Result_Star[1].spriteName = "未点亮";
            Result_Star[2].spriteName = "未点亮";
            // Update raises result_color every frame while Result_0 is false, including during the
            // battle, so it is reset here so the fade starts from transparent.
            result_color = 0;
            Result_BJ.color = new Color(1, 1, 1, result_color);

            Result_result.color = new Color(1, 1, 1, result_color);
            Result_Gold_Title.color = new Color(1, 1, 1, result_color);
            for (int i = 0; i < 3; i++)
            {
                Result_Star[i].color = new Color(1, 1, 1, result_color);
                Result_Gold[i].color = new Color(1, 1, 1, result_color);
                Result_Gold_Num[i].color = new Color(1, 1, 1, result_color);
            }
            // Losses pay a third of the mission money with integer division, so 100 pays 33; at
            // mission 0 PVP_Money keeps its earlier value. PVP_Medal is not assigned on this
            // branch.
            if (Challenge.Instance.Challenge_MinMission > 0) PVP_Money = GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Money / 3;
            Main.Instance.Main_Gamedata.gameData.User_Money += PVP_Money;
            Main.Instance.Main_Gamedata.gameData.Mission_Life -= 5;

            Main.Instance.Main_Gamedata.Save();

            Debug.Log(MessageManager.Instance.PVP_kind + "[[[[[[[[[[[[[[");
            if (MessageManager.Instance.PVP_kind == "Normal")
            {
                // Star byte 0 is sent for a loss; the other values are built as in the winning
                // branch.
                MessageManager.Instance.Send_FightEnd(0, Drop_Life - 1 - 5, Drop_Coin,
                    Drop_Medal + PVP_Medal, Drop_Money + PVP_Money, Drop_Gold);
            }
            else if (MessageManager.Instance.PVP_kind == "Survive") {//是抢夺石油关卡
            }
            else if (MessageManager.Instance.PVP_kind == "ColTime") {//是否进入收集资源活动关卡
                if (MessageManager.Instance.Acticity_Kind == "黄金") {
                    MessageManager.Instance.ADD_ColTime_Gold(0, 0, Instance.Drop_Gold);
                    MessageManager.Instance.ColTime_WarEnd();
                }
                else if (MessageManager.Instance.Acticity_Kind == "石油") {
                    MessageManager.Instance.ADD_ColTime_Gold(1, 0, Instance.Drop_Life);
                    MessageManager.Instance.ColTime_WarEnd();
                }
            }
            // Every loss is reported as a failure with reason "quit".
            TDGAMission.OnFailed(MessageManager.Instance.PVP_kind, "quit");

        }
        // Stage 1 starts the reveal in Update; the widgets below are hidden here and enabled one
        // per stage.
        Result_ZT = 1;
        Result_BJ.transform.localScale = new Vector3(1, 1, 1);
        Result_BJ.enabled = true;
        Result_BJ.transform.localPosition = new Vector3(Result_BJ.transform.localPosition.x, 0, result_z);
         
        Result_result.enabled = false;
        Result_Gold_Title.enabled = false;

        for (int i = 0; i < 3; i++)
        {
            Result_Star[i].enabled = false;
            Result_Gold[i].enabled = false;
            Result_Gold_Num[i].enabled = false;
        }
		Result_Button.transform.gameObject.SetActive(false);
		// Each row reads reward + pickup, e.g. "[FF9911]  50[-]+[FF9911]   3[-](拾取奖励)" for 50 and
		// 3.
		Result_Gold_Num[0].text = string.Empty + ChangeTo4(PVP_Medal) +"+"+ ChangeTo4(Drop_Medal) + "(拾取奖励)";
		Result_Gold_Num[1].text = string.Empty + ChangeTo4(PVP_Money) + "+" + ChangeTo4(Drop_Money) + "(拾取奖励)";
		Result_Gold_Num[2].text = string.Empty + ChangeTo4(PVP_Gold) + "+" + ChangeTo4(Drop_Gold) + "(拾取奖励)";

        // The back button shows straight away, before the reveal reaches stage 11.
        BackBackButton.gameObject.SetActive(true);
        BackBackButton.transform.localScale = new Vector3(1, 1, 1);
        Debug.Log(Challenge.Instance.Challenge_MinMission + "~~~");
        // Missions 10002 and 10003 report their pickups here as well, whatever PVP_kind is.
        if (Challenge.Instance.Challenge_MinMission == 10002)//协战
        {
            MessageManager.Instance.ADD_ColTime_Gold(0, 0, Instance.Drop_Gold);
            MessageManager.Instance.ColTime_WarEnd();
        }
        else if (Challenge.Instance.Challenge_MinMission == 10003)//抢油
        {
            MessageManager.Instance.ADD_ColTime_Gold(1, 0, Instance.Drop_Life);
            MessageManager.Instance.ColTime_WarEnd();
        }

    }

	/// <summary>
	/// Pads a number with leading spaces to four characters so the rows line up, then wraps it in
	/// NGUI colour markup: 7 becomes "   7", 250 becomes " 250", and 1000 or more is left as is.
	/// Negative numbers take the three-space branch.
	/// </summary>
	string ChangeTo4(int no)
	{
		string NoData;//一局赢掉，显示的金币，总金币，一局赢掉的钻石，总钻石
		if (no >= 1000)
		{
			NoData = string.Empty + no;
		}
		else if (no >= 100)
		{
			NoData = " " + no;
		}
		else if (no >= 10)
		{
			NoData = "  " + no;
		}
		else
		{
			NoData = "   " + no;
		}
		NoData = "[FF9911]" + NoData + "[-]";
		return NoData;
	}

    /// <summary>
    /// Acts only when the cooldown fill is full, then empties it, calls AI_PaoTaADD for the player
    /// tank at its tank_PK position and plays that tank's second sound.
    /// </summary>
    void Magic_Button1_Call(GameObject backButton)
    {
        if (Magic_Button1_BMP1.fillAmount >= 1)
        {
            Magic_Button1_BMP1.fillAmount = 0;
            AI.Instance.AI_PaoTaADD(Main.Instance.Main_Player_Tank0.GetComponent<Tank>(), Main.Instance.Main_Player_Tank0.GetComponent<Tank>().tank_PK.transform.position);
            Main.Instance.Main_Player_Tank0.Tank_Sound[1].Play();
        }
    }
    /// <summary>
    /// Same gate as Magic_Button1_Call; here the effect is TX_Manage.Mine_Set at the player tank.
    /// </summary>
    void Magic_Button2_Call(GameObject backButton)
    {
        if (Magic_Button2_BMP1.fillAmount >= 1)
        {
            Magic_Button2_BMP1.fillAmount = 0;
            TX_Manage.Instance.Mine_Set(Main.Instance.Main_Player_Tank0);//2技能：原地拉屎
            Main.Instance.Main_Player_Tank0.Tank_Sound[1].Play();
        }
    }

    //返回主菜单
    void BackBackButton_Call(GameObject backButton)
    {
        Main.Instance.Main_BackToMenu();
    }

    /// <summary>
    /// Threshold depth and slide speed, both overwritten in Start.
    /// </summary>
    public float result_speed;
    public float result_z0;
    /// <summary>
    /// result_zd is the value passed to Camera_0.Camera_ZD at each stage; result_z is the depth
    /// each next widget starts from.
    /// </summary>
    float result_zd;
    float result_z;
    /// <summary>
    /// True after a win; false makes Update fade the result widgets in.
    /// </summary>
    public bool Result_0;
    float result_color;
    /// <summary>
    /// Handles three jobs each frame: the result fade and reveal, the overlay scale and the skill
    /// cooldown refill.
    /// </summary>
    void Update()
    {
        // Result_BJ0 mirrors Result_BJ's visibility and position.
        Result_BJ0.enabled = Result_BJ.enabled;
        Result_BJ0.transform.position = Result_BJ.transform.position;
        if (Result_0 == false)
        {
            // Alpha rises by 1 per second, so the widgets are fully opaque after one second.
            result_color += Time.deltaTime;
            Result_BJ.color = new Color(1, 1, 1, result_color);

            Result_result.color = new Color(1, 1, 1, result_color);
            Result_Gold_Title.color = new Color(1, 1, 1, result_color);
            for (int i = 0; i < 3; i++)
            {
                Result_Star[i].color = new Color(1, 1, 1, result_color);
                Result_Gold[i].color = new Color(1, 1, 1, result_color);
                Result_Gold_Num[i].color = new Color(1, 1, 1, result_color);
            }
        }
        // Each stage block slides its widget toward z 0 at result_speed, capped at 0 by Mathf.Min.
        // When the widget passes result_z0 and the stage equals its own number, the camera is
        // called, the next widget is placed at result_z and the stage advances; the >= tests keep
        // earlier widgets moving. With the win values a widget covers the 30 units from -250 to
        // -220 in about 0.17 s at 180 per second, then about 1.2 s more to reach 0.
        if (Result_ZT >= 1)
        {
            Result_BJ.enabled = true;
            // The black backdrop fades in by 1 per second from stage 1 on.
            Result_Black_BJ.color = new Color(1, 1, 1, Result_Black_BJ.color.a + 1 * Time.deltaTime);
            Result_BJ.transform.localPosition = new Vector3(Result_BJ.transform.localPosition.x, Result_BJ.transform.localPosition.y, Mathf.Min(0, Result_BJ.transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_BJ.transform.localPosition.z >= result_z0 && Result_ZT == 1)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_result.transform.localPosition = new Vector3(Result_result.transform.localPosition.x, Result_result.transform.localPosition.y, result_z);
                Result_ZT = 2;
            }
        }
        if (Result_ZT >= 2)
        {
            Result_result.enabled = true;
            Result_result.transform.localPosition = new Vector3(Result_result.transform.localPosition.x, Result_result.transform.localPosition.y, Mathf.Min(0, Result_result.transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_result.transform.localPosition.z >= result_z0 && Result_ZT == 2)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_Star[0].transform.localPosition = new Vector3(Result_Star[0].transform.localPosition.x, Result_Star[0].transform.localPosition.y, result_z);
                Result_ZT = 3;
            }
        }
        if (Result_ZT >= 3)
        {
            Result_Star[0].enabled = true;
            Result_Star[0].transform.localPosition = new Vector3(Result_Star[0].transform.localPosition.x, Result_Star[0].transform.localPosition.y, Mathf.Min(0, Result_Star[0].transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_Star[0].transform.localPosition.z >= result_z0 && Result_ZT == 3)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_Star[1].transform.localPosition = new Vector3(Result_Star[1].transform.localPosition.x, Result_Star[1].transform.localPosition.y, result_z);
                Result_ZT = 4;
            }
        }
        if (Result_ZT >= 4)
        {
            Result_Star[1].enabled = true;
            Result_Star[1].transform.localPosition = new Vector3(Result_Star[1].transform.localPosition.x, Result_Star[1].transform.localPosition.y, Mathf.Min(0, Result_Star[1].transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_Star[1].transform.localPosition.z >= result_z0 && Result_ZT == 4)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_Star[2].transform.localPosition = new Vector3(Result_Star[2].transform.localPosition.x, Result_Star[2].transform.localPosition.y, result_z);
                Result_ZT = 5;
            }
        }
        if (Result_ZT >= 5)
        {
            Result_Star[2].enabled = true;
            Result_Star[2].transform.localPosition = new Vector3(Result_Star[2].transform.localPosition.x, Result_Star[2].transform.localPosition.y, Mathf.Min(0, Result_Star[2].transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_Star[2].transform.localPosition.z >= result_z0 && Result_ZT == 5)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_Gold_Title.transform.localPosition = new Vector3(Result_Gold_Title.transform.localPosition.x, Result_Gold_Title.transform.localPosition.y, result_z);
                Result_ZT = 6;
            }
        }
        if (Result_ZT >= 6)
        {
            Result_Gold_Title.enabled = true;
            Result_Gold_Title.transform.localPosition = new Vector3(Result_Gold_Title.transform.localPosition.x, Result_Gold_Title.transform.localPosition.y, Mathf.Min(0, Result_Gold_Title.transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_Gold_Title.transform.localPosition.z >= result_z0 && Result_ZT == 6)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_Gold[0].transform.localPosition = new Vector3(Result_Gold[0].transform.localPosition.x, Result_Gold[0].transform.localPosition.y, result_z);
                Result_ZT = 7;
            }
        }
        if (Result_ZT >= 7)
        {
            Result_Gold[0].enabled = true;
            Result_Gold_Num[0].enabled = true;
            Result_Gold[0].transform.localPosition = new Vector3(Result_Gold[0].transform.localPosition.x, Result_Gold[0].transform.localPosition.y, Mathf.Min(0, Result_Gold[0].transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_Gold[0].transform.localPosition.z >= result_z0 && Result_ZT == 7)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_Gold[1].transform.localPosition = new Vector3(Result_Gold[1].transform.localPosition.x, Result_Gold[1].transform.localPosition.y, result_z);
                Result_ZT = 8;
            }
        }
        if (Result_ZT >= 8)
        {
            Result_Gold[1].enabled = true;
            Result_Gold_Num[1].enabled = true;
            Result_Gold[1].transform.localPosition = new Vector3(Result_Gold[1].transform.localPosition.x, Result_Gold[1].transform.localPosition.y, Mathf.Min(0, Result_Gold[1].transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_Gold[1].transform.localPosition.z >= result_z0 && Result_ZT == 8)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_Gold[2].transform.localPosition = new Vector3(Result_Gold[2].transform.localPosition.x, Result_Gold[2].transform.localPosition.y, result_z);
                Result_ZT = 9;
            }
        }
        if (Result_ZT >= 9)
        {
            Result_Gold[2].enabled = true;
            Result_Gold_Num[2].enabled = true;
            Result_Gold[2].transform.localPosition = new Vector3(Result_Gold[2].transform.localPosition.x, Result_Gold[2].transform.localPosition.y, Mathf.Min(0, Result_Gold[2].transform.localPosition.z + result_speed * Time.deltaTime));
            if (Result_Gold[2].transform.localPosition.z >= result_z0 && Result_ZT == 9)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                // Stage 9 jumps straight to 11, so stage 10 is never reached from here.
                Result_ZT = 11;
            }
        }
        if (Result_ZT == 10)
        {
            Result_Button.gameObject.SetActive(true);
            Result_Button.transform.localPosition = new Vector3(Result_Button.transform.localPosition.x, Result_Button.transform.localPosition.y, Mathf.Min(0, Result_Button.transform.localPosition.z + result_speed * Time.deltaTime));
            // The result button triggers at 0, its end depth, not at result_z0.
            if (Result_Button.transform.localPosition.z >= 0)
            {
                Camera_0.Instance.Camera_ZD(result_zd);
                Result_ZT = 11;
            }
        }
        else if (Result_ZT >= 11)
        {
            BackBackButton.gameObject.SetActive(true);
            BackBackButton.transform.localScale = new Vector3(1, 1, 1);
        }
        // Overlay scale shrinks as the camera zooms in: field of view 60 gives 0.0015, 40 gives
        // 0.001, 80 gives 0.002; z stays 0.01.
        this_transform.localScale = new Vector3(0.0015f - 0.0005f * (60 - Main.Instance.Main_Camera1.fieldOfView) / 20, 0.0015f - 0.0005f * (60 - Main.Instance.Main_Camera1.fieldOfView) / 20, 0.01f);
        //magicbullet
        if (Magic_Button1_BMP1.fillAmount < 1)
        {
            // Adds the per-second rate from Start, so the button refills over the configured
            // seconds.
            Magic_Button1_BMP1.fillAmount += Magic1_CD_time * Time.deltaTime;
        }
        //magicbullet
        if (Magic_Button2_BMP1.fillAmount < 1)
        {
            Magic_Button2_BMP1.fillAmount += Magic2_CD_time * Time.deltaTime;
        }
    }

    #endregion

}
