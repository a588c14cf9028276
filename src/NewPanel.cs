/*
 * Runs the main menu as a singleton MonoBehaviour. Start pulls the saved profile from the object
 * tagged GameDataManager, copies money, medals, gold, reborn coins and stamina into NGUI labels,
 * rolls four helper tanks, wires every button through UIEventListener and shows the selected tank.
 * Update is a per-frame state machine keyed on NewPanel_ZT. It animates the title, the three main
 * panels (11, 12, 13), the two-page mission list (14–16, 25, 26), the mission card (17, 18) and
 * the 1011–1016 swaps between panels, and it also ticks the stamina timer, the toasts and the
 * upgrade progress. Clicks land in a few dispatchers that compare the sender with stored
 * GameObjects, and most of them check BuyBuyBuy_0 first so an open purchase dialog blocks the
 * rest. Purchases go out through MessageManager, and Shop_Buy_Win, Tank_UnLock_Buy and
 * TankBar_UnLock_Buy apply the results to gameData and save.
 */
using System.Linq;
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The public scene references below are dereferenced without null checks, so each one the methods
/// touch must be assigned on the component before Start runs. The arrays are walked with fixed
/// counts (4, 5, 6, 8, 9 or 10), and their serialized sizes have to cover those counts.
/// </summary>
public class NewPanel : MonoBehaviour
{
    /// <summary>
    /// Screen state read every frame by Update. 1 is the blinking title and 2 the opening swing.
    /// 11, 12 and 13 are the three main panels. 14 is the mission list, 15 and 16 are page turns
    /// left and right, and 25 and 26 slide a page away. 17 and 18 open and close the mission card.
    /// 1011–1016 animate the swap from one main panel to another and then settle on the target
    /// panel's state.
    /// </summary>
    public int NewPanel_ZT = 1;
    /// <summary>
    /// Set in Awake and never cleared, so the most recently awakened NewPanel wins. Other scripts,
    /// and this class's own name-confirm path, reach the panel through it.
    /// </summary>
    public static NewPanel Instance;
    public AudioSource[] NewPanel_Sound = new AudioSource[10];

    /// <summary>
    /// Tutorial step. It is reset to 0 in Start, set to 1 or 4 when a finished mission returns
    /// here, and moved 2→3, 7→8, 11→12 and 12→13 by specific clicks. The other steps are only
    /// compared here, never set.
    /// </summary>
    public int Learn_ZT = 0;

    /// <summary>
    /// Chapter shown on the mission list. The Left and Right handlers keep it between 1 and 8, and
    /// a value of 0 is replaced by 1 before the first page is filled.
    /// </summary>
    public int NewPanel_Mission;
    /// <summary>
    /// Highest unlocked level in global numbering, (chapter − 1) × 5 + card. It is copied once in
    /// Start, so MissionA_Set and MissionB_Set do not see unlocks saved afterwards until the scene
    /// starts again.
    /// </summary>
    public int NewPanel_MinMission_Max;
    /// <summary>
    /// Index of the displayed tank into every per-tank array in gameData and into GD_GD_A0. The
    /// arrow buttons move it between 1 and 13.
    /// </summary>
    public int NewPanel_Tank;

    public Transform SetPlayerName_Transform;
    public UILabel SetPlayerName_Label;
    public UILabel SetPlayerName_Error_Label;

    public GameObject SetPlayerName_Button;

    public GameObject SJPlayerName_Button;

    public Transform NewPlayer_Present;
    public bool NewPlayer_Present_Open = false;
    public GameObject NewPlayer_Present_Button;

    /// <summary>
    /// Play2 runs when one stat gains a star and Play1 when all three reach three stars and the
    /// tank levels up.
    /// </summary>
    public TankUP_TX1 TankUPTX;
    //花费界面
    public UISprite Tank_Bar_Lock_TS_Transform;
    /// <summary>
    /// Text of the fading hint. Panel12_Button1_Call fills it from OpenLockManage when an empty
    /// slot shows a lock icon.
    /// </summary>
    public UILabel Tank_Bar_Lock_TS_Label;
    /// <summary>
    /// One icon per item slot. Tank_Show activates these from the bar values of the tank record,
    /// and Panel12_Button1_Call uses which icon is active to choose between showing the lock hint
    /// and opening the buy dialog.
    /// </summary>
    public GameObject[] Tank_Bar_Lock_PNG = new GameObject[4];
    //购买界面
    public GameObject[] Tank_Bar_Buy_PNG = new GameObject[4];
    /// <summary>
    /// Dialog for buying one item slot. It is opened from an empty slot with a buy icon and closed
    /// by its back button or by TankBar_UnLock_Buy.
    /// </summary>
    public GameObject Tank_Bar_Buy_Transform;
    public UILabel Tank_Bar_Buy_TS_Label;
    public GameObject Tank_Bar_Buy_Button_QR;
    public GameObject Tank_Bar_Buy_Button_Back;


    /// <summary>
    /// Found by tag in Start. Every persistent value in this class is read from and written to its
    /// gameData, and each write is followed by Save.
    /// </summary>
    public GameDataManager NewPanel_GameData;
    //loading效果
    public ParticleSystem FM_PS1;

    public ParticleSystem FM_PS2;

    void Awake()
    {
        Instance = this;
    }


    /// <summary>
    /// Screen width, height and their ratio, measured once in Start to pick the preview offsets.
    /// </summary>
    float w;
    float h;
    float bl;
    /// <summary>
    /// Panels driven by the state machine: 0 and 2 are title pieces, 7 the mission card, 8 and 9
    /// the two mission-list pages, 11/14/17 the three main panels with swinging halves 12–13, 15–16
    /// and 18–19. A panel is hidden by parking it at local x 10000, and state 25/26 finds the
    /// active main panel by checking which of 11, 14, 17 sits at x 0.
    /// </summary>
    public Transform[] NewPanel_Transform = new Transform[20];

    /// <summary>
    /// Preview positions and a tilt chosen from the aspect ratio in Start.
    /// </summary>
    Vector3 mx_pos11;
    Vector3 mx_pos12;
    float mx_jd_y;

    /// <summary>
    /// Names of the four rolled helpers. Help_Tank_Button_Call reads the entry at Help_tank − 1
    /// into the save data.
    /// </summary>
    string[] ai1_name = new string[4];




    /// <summary>
    /// In-memory balances. Update writes them into the labels every frame, so changing a field
    /// updates the display on the next frame. They reach gameData only where a method copies them
    /// back, as in TankUP_Load_Save, the unlock purchases and the battle launchers.
    /// </summary>
    public int Money;
    public int Medal;
    public int Gold;

    public UILabel PiLao_label;

    public UILabel PiLao_Time_Label;

    /// <summary>
    /// Seconds left until the next stamina point. Update counts it down, persists it every 10
    /// seconds and restarts it at 900 when it runs out.
    /// </summary>
    public float PiLao_Time;

    public UILabel Reborn_Coin_label;

    public UILabel Medal_label;
    public UILabel Money_label;
    public UILabel Gold_label;

    /// <summary>
    /// Ten labels that read the hard-mode marker when Screen_QH.Mission_Hard is 1 and are blank
    /// when it is 0. Start and the two difficulty buttons refresh them.
    /// </summary>
    public UILabel[] Mission_Hard_Label = new UILabel[10];

    /// <summary>
    /// Starting rotation of the spinning preview parent, captured in Start. Tank_Show restores it
    /// so every newly shown model starts from the same angle.
    /// </summary>
    Vector3 Tank_Show0_jd;

    Transform this_transform;

    /// <summary>
    /// Moved to local (0, −65, 700) when the mission list opens and to (0, 10000, 700) in
    /// Mission_Back.
    /// </summary>
    public Transform KH_transform;

    /// <summary>
    /// Moved onto KH_Mission_transform's world position every frame.
    /// </summary>
    public Transform KH_BJ_transform;

    public Transform KH_Mission_transform;

    public UILabel KH_Mob_Name;

    /// <summary>
    /// Both colliders are disabled while a purchase prompt or the mission card is open and
    /// re-enabled when those close, except while the card state 17 is active.
    /// </summary>
    public BoxCollider KH_Collider1;

    public BoxCollider KH_Collider2;

    public UILabel Player_Name_Label;
    /// <summary>
    /// Log of bag-box presses. Each press writes the box number (1–9) into the first zero slot, so
    /// the first twenty presses fill slots 0–19 in order and later presses are ignored. Update
    /// compares the first ten entries with a fixed sequence.
    /// </summary>
    public int[] GM_Key1 = new int[20];

    /// <summary>
    /// Reloads the profile from storage and refreshes every currency, stamina and name label, plus
    /// the stamina timer. Unlike GetSign it reloads first and leaves the bag counts alone.
    /// </summary>
    public void LoadMessage()
    {
        NewPanel_GameData.Load();

        Money = NewPanel_GameData.gameData.User_Money;
        Money_label.text = "" + Money;

        Medal = NewPanel_GameData.gameData.User_Medal;
        Medal_label.text = "" + Medal;

        Gold = NewPanel_GameData.gameData.User_Gold;
        Gold_label.text = "" + Gold;

        Reborn_Coin_label.text = "" + NewPanel_GameData.gameData.ReBorn_Coin;

        PiLao_label.text = "" + NewPanel_GameData.gameData.Mission_Life;
        PiLao_Time = NewPanel_GameData.gameData.Mission_Life_time;

        Player_Name_Label.text = "" + NewPanel_GameData.gameData.PlayerName;
    }

    /// <summary>
    /// Order matters here. The saved data must be loaded before the labels and the shop are filled,
    /// Button_Start must follow the panels it wires, and Tank_Show0_jd must be captured before the
    /// first Tank_Show resets the preview to it.
    /// </summary>
    void Start()
    {
        // Cleared on every scene start so that the mission-return branch of Help_Tank_Set decides
        // the tutorial step afresh.
        Learn_ZT = 0;
        this_transform = transform;
        // The whole profile block runs only when an object with this tag exists.
        if (GameObject.FindGameObjectWithTag("GameDataManager") != null)
        {

            NewPanel_GameData = GameObject.FindGameObjectWithTag("GameDataManager").GetComponent<GameDataManager>();
            NewPanel_GameData.Load();
            NewPanel_GameData.Save();

            // Cached here and used for the lock checks on every mission page drawn later.
            NewPanel_MinMission_Max = NewPanel_GameData.gameData.Data_Challenge_MinMission_Max;


            Debug.Log("NewPanel_MinMission_Max:" + NewPanel_MinMission_Max);
            // Equipped-item icons start fully transparent. Update then fades each one toward
            // visible or hidden depending on tank_box and scales it from 3 at alpha 0 down to 1 at
            // alpha 1.
            Tank_Box_BMP[0].color = new Color(1f, 1f, 1f, 0);
            Tank_Box_BMP[1].color = new Color(1f, 1f, 1f, 0);
            Tank_Box_BMP[2].color = new Color(1f, 1f, 1f, 0);
            Tank_Box_BMP[3].color = new Color(1f, 1f, 1f, 0);
            // Fills the nine inventory count labels from the loaded data.
            Bag_Box_Num_Set();


            Money = NewPanel_GameData.gameData.User_Money;
            Money_label.text = "" + Money;

            Medal = NewPanel_GameData.gameData.User_Medal;
            Medal_label.text = "" + Medal;

            Gold = NewPanel_GameData.gameData.User_Gold;
            Gold_label.text = "" + Gold;

            Reborn_Coin_label.text = "" + NewPanel_GameData.gameData.ReBorn_Coin;

            PiLao_label.text = "" + NewPanel_GameData.gameData.Mission_Life;
            PiLao_Time = NewPanel_GameData.gameData.Mission_Life_time;

            Player_Name_Label.text = "" + NewPanel_GameData.gameData.PlayerName;


            Debug.Log("New" + NewPanel_GameData.gameData.NewPlayer_Present_Get);
            // A profile that has not yet claimed the starter present gets the present and name
            // dialogs placed at the origin. While the name dialog sits there, the title button is
            // ignored.
            if (NewPanel_GameData.gameData.NewPlayer_Present_Get == false)
            {
                NewPlayer_Present.transform.localPosition = new Vector3(0, 0, 0);
                Debug.Log("AAA3");
                SetPlayerName_Transform.transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                // Returning players get the sign-in panel at full scale instead.
                newui_sign.transform.localScale = new Vector3(1, 1, 1);
            }
            // Only values 0 and 1 change the labels, and any other difficulty leaves them as built
            // in the scene.
            if (Screen_QH.Instance.Mission_Hard == 0)
            {
                for (int i1 = 0; i1 < 10; i1++)
                {
                    Mission_Hard_Label[i1].text = "";
                }
            }
            else if (Screen_QH.Instance.Mission_Hard == 1)
            {
                for (int i1 = 0; i1 < 10; i1++)
                {
                    Mission_Hard_Label[i1].text = "困难";
                }
            }

        }
        // The ratio picks a depth offset and tilt. For example, 1920×1080 gives 1.777, which falls
        // in the ≤1.799 band: z_add 0.4 and mx_jd_y −12. 1024×768 gives 1.333: z_add −0.6.
        // 2340×1080 gives 2.17, which reaches the last band: z_add 0.3.
        w = (float)Screen.width;
        h = (float)Screen.height;
        bl = w / h;
        Debug.Log("bl:" + bl);
        float z_add = 0;
        if (bl <= 1.499f)
        {
            z_add = -0.6f;
            mx_jd_y = -5f;
        }
        else if (bl <= 1.599f)
        {
            z_add = 0f;
            mx_jd_y = -10f;
        }
        else if (bl <= 1.699f)
        {
            z_add = 0.2f;
            mx_jd_y = -10f;
        }
        else if (bl <= 1.799f)
        {
            z_add = 0.4f;
            mx_jd_y = -12f;
        }
        else if (bl <= 1.899f)
        {
            z_add = 0.7f;
            mx_jd_y = -10f;
        }
        else
        {
            z_add = 0.3f;
            mx_jd_y = -5f;
        }
        // With z_add 0.4 the two positions below end at z −2.4 and −2.8.
        Debug.Log("z_add:" + z_add);
        //left
        mx_pos11 = new Vector3(0.2f, 0, -2f - z_add);
        //mid
        mx_pos12 = new Vector3(-0.06f, 0.03f, -2.4f - z_add);
        // Same sprites as the first category button sets in Panel13_Button1_Call, so the shop
        // opens on the item category.
        Shop_kind = 1;
        Shop_Box_BMP[0].spriteName = "1";
        Shop_Box_BMP[1].spriteName = "2";
        Shop_Box_BMP[2].spriteName = "3";
        Shop_Box_BMP[3].spriteName = "5";
        Shop_Box_BMP[4].spriteName = "6";
        Shop_Box_BMP[5].spriteName = "";
        // A null sender matches no button, so the call only clamps Shop_Choose to at least 1 and
        // writes the title, description and price of item 1.
        Panel13_Button1_Call(null);
        // Must run after the profile is loaded, because it reads the player's tank levels and may
        // jump straight to the panel state when returning from a mission.
        Help_Tank_Set();
        Button_Start();
        // Captured before the first Tank_Show, which writes this rotation back onto Tank_Show1.
        Tank_Show0_jd = Tank_Show1.transform.eulerAngles;
        // On this first call tank_show_first is still true, so Tank_Show skips destroying a
        // previous model.
        Tank_Show(NewPanel_Tank);


    }
    /// <summary>
    /// Refreshes the three currency fields, their labels and the bag counts from the in-memory
    /// gameData without reloading from storage.
    /// </summary>
    public void GetSign()
    {
        Money = NewPanel_GameData.gameData.User_Money;
        Money_label.text = "" + Money;

        Medal = NewPanel_GameData.gameData.User_Medal;
        Medal_label.text = "" + Medal;

        Gold = NewPanel_GameData.gameData.User_Gold;
        Gold_label.text = "" + Gold;


        Bag_Box_Num_Set();
    }

    int ai_lv = 0;
    int ai_kind = 0;
    /// <summary>
    /// Per-helper tank index and level, rolled by Help_Tank_Set and copied into the save data for
    /// the chosen helper.
    /// </summary>
    int[] Help_Tank_Kind = new int[4];
    int[] Help_Tank_Level = new int[4];
    public UISprite[] Help_Tank_BMP = new UISprite[4];
    public UISprite[] Help_Tank_Choose = new UISprite[4];
    public UILabel[] Help_Tank_Level_Text = new UILabel[4];
    public UILabel[] Help_Tank_Name_Text = new UILabel[4];
    int na = 0, nb = 0, nc = 0;
    string ai_name = "";
    /// <summary>
    /// Rolls four helpers with random names, levels and tank kinds, selects the first, and then
    /// handles the return from a finished mission by skipping the title.
    /// </summary>
    public void Help_Tank_Set()
    {
        ai_lv = 0;
        // Takes the highest level among all of the player's tanks. If every level is 0, ai_lv
        // stays 0 and the Max below still gives helpers level 1.
        foreach (int n in NewPanel_GameData.gameData.Player_Tank_Level)
        {
            if (n > ai_lv)
            {
                ai_lv = n;
            }
        }
        for (int i = 0; i < 4; i++)
        {
            ai1_name[i] = Get_AI_Name();
            Help_Tank_Name_Text[i].text = ai1_name[i];
            // Level is the best tank level times a factor from 0.6 to 1.2, truncated and at least
            // 1. With ai_lv 10 the result lies between 6 and 12.
            Help_Tank_Level[i] = Mathf.Max(1, (int)(ai_lv * UnityEngine.Random.Range(0.6f, 1.2f)));
            Help_Tank_Level_Text[i].text = "Lv " + Help_Tank_Level[i];
            // A float between 0 and 2.9 truncated to int, so 0 and 1 each cover a unit range and 2
            // covers 0.9 of one: about 34%, 34% and 31%.
            ai_kind = (int)UnityEngine.Random.Range(0, 2.9f);
            // Kind 0, 1 and 2 map to tank indices 1, 2 and 4, with preview sprites named 2, 6 and
            // 11.
            switch (ai_kind)
            {
                case 0:
                    Help_Tank_Kind[i] = 1;
                    Help_Tank_BMP[i].spriteName = "" + 2;
                    break;
                case 1:
                    Help_Tank_Kind[i] = 2;
                    Help_Tank_BMP[i].spriteName = "" + 6;
                    break;
                case 2:
                    Help_Tank_Kind[i] = 4;
                    Help_Tank_BMP[i].spriteName = "" + 11;
                    break;
            }
        }

        // The name source is destroyed once the four names are drawn. Destroy takes effect at the
        // end of the frame.
        Destroy(GD_Name.Instance.gameObject);

        // A null sender leaves Help_tank at 1, so helper 1 is highlighted and its stats are
        // written into gameData and saved.
        Help_Tank_Button_Call(null);


        // Returning from a completed mission repeats what the title button does and sets state 2.
        // When the opening swing ends, state 11 sees Mission_Pass still set and goes on to the
        // mission list.
        if (Screen_QH.Instance.Mission_Pass)
        {
            MessageManager.Instance.GetUserMessage();
            Tank_Show0.transform.position = new Vector3(0.2f, 0, -2f);
            FM_PS1.enableEmission = false;

            NewPanel_ZT = 2;
            // The first return moves UI_Learn_Pass 0→1 with Learn_ZT 1, and the second moves it
            // 1→2 with Learn_ZT 4. From then on no step is set here.
            if (NewPanel_GameData.gameData.UI_Learn_Pass == 0 && Learn_ZT == 0)
            {
                Learn_ZT = 1; NewPanel_GameData.gameData.UI_Learn_Pass = 1;
                NewPanel_GameData.Save();
            }
            else if (NewPanel_GameData.gameData.UI_Learn_Pass == 1 && Learn_ZT == 0)
            {
                Learn_ZT = 4; NewPanel_GameData.gameData.UI_Learn_Pass = 2;
                NewPanel_GameData.Save();
            }
            Panel2_Button1[4].gameObject.SetActive(false);
            NewPanel_Transform[11].transform.localPosition = new Vector3(0, 0, 0);
            Panel1_Button1.transform.localPosition = new Vector3(10000, 0, 0);
            Panel2_Transform1.eulerAngles = new Vector3(100, 0, 0);

            Panel2_Transform2.eulerAngles = new Vector3(260, 0, 0);

            NewPanel_Transform[2].transform.localPosition = new Vector3(0, 0, 0);


            // A zero x-scale collapses these panels to nothing without disabling them.
            NewPanel_Transform[0].localScale = new Vector3(0, 1, 1);
            NewPanel_Transform[8].localScale = new Vector3(0, 1, 1);
            NewPanel_Transform[9].localScale = new Vector3(0, 1, 1);
            NewPanel_Transform[11].localScale = new Vector3(0, 1, 1);
            NewPanel_Transform[14].localScale = new Vector3(0, 1, 1);
            NewPanel_Transform[17].localScale = new Vector3(0, 1, 1);
            Tank_Mod_BMP.transform.localScale = new Vector3(0, 1, 1);
            Panel2_Transform1.localScale = new Vector3(0, 1, 1);

            // Brings the KH panel on screen for the mission list.
            KH_transform.localPosition = new Vector3(0, -65, 700);

            // A tank id chosen on the server side, when positive, replaces the local selection.
            if (MessageManager.Instance.choose_tank_id > 0)
            {
                NewPanel_Tank = MessageManager.Instance.choose_tank_id;
            }

            NewUI_MainMenu.Instance.MainMenu_Open();

            // The stored mode string chooses which main-menu page opens. Values other than these
            // two open nothing further.
            if (MessageManager.Instance.PVP_kind == "Normal")
            {
                NewUI_MainMenu.Instance.Choose_MainMenu_ButtonA();
            }
            else if (MessageManager.Instance.PVP_kind == "Survive")
            {
                NewUI_MainMenu.Instance.GotoServival();
            }
        }

    }


    /// <summary>
    /// Draws two indices from 0–289 and one from 0–34 (the upper bounds of the int Random.Range are
    /// exclusive) and returns the name GD_Name builds from them. The three indices are kept in
    /// fields.
    /// </summary>
    public string Get_AI_Name()
    {
        na = UnityEngine.Random.Range(0, 290);
        nb = UnityEngine.Random.Range(0, 290);
        nc = UnityEngine.Random.Range(0, 35);
        ai_name = GD_Name.Instance.Get_AI_Name(na, nb, nc);
        return ai_name;
    }

    /// <summary>
    /// Assigns each button's onClick with =, replacing any handler set before. Every button is
    /// routed to one of a few dispatchers, which then tell the sender apart by reference.
    /// </summary>
    void Button_Start()
    {
        // The title button, the present button and both name buttons share one dispatcher.
        UIEventListener.Get(Panel1_Button1).onClick = this.Panel1_Button1_Call;
        UIEventListener.Get(NewPlayer_Present_Button).onClick = this.Panel1_Button1_Call;
        UIEventListener.Get(SetPlayerName_Button).onClick = this.Panel1_Button1_Call;
        UIEventListener.Get(SJPlayerName_Button).onClick = this.Panel1_Button1_Call;

        // The loop wires indices 0–2 of the category buttons, although the shop handler only
        // reacts to 0 and 1.
        for (int i = 0; i < 3; i++)
        {
            UIEventListener.Get(Shop_Kind_Button[i]).onClick = this.Panel13_Button1_Call;
        }

        UIEventListener.Get(BuyBuyBuy_Close_Button).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(GotoBuyBuyBuy_QR).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(GotoBuyBuyBuy_Back).onClick = this.Panel2_Button1_Call;

        UIEventListener.Get(Tank_OpenLock).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(Tank_OpenLock_QR).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(Tank_OpenLock_Back).onClick = this.Panel2_Button1_Call;





        UIEventListener.Get(BoxToShop_QR).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(BoxToShop_Back).onClick = this.Panel2_Button1_Call;
        // Indices 0–4 of each of these arrays are wired, including only the first five of the
        // eight store buttons.
        for (int i = 0; i < 5; i++)
        {

            UIEventListener.Get(BuyBuyBuy_Button[i]).onClick = this.Panel2_Button1_Call;
            UIEventListener.Get(Panel2_Button1[i]).onClick = this.Panel2_Button1_Call;
            UIEventListener.Get(Panel2_Button2[i]).onClick = this.Panel2_Button1_Call;


            UIEventListener.Get(Panel15_Button1[i]).onClick = this.Panel2_Button1_Call;
            UIEventListener.Get(Panel16_Button1[i]).onClick = this.Panel2_Button1_Call;
        }
        for (int i = 0; i < 6; i++)
        {
            UIEventListener.Get(Panel17_Button1[i]).onClick = this.Panel2_Button1_Call;
            UIEventListener.Get(Shop_Box_Button[i]).onClick = this.Panel13_Button1_Call;
        }


        UIEventListener.Get(Tank_Bar_Buy_Button_QR).onClick = this.Panel12_Button1_Call;
        UIEventListener.Get(Tank_Bar_Buy_Button_Back).onClick = this.Panel12_Button1_Call;
        for (int i = 0; i < 4; i++)
        {
            UIEventListener.Get(Panel12_Tank_Box[i]).onClick = this.Panel12_Button1_Call;
            UIEventListener.Get(Help_Tank_Button[i]).onClick = this.Help_Tank_Button_Call;
        }
        for (int i = 0; i < 8; i++)
        {
            UIEventListener.Get(BuyBuyBuy_BuyButton[i]).onClick = this.Panel2_Button1_Call;
        }
        for (int i = 0; i < 9; i++)
        {
            UIEventListener.Get(Panel12_Bag_Box[i]).onClick = this.Panel12_Button1_Call;
        }

        UIEventListener.Get(Panel14_Button1_Left).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(Panel14_Button1_Right).onClick = this.Panel2_Button1_Call;

        UIEventListener.Get(Panel14_Button2_Left).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(Panel14_Button2_Right).onClick = this.Panel2_Button1_Call;

        UIEventListener.Get(Panel14_Button1_Hard1).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(Panel14_Button1_Hard2).onClick = this.Panel2_Button1_Call;

        UIEventListener.Get(Panel14_Button2_Hard1).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(Panel14_Button2_Hard2).onClick = this.Panel2_Button1_Call;


        UIEventListener.Get(Panel15_Back).onClick = this.Panel2_Button1_Call;
        UIEventListener.Get(Panel16_Back).onClick = this.Panel2_Button1_Call;


        UIEventListener.Get(Panel11_Left).onClick = this.Panel11_Button_Call;
        UIEventListener.Get(Panel11_Right).onClick = this.Panel11_Button_Call;




        UIEventListener.Get(Shop_Buy).onClick = this.Panel13_Button1_Call;
        UIEventListener.Get(Shop_Left).onClick = this.Panel13_Button1_Call;
        UIEventListener.Get(Shop_Right).onClick = this.Panel13_Button1_Call;
    }
    /// <summary>
    /// Stamps the current wall-clock time into the profile and saves. GetOffTime measures offline
    /// stamina against these fields.
    /// </summary>
    private void SaveTime()
    {
        NewPanel_GameData.gameData.SaveTime_Year = System.DateTime.Now.Year;
        NewPanel_GameData.gameData.SaveTime_Month = System.DateTime.Now.Month;
        NewPanel_GameData.gameData.SaveTime_Day = System.DateTime.Now.Day;
        NewPanel_GameData.gameData.SaveTime_Hour = System.DateTime.Now.Hour;
        NewPanel_GameData.gameData.SaveTime_Minute = System.DateTime.Now.Minute;
        NewPanel_GameData.gameData.SaveTime_Seconds = System.DateTime.Now.Second;
        NewPanel_GameData.Save();
    }
    /// <summary>
    /// Counter that alternates new toasts between the two slots; message_time holds each slot's
    /// remaining animation time.
    /// </summary>
    int message_num = 0;
    float[] message_time = new float[2];
    public Transform[] Message_BJ = new Transform[2];
    public UILabel[] Message_Text = new UILabel[2];
    /// <summary>
    /// Grants stamina for the time spent away, based on the stamp written by SaveTime, then writes
    /// a new stamp.
    /// </summary>
    private void GetOffTime()
    {
        NewPanel_GameData.Load();
        // A stored day or month that differs from today counts as a new day: stamina is topped up
        // by 100 (GetMissionLife caps it at 100), and the sign-in panel is activated at zero scale
        // while fewer than seven sign-ins exist.
        if (NewPanel_GameData.gameData.SaveTime_Day != System.DateTime.Now.Day || NewPanel_GameData.gameData.SaveTime_Month != System.DateTime.Now.Month)//不是今天
        {
            this.GetMissionLife(100);

            if (NewPanel_GameData.gameData.Sign_Day < 7)
            {
                newui_sign.transform.gameObject.SetActive(true);
                newui_sign.transform.localScale = new Vector3(0, 0, 0);
            }

        }
        else
        {
            // Same day: both times are converted to seconds since midnight. For a save at 10:00:00
            // (36000) and a restart at 10:30:00 (37800), offtime is 1800.
            offtime_now = System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second;
            offtime_old = NewPanel_GameData.gameData.SaveTime_Hour * 3600 + NewPanel_GameData.gameData.SaveTime_Minute * 60 + NewPanel_GameData.gameData.SaveTime_Seconds;
            offtime = offtime_now - offtime_old;




            // Each full 900 seconds away is worth one point, so 1800 seconds gives 2. The
            // countdown is left as it was in this branch.
            if (offtime >= 900.0f)
            {

                GetMissionLife((int)(offtime / 900.0f));

            }
            else
            {
                if (offtime >= NewPanel_GameData.gameData.Mission_Life_time)
                {
                    GetMissionLife(1);
                    NewPanel_GameData.gameData.Mission_Life_time = offtime - NewPanel_GameData.gameData.Mission_Life_time;
                }
                else
                {
                    // A shorter absence only shortens the remaining countdown.
                    NewPanel_GameData.gameData.Mission_Life_time -= offtime;
                }
                // The countdown is capped at 900 seconds (15 minutes) before saving.
                NewPanel_GameData.gameData.Mission_Life_time = Mathf.Min(900.0f, NewPanel_GameData.gameData.Mission_Life_time);

                NewPanel_GameData.Save();

            }
        }
        SaveTime();


    }
    /// <summary>
    /// Two toast slots take turns. The new text goes into slot message_num % 2, placed off-screen
    /// at x −1000 with depths 160/161, while the older slot drops to 150/151 so the newest draws on
    /// top. Update animates the slot from its 6-second timer.
    /// </summary>
    public void SetMessage(string text)
    {
        Message_BJ[message_num % 2].transform.localPosition = new Vector3(-1000, 0, 700);
        Message_Text[message_num % 2].text = text;
        Message_BJ[message_num % 2].GetComponent<UISprite>().depth = 160;
        Message_Text[message_num % 2].depth = 161;
        Message_BJ[(message_num + 1) % 2].GetComponent<UISprite>().depth = 150;
        Message_Text[(message_num + 1) % 2].depth = 151;
        // The timer counts down at 3 per second, so each toast lives 2 seconds in real time.
        message_time[message_num % 2] = 6f;
        message_num++;

    }

    float mx_jd;
    Vector3 mod_bmp_pos12;

    Vector3 mod_bmp_pos13;

    /// <summary>
    /// Counts page turns. Its parity decides which list page, 8 or 9, leaves and which arrives in
    /// states 15 and 16.
    /// </summary>
    int panel14_challenge_x = 0;
    float mission0_jd = 0;
    float mission11_jd1 = 0;
    float mission11_jd2 = 0;

    float mission12_jd1 = 0;
    float mission12_jd2 = 0;

    float mission13_jd1 = 0;
    float mission13_jd2 = 0;

    int i1;
    /// <summary>
    /// Set when a page turn starts, so the incoming page is positioned and filled exactly once per
    /// turn.
    /// </summary>
    bool new_challenge = true;
    /// <summary>
    /// Per-stat upgrade flags for life, attack and speed. While one is set, Update spends medals on
    /// that stat every frame, and the tank arrows refuse to change tanks.
    /// </summary>
    bool[] TankUP_ButtonDown0 = new bool[3];


    /// <summary>
    /// Runs every frame: hint and label fades, the Android back key, tank arrows, toasts, the
    /// stamina clock, upgrade spending, equipped-item icons, then the panel state machine and the
    /// preview placement that depends on the state.
    /// </summary>
    void Update()
    {
        // The hint fades slowly at 0.04 per second while above 0.9, then at 1 per second. From 1
        // it spends 2.5 seconds reaching 0.9 and then about 0.9 seconds to vanish.
        if (Tank_Bar_Lock_TS_Transform.gameObject.activeSelf == true)
        {
            if (Tank_Bar_Lock_TS_Transform.alpha > 0.9f)
            {
                Tank_Bar_Lock_TS_Transform.alpha -= 0.04f * Time.deltaTime;
            }
            else
            {
                Tank_Bar_Lock_TS_Transform.alpha -= 1f * Time.deltaTime;
            }

        }

        // On Android the Escape key is the back button. At normal time scale it opens the exit
        // dialog; with time paused or scaled it ends the session and quits at once.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("Exit!");

                if (Time.timeScale == 1)
                {
                    ExitGame.Instance.OpenExitGame();
                }
                else
                {
                    TalkingDataGA.OnEnd();
                    Application.Quit();
                    Time.timeScale = 1;
                }
            }
        }


        // The name error text stays red and loses 1 alpha per second, so an error shown at alpha 1
        // disappears after one second.
        SetPlayerName_Error_Label.color = new Color(1, 0, 0, SetPlayerName_Error_Label.color.a - 1 * Time.deltaTime);

        // The KH panel mirrors the tank name that Tank_Show writes into the first stat label.
        KH_Mob_Name.text = TankUP11_Text[0].text;

        KH_BJ_transform.position = KH_Mission_transform.position;


        // Spins the selected shop icon about y at 500 degrees per second. Selecting another icon
        // zeroes all six rotations.
        Shop_Box_BMP[shop_choose_bmp].transform.eulerAngles = new Vector3(0, Shop_Box_BMP[shop_choose_bmp].transform.eulerAngles.y + 500f * Time.deltaTime, 0);


        // The left arrow is hidden on tank 1 and the right arrow on tank 13, matching the bounds
        // in Panel11_Button_Call.
        if (NewPanel_Tank == 1)
        {
            Panel11_Left.gameObject.SetActive(false);
        }
        else
        {
            Panel11_Left.gameObject.SetActive(true);
        }
        if (NewPanel_Tank == 13)
        {
            Panel11_Right.gameObject.SetActive(false);
        }
        else
        {
            Panel11_Right.gameObject.SetActive(true);
        }
        // Toast slide, traced with the timer t: from 6 down to 5 (the first third of a second) x =
        // −1000 + 600 × (1 − (t − 5)) moves from −1000 to −400. Between 5 and 1 the slot holds at
        // −400. From 1 to 0, x = −1000 + 600t slides back to −1000.
        for (int i = 0; i < 2; i++)
        {


            if (message_time[i] > 0)
            {
                message_time[i] -= 3f * Time.deltaTime;

                if (message_time[i] >= 5f)
                {
                    Message_BJ[i].transform.localPosition = new Vector3(-1000f + 600f * (1 - (message_time[i] - 5f) / (1f)), 0, 700);
                }
                else if (message_time[i] <= 1f)
                {
                    Message_BJ[i].transform.localPosition = new Vector3(-1000f + 600f * (1 - (1f - message_time[i]) / (1f)), 0, 700);
                }
            }
        }









        // The countdown runs on frame time, and every 10 accumulated seconds the remaining value
        // and a fresh wall-clock stamp are saved, so a restart can resume from them.
        PiLao_Time = PiLao_Time - 1f * Time.deltaTime;
        pilao_time0 += Time.deltaTime;
        if (pilao_time0 >= 10f)
        {
            pilao_time0 = 0;
            NewPanel_GameData.gameData.Mission_Life_time = PiLao_Time;
            NewPanel_GameData.Save();
            SaveTime();
        }

        // Splits the countdown into minutes and seconds and zero-pads each; the hour part is
        // always 00. For example, 543.7 seconds gives time_a 9 and time_b 3, shown as 00:09:03.
        time_a = (int)(PiLao_Time / 60f);
        time_b = (int)PiLao_Time - 60 * (time_a);
        if (time_a < 10 && time_b < 10)
        {
            PiLao_Time_Label.text = "00:0" + time_a + ":0" + time_b;
        }
        else if (time_a < 10)
        {
            PiLao_Time_Label.text = "00:0" + time_a + ":" + time_b;
        }
        else if (time_b < 10)
        {
            PiLao_Time_Label.text = "00:" + time_a + ":0" + time_b;
        }
        else
        {
            PiLao_Time_Label.text = "00:" + time_a + ":" + time_b;
        }

        // When the countdown runs out it restarts at a full 900 seconds and one stamina point is
        // added, capped at 100.
        if (PiLao_Time <= 0)
        {
            PiLao_Time = 900;//15*60
            GetMissionLife(1);
        }


        // When the first ten logged bag presses match the fixed sequence, a marker appears on the
        // stamina label, the starter present is made claimable again in the save, and slot 9 is
        // cleared so the match does not fire on the next frame.
        if (GM_Key1[9] == 5 && GM_Key1[8] == 1 && GM_Key1[7] == 2 && GM_Key1[6] == 3 && GM_Key1[5] == 4 && GM_Key1[4] == 5 && GM_Key1[3] == 6 && GM_Key1[2] == 7 && GM_Key1[1] == 8 && GM_Key1[0] == 9)
        {
            GM_Key1[9] = 0;
            PiLao_label.text = "密匙1！";
            NewPanel_GameData.gameData.NewPlayer_Present_Get = false;
            NewPanel_GameData.Save();
        }

        // While open, the present dialog grows vertically at 10 per second up to full height,
        // about 0.1 seconds from zero.
        if (NewPlayer_Present_Open)
        {
            NewPlayer_Present.transform.localScale = new Vector3(1f, Mathf.Min(1f, NewPlayer_Present.transform.localScale.y + 10f * Time.deltaTime), 1);
        }
        // Each frame with a stat flag set costs 10 medals and adds 2 progress, so filling a bar
        // from 0 to 100 takes 50 frames and 500 medals. Running short shows a message, persists
        // the progress and medals so far, and clears the flag.
        for (int i = 0; i < 3; i++)
        {
            if (TankUP_ButtonDown0[i])
            {
                if (Medal >= 10)
                {
                    Medal -= 10;
                    TankUP_Load_UP(i);
                }
                else
                {
                    SetMessage("强化失败，勋章数量不足");
                    TankUP_Load_Save();
                    TankUP_ButtonDown0[i] = false;
                }
            }



        }
        // The pending flag clears only when all three upgrade buttons have a full blue channel.
        if (TankUP11_Button[0].color.b >= 1f)
        {
            if (TankUP11_Button[1].color.b >= 1f)
            {
                if (TankUP11_Button[2].color.b >= 1f && TankUP_Load_Save0 == true)
                {
                    TankUP_Load_Save0 = false;
                }
            }
        }

        // Labels are rewritten from the fields every frame, so code that changes Money, Medal or
        // Gold does not need to touch the labels itself.
        Money_label.text = "" + Money;

        Medal_label.text = "" + Medal;

        Gold_label.text = "" + Gold;

        // Occupied slots fade in and empty ones fade out at 4 alpha per second, about a quarter
        // second end to end.
        for (int i = 0; i < 4; i++)
        {
            if (tank_box[i] > 0)
            {
                Tank_Box_BMP[i].color = new Color(1f, 1f, 1f, Mathf.Min(1f, Tank_Box_BMP[i].color.a + 4f * Time.deltaTime));
            }
            else
            {
                Tank_Box_BMP[i].color = new Color(1f, 1f, 1f, Mathf.Max(0, Tank_Box_BMP[i].color.a - 4f * Time.deltaTime));
            }

            // Scale is 3 − 2 × alpha, so an icon shrinks from 3 to 1 as it appears: 0.5 alpha
            // gives scale 2.
            Tank_Box_BMP[i].transform.localScale = new Vector3(1f * (3f - 2f * Tank_Box_BMP[i].color.a), 1f * (3f - 2f * Tank_Box_BMP[i].color.a), 1f * (3f - 2f * Tank_Box_BMP[i].color.a));
        }


        // Title blink: every half second the phase flips, and the label's blue channel moves
        // toward 1 or down to 0.5 at 10 per second.
        if (NewPanel_ZT == 1)
        {
            label_time1 += Time.deltaTime;
            if (label_time1 > 0.5f)
            {
                label_time1 = 0;
                label_time1_zt++;
            }
            if (label_time1_zt % 2 == 0)
            {
                Panel1_Label.color = new Color(1, 1, Mathf.Min(1f, Panel1_Label.color.b + 10f * Time.deltaTime), 1);
            }
            else
            {
                Panel1_Label.color = new Color(1, 1, Mathf.Max(0.5f, Panel1_Label.color.b - 10f * Time.deltaTime), 1);
            }

        }

        // After the title, the backgrounds darken. The red channel drops by 2 × (r − 0.1) per
        // second but is clamped at 0.2, and the other panels copy that grey. The title label is
        // made fully transparent.
        if (NewPanel_ZT != 1)
        {
            Panel1_BJ1.color = new Color(Mathf.Max(0.2f, Panel1_BJ1.color.r - (Panel1_BJ1.color.r - 0.1f) * 2f * Time.deltaTime), Panel1_BJ1.color.r, Panel1_BJ1.color.r, 1);
            Panel1_BJ2.color = new Color(Panel1_BJ1.color.r, Panel1_BJ1.color.r, Panel1_BJ1.color.r, 1);
            Panel1_Title.color = new Color(Panel1_BJ1.color.r, Panel1_BJ1.color.r, Panel1_BJ1.color.r, 1);
            Panel1_Label.color = new Color(0, 0, 0, 0);
        }


        // Opening swing: the x angle falls by 2 × (x + 20) per second, 240 degrees per second at
        // 100 and 60 at 10. Because the target is −20 and the result is clamped at 0, it reaches
        // exactly 0 instead of creeping toward it. The second transform mirrors it; its start of
        // 260 is −100 in Euler terms.
        if (NewPanel_ZT == 2)
        {
            Panel2_Transform1.eulerAngles = new Vector3(Mathf.Max(0, Panel2_Transform1.eulerAngles.x - (Panel2_Transform1.eulerAngles.x + 20) * 2f * Time.deltaTime), 0, 0);
            Panel2_Transform2.eulerAngles = new Vector3(-Panel2_Transform1.eulerAngles.x, 0, 0);

            // When the open animation finishes, the state moves to the tank screen (11); when
            // returning from a mission, state 11 then fills and opens the mission list (14).
            if (Panel2_Transform1.eulerAngles.x <= 0)
            {
                NewPanel_ZT = 11;
                mission11_jd1 = 180;
                mission11_jd2 = -180;
                NewPanel_Transform[12].eulerAngles = new Vector3(0, 0, mission11_jd1);
                NewPanel_Transform[13].eulerAngles = new Vector3(0, 0, mission11_jd2);
                NewPanel_Transform[11].transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        else if (NewPanel_ZT == 11)
        {
            // Both halves decay toward 0 by 6 per second of their own angle. From 180, an angle
            // under 1 degree takes about ln(180)/6, roughly 0.87 seconds.
            mission11_jd1 = Mathf.Max(0, mission11_jd1 - mission11_jd1 * 6 * Time.deltaTime);
            NewPanel_Transform[12].eulerAngles = new Vector3(0, 0, mission11_jd1);
            mission11_jd2 = Mathf.Min(0, mission11_jd2 - mission11_jd2 * 6 * Time.deltaTime);
            NewPanel_Transform[13].eulerAngles = new Vector3(0, 0, mission11_jd2);
            // Below 120 degrees, shortly after the swing starts, the other two main panels are
            // parked off-screen.
            if (mission11_jd1 < 120)
            {
                NewPanel_Transform[14].transform.localPosition = new Vector3(10000, 0, 0);
                NewPanel_Transform[17].transform.localPosition = new Vector3(10000, 0, 0);
            }
            // After a completed mission, once the tank panel is nearly open, the flag is cleared,
            // list page 8 is placed at x 250 and filled for the current chapter (1 if none), and
            // the list state takes over.
            if (mission11_jd1 < 1 && Screen_QH.Instance.Mission_Pass)
            {
                Screen_QH.Instance.Mission_Pass = false;
                NewPanel_Transform[8].transform.localPosition = new Vector3(250, 0, 700);
                if (NewPanel_Mission == 0)
                {
                    NewPanel_Mission = 1;
                }
                MissionA_Set(NewPanel_Mission);

                NewPanel_ZT = 14;



            }
        }
        else if (NewPanel_ZT == 12)
        {
            // Same easing as state 11, on the y axis for the halves of panel 14. Panels 11 and 17
            // are parked once the angle falls under 120.
            mission12_jd1 = Mathf.Max(0, mission12_jd1 - mission12_jd1 * 6 * Time.deltaTime);
            NewPanel_Transform[15].eulerAngles = new Vector3(0, mission12_jd1, 0);
            mission12_jd2 = Mathf.Min(0, mission12_jd2 - mission12_jd2 * 6 * Time.deltaTime);
            NewPanel_Transform[16].eulerAngles = new Vector3(0, mission12_jd2, 0);
            if (mission12_jd1 < 120)
            {
                NewPanel_Transform[11].transform.localPosition = new Vector3(10000, 0, 0);
                NewPanel_Transform[17].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }
        else if (NewPanel_ZT == 13)
        {
            mission13_jd1 = Mathf.Max(0, mission13_jd1 - mission13_jd1 * 6 * Time.deltaTime);
            NewPanel_Transform[18].eulerAngles = new Vector3(0, mission13_jd1, 0);
            mission13_jd2 = Mathf.Min(0, mission13_jd2 - mission13_jd2 * 6 * Time.deltaTime);
            NewPanel_Transform[19].eulerAngles = new Vector3(0, mission13_jd2, 0);
            if (mission13_jd1 < 120)
            {
                NewPanel_Transform[11].transform.localPosition = new Vector3(10000, 0, 0);
                NewPanel_Transform[14].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }

        else if (NewPanel_ZT == 14)
        {
            // Page 8 eases from x 250 toward 0 at 4.5 per second of its distance. Its y angle is
            // x/250 × 90, so it turns from 90 degrees to face front as it arrives.
            NewPanel_Transform[8].localPosition = new Vector3(Mathf.Max(0, NewPanel_Transform[8].transform.localPosition.x - NewPanel_Transform[8].transform.localPosition.x * 4.5f * Time.deltaTime), -35, 700);
            NewPanel_Transform[8].eulerAngles = new Vector3(0, NewPanel_Transform[8].localPosition.x / 250f * 90f, 0);
        }

        else if (NewPanel_ZT == 15)
        {
            // Odd turn counts send page 8 out and bring 9 in, even counts the reverse. After the
            // first Left press the count is 1, so 8 leaves, 9 arrives and is filled by
            // MissionB_Set.
            if (panel14_challenge_x % 2 == 1)
            {
                m1 = 8;
                m2 = 9;
            }
            else
            {
                m1 = 9;
                m2 = 8;
            }
            // The outgoing page moves right at 1500 units per second up to 2000, turning by x/500
            // × 90 until x passes 650.
            NewPanel_Transform[m1].localPosition = new Vector3(Mathf.Min(2000, NewPanel_Transform[m1].transform.localPosition.x + 1500f * Time.deltaTime), -35, 700);
            if (NewPanel_Transform[m1].localPosition.x <= 650f)
            {
                NewPanel_Transform[m1].eulerAngles = new Vector3(0, NewPanel_Transform[m1].localPosition.x / 500f * 90f, 0);
            }

            // From x 400 onward, about 0.27 seconds from centre, the incoming page is placed at
            // −250 once per turn and filled for the new chapter. It then eases toward 0 because x
            // × −4.5 × dt is positive while x is negative.
            if (NewPanel_Transform[m1].localPosition.x >= 400f)
            {
                if (new_challenge)
                {
                    NewPanel_Transform[m2].localPosition = new Vector3(-250, -35, 700);
                    new_challenge = false;
                    if (panel14_challenge_x % 2 == 0)
                    {
                        MissionA_Set(NewPanel_Mission);
                    }

                    else
                    {
                        MissionB_Set(NewPanel_Mission);
                    }

                }
                NewPanel_Transform[m2].localPosition = new Vector3(Mathf.Min(0, NewPanel_Transform[m2].transform.localPosition.x + NewPanel_Transform[m2].transform.localPosition.x * -4.5f * Time.deltaTime), -35, 700);
                NewPanel_Transform[m2].eulerAngles = new Vector3(0, NewPanel_Transform[m2].localPosition.x / 250f * 90f, 0);
            }

        }
        else if (NewPanel_ZT == 16)
        {
            // Mirror of state 15: the outgoing page leaves to the left and the incoming one starts
            // at +250.
            if (panel14_challenge_x % 2 == 1)
            {
                m1 = 8;
                m2 = 9;
            }
            else
            {
                m1 = 9;
                m2 = 8;
            }
            // The outgoing page moves left at 1500 units per second down to −2000, turning by
            // x/500 × 90 until x passes −650.
            NewPanel_Transform[m1].localPosition = new Vector3(Mathf.Max(-2000, NewPanel_Transform[m1].transform.localPosition.x - 1500f * Time.deltaTime), -35, 700);
            if (NewPanel_Transform[m1].localPosition.x >= -650f)
            {
                NewPanel_Transform[m1].eulerAngles = new Vector3(0, NewPanel_Transform[m1].localPosition.x / 500f * 90f, 0);
            }

            // From x −400 onward the incoming page is placed at +250 once per turn, filled for the
            // new chapter, and eased back to 0.
            if (NewPanel_Transform[m1].localPosition.x <= -400f)
            {
                if (new_challenge)
                {
                    NewPanel_Transform[m2].localPosition = new Vector3(250, -35, 700);
                    new_challenge = false;
                    if (panel14_challenge_x % 2 == 0)
                    {
                        MissionA_Set(NewPanel_Mission);
                    }

                    else
                    {
                        MissionB_Set(NewPanel_Mission);
                    }
                }
                NewPanel_Transform[m2].localPosition = new Vector3(Mathf.Max(0, NewPanel_Transform[m2].transform.localPosition.x - NewPanel_Transform[m2].transform.localPosition.x * 4.5f * Time.deltaTime), -35, 700);
                NewPanel_Transform[m2].eulerAngles = new Vector3(0, NewPanel_Transform[m2].localPosition.x / 250f * 90f, 0);
            }

        }

        else if (NewPanel_ZT == 25)
        {
            // The list page slides left at 1500 per second. Past −1000, about two thirds of a
            // second from the centre, the state returns to whichever main panel sits at x 0,
            // checked in the order 11, 14, 17. If none is there the state stays 25.
            NewPanel_Transform[8].localPosition = new Vector3(Mathf.Max(-2000, NewPanel_Transform[8].transform.localPosition.x - 1500f * Time.deltaTime), -35, 700);
            if (NewPanel_Transform[8].localPosition.x >= -650f)
            {
                NewPanel_Transform[8].eulerAngles = new Vector3(0, NewPanel_Transform[8].localPosition.x / 500f * 90f, 0);
            }
            // The move is clamped at −2000, so x stays below −1000 and the check keeps running
            // every frame until a panel is found.
            if (NewPanel_Transform[8].localPosition.x <= -1000f)
            {
                if (NewPanel_Transform[11].localPosition.x == 0)
                {
                    NewPanel_ZT = 11;
                }
                else if (NewPanel_Transform[14].localPosition.x == 0)
                {
                    NewPanel_ZT = 12;
                }
                else if (NewPanel_Transform[17].localPosition.x == 0)
                {
                    NewPanel_ZT = 13;
                }
            }
        }
        else if (NewPanel_ZT == 26)
        {
            NewPanel_Transform[9].localPosition = new Vector3(Mathf.Max(-2000, NewPanel_Transform[9].transform.localPosition.x - 1500f * Time.deltaTime), -35, 700);
            if (NewPanel_Transform[9].localPosition.x >= -650f)
            {
                NewPanel_Transform[9].eulerAngles = new Vector3(0, NewPanel_Transform[9].localPosition.x / 500f * 90f, 0);
            }
            if (NewPanel_Transform[9].localPosition.x <= -1000f)
            {
                if (NewPanel_Transform[11].localPosition.x == 0)
                {
                    NewPanel_ZT = 11;
                }
                else if (NewPanel_Transform[14].localPosition.x == 0)
                {
                    NewPanel_ZT = 12;
                }
                else if (NewPanel_Transform[17].localPosition.x == 0)
                {
                    NewPanel_ZT = 13;
                }
            }
        }
        else if (NewPanel_ZT == 17)
        {
            // The mission card opens from −90 degrees, moving toward 0 at 5 per second of its
            // remaining angle and clamped at 0.
            mission0_jd = Mathf.Min(0, mission0_jd + Mathf.Abs(mission0_jd) * 5 * Time.deltaTime);

            NewPanel_Transform[7].eulerAngles = new Vector3(mission0_jd, 0, 0);

        }
        else if (NewPanel_ZT == 18)
        {
            // Closing swings at a steady 200 degrees per second to −100, half a second from fully
            // open.
            mission0_jd = Mathf.Max(-100, mission0_jd - 200 * Time.deltaTime);

            NewPanel_Transform[7].eulerAngles = new Vector3(mission0_jd, 0, 0);
        }
        else if (NewPanel_ZT == 1011)
        {
            // The halves of panel 14 swing out at 6 × (|angle| + 5) per second, so they start at
            // 30 degrees per second and accelerate. From 0, reaching −160 takes about ln(33)/6,
            // roughly 0.58 seconds; panel 11 is then set up closed at ±180 and state 11 opens it.
            mission12_jd1 = Mathf.Max(-180, mission12_jd1 + (-Mathf.Abs(mission12_jd1) - 5) * 6 * Time.deltaTime);
            NewPanel_Transform[15].eulerAngles = new Vector3(0, mission12_jd1, 0);
            mission12_jd2 = Mathf.Min(180, mission12_jd2 + (Mathf.Abs(mission12_jd2) + 5) * 6 * Time.deltaTime);
            NewPanel_Transform[16].eulerAngles = new Vector3(0, mission12_jd2, 0);
            // At −160 the swap finishes: panel 14 is parked and panel 11 brought in.
            if (mission12_jd1 <= -160)
            {
                NewPanel_ZT = 11;
                mission11_jd1 = 180;
                mission11_jd2 = -180;
                NewPanel_Transform[12].eulerAngles = new Vector3(0, 0, mission11_jd1);
                NewPanel_Transform[13].eulerAngles = new Vector3(0, 0, mission11_jd2);

                NewPanel_Transform[11].transform.localPosition = new Vector3(0, 0, 0);

                NewPanel_Transform[14].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }
        else if (NewPanel_ZT == 1012)
        {
            // Panel 11 swings out the same way, then panel 14 is brought in closed and state 12
            // opens it.
            mission11_jd1 = Mathf.Max(-180, mission11_jd1 + (-Mathf.Abs(mission11_jd1) - 5) * 6 * Time.deltaTime);
            NewPanel_Transform[12].eulerAngles = new Vector3(0, 0, mission11_jd1);
            mission11_jd2 = Mathf.Min(180, mission11_jd2 + (Mathf.Abs(mission11_jd2) + 5) * 6 * Time.deltaTime);
            NewPanel_Transform[13].eulerAngles = new Vector3(0, 0, mission11_jd2);
            if (mission11_jd1 <= -160)
            {
                NewPanel_ZT = 12;
                mission12_jd1 = 180;
                mission12_jd2 = -180;
                NewPanel_Transform[15].eulerAngles = new Vector3(0, mission12_jd1, 0);
                NewPanel_Transform[16].eulerAngles = new Vector3(0, mission12_jd2, 0);

                NewPanel_Transform[14].transform.localPosition = new Vector3(0, 0, 0);
                NewPanel_Transform[11].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }
        else if (NewPanel_ZT == 1013)
        {
            // Panel 11 swings out, then panel 17 is brought in with its halves at ±180 and state
            // 13 continues from there.
            mission11_jd1 = Mathf.Max(-180, mission11_jd1 + (-Mathf.Abs(mission11_jd1) - 5) * 6 * Time.deltaTime);
            NewPanel_Transform[12].eulerAngles = new Vector3(0, 0, mission11_jd1);
            mission11_jd2 = Mathf.Min(180, mission11_jd2 + (Mathf.Abs(mission11_jd2) + 5) * 6 * Time.deltaTime);
            NewPanel_Transform[13].eulerAngles = new Vector3(0, 0, mission11_jd2);
            if (mission11_jd1 <= -160)
            {
                NewPanel_ZT = 13;
                mission13_jd1 = 180;
                mission13_jd2 = -180;
                NewPanel_Transform[18].eulerAngles = new Vector3(0, mission13_jd1, 0);
                NewPanel_Transform[19].eulerAngles = new Vector3(0, mission13_jd2, 0);

                NewPanel_Transform[17].transform.localPosition = new Vector3(0, 0, 0);
                NewPanel_Transform[11].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }
        else if (NewPanel_ZT == 1014)
        {
            // Panel 14 swings out, then panel 17 is brought in for state 13 and panel 14 is
            // parked.
            mission12_jd1 = Mathf.Max(-180, mission12_jd1 + (-Mathf.Abs(mission12_jd1) - 5) * 6 * Time.deltaTime);
            NewPanel_Transform[15].eulerAngles = new Vector3(0, mission12_jd1, 0);
            mission12_jd2 = Mathf.Min(180, mission12_jd2 + (Mathf.Abs(mission12_jd2) + 5) * 6 * Time.deltaTime);
            NewPanel_Transform[16].eulerAngles = new Vector3(0, mission12_jd2, 0);
            if (mission12_jd1 <= -160)
            {
                NewPanel_ZT = 13;
                mission13_jd1 = 180;
                mission13_jd2 = -180;
                NewPanel_Transform[18].eulerAngles = new Vector3(0, 0, mission13_jd1);
                NewPanel_Transform[19].eulerAngles = new Vector3(0, 0, mission13_jd2);

                NewPanel_Transform[17].transform.localPosition = new Vector3(0, 0, 0);
                NewPanel_Transform[14].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }
        else if (NewPanel_ZT == 1015)
        {
            // Panel 17 swings out, then panel 11 is brought in closed for state 11 and panel 17 is
            // parked.
            mission13_jd1 = Mathf.Max(-180, mission13_jd1 + (-Mathf.Abs(mission13_jd1) - 5) * 6 * Time.deltaTime);
            NewPanel_Transform[18].eulerAngles = new Vector3(0, mission13_jd1, 0);
            mission13_jd2 = Mathf.Min(180, mission13_jd2 + (Mathf.Abs(mission13_jd2) + 5) * 6 * Time.deltaTime);
            NewPanel_Transform[19].eulerAngles = new Vector3(0, mission13_jd2, 0);
            if (mission13_jd1 <= -160)
            {
                NewPanel_ZT = 11;
                mission11_jd1 = 180;
                mission11_jd2 = -180;
                NewPanel_Transform[12].eulerAngles = new Vector3(0, 0, mission11_jd1);
                NewPanel_Transform[13].eulerAngles = new Vector3(0, 0, mission11_jd2);

                NewPanel_Transform[11].transform.localPosition = new Vector3(0, 0, 0);
                NewPanel_Transform[17].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }
        else if (NewPanel_ZT == 1016)
        {
            // Panel 17 swings out, then panel 14 is brought in closed for state 12 and panel 17 is
            // parked.
            mission13_jd1 = Mathf.Max(-180, mission13_jd1 + (-Mathf.Abs(mission13_jd1) - 5) * 6 * Time.deltaTime);
            NewPanel_Transform[18].eulerAngles = new Vector3(0, mission13_jd1, 0);
            mission13_jd2 = Mathf.Min(180, mission13_jd2 + (Mathf.Abs(mission13_jd2) + 5) * 6 * Time.deltaTime);
            NewPanel_Transform[19].eulerAngles = new Vector3(0, mission13_jd2, 0);
            if (mission13_jd1 <= -160)
            {
                NewPanel_ZT = 12;
                mission12_jd1 = 180;
                mission12_jd2 = -180;
                NewPanel_Transform[15].eulerAngles = new Vector3(0, mission12_jd1, 0);
                NewPanel_Transform[16].eulerAngles = new Vector3(0, mission12_jd2, 0);

                NewPanel_Transform[14].transform.localPosition = new Vector3(0, 0, 0);
                NewPanel_Transform[17].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }

        // The preview spins about y at 30 degrees per second, while its outer holder is kept
        // unrotated.
        Tank_Show1.transform.Rotate(0, 30 * Time.deltaTime, 0);
        Tank_Show0.transform.eulerAngles = new Vector3(0, 0, 0);
        // Up to state 2 the model sits front and centre, and the tank image's current world
        // position is recorded as its home for the panel swaps.
        if (NewPanel_ZT <= 2)
        {

            Tank_Show0.transform.position = new Vector3(0, 0, -2.4f);
            mod_bmp_pos12 = Tank_Mod_BMP.transform.position;


        }
        else if (NewPanel_ZT == 1012)
        {
            Tank_Show0.transform.position = new Vector3(0, 0, -2.4f);
            // The target x is 0.4 × the sum of the two button x positions, which is 80% of their
            // midpoint. The image moves toward it at 1.5 times the home-to-target distance per
            // second, so the trip takes about two thirds of a second.
            mod_bmp_pos13 = new Vector3(0.4f * (Panel2_Button1[1].transform.position.x + Panel2_Button1[2].transform.position.x), Tank_Mod_BMP.transform.position.y, Tank_Mod_BMP.transform.position.z);
            Tank_Mod_BMP.transform.position = new Vector3(Mathf.MoveTowards(Tank_Mod_BMP.transform.position.x, mod_bmp_pos13.x, Mathf.Abs(mod_bmp_pos13.x - mod_bmp_pos12.x) * 1.5f * Time.deltaTime), Mathf.MoveTowards(Tank_Mod_BMP.transform.position.y, mod_bmp_pos13.y, Mathf.Abs(mod_bmp_pos13.y - mod_bmp_pos12.y) * 1.5f * Time.deltaTime), Tank_Mod_BMP.transform.position.z);
        }
        else if (NewPanel_ZT == 1011)
        {
            Tank_Show0.transform.position = new Vector3(0, 0, -2.4f);
            Tank_Mod_BMP.transform.position = new Vector3(Mathf.MoveTowards(Tank_Mod_BMP.transform.position.x, mod_bmp_pos12.x, Mathf.Abs(mod_bmp_pos13.x - mod_bmp_pos12.x) * 1.5f * Time.deltaTime), Mathf.MoveTowards(Tank_Mod_BMP.transform.position.y, mod_bmp_pos12.y, Mathf.Abs(mod_bmp_pos13.y - mod_bmp_pos12.y) * 1.5f * Time.deltaTime), Tank_Mod_BMP.transform.position.z);
        }
        else if (NewPanel_ZT == 12)
        {
            Tank_Show0.transform.position = new Vector3(0, 0, -2.4f);
            mod_bmp_pos13 = new Vector3(0.4f * (Panel2_Button1[1].transform.position.x + Panel2_Button1[2].transform.position.x), Tank_Mod_BMP.transform.position.y, Tank_Mod_BMP.transform.position.z);
            // On panel 12 the image is pinned at the same target instead of moving.
            Tank_Mod_BMP.transform.position = mod_bmp_pos13;
        }
        else if (NewPanel_ZT == 11)
        {
            Tank_Show0.transform.position = new Vector3(0, 0, -2.4f);
            // On panel 11 the image is pinned back at its recorded home.
            Tank_Mod_BMP.transform.position = mod_bmp_pos12;
        }
        else if (NewPanel_ZT == 13 || NewPanel_ZT == 1013 || NewPanel_ZT == 1014 || NewPanel_ZT == 1015 || NewPanel_ZT == 1016)
        {
            // For panel 13 and the swaps that involve it, the image is set to a fixed local spot
            // that becomes the new home.
            Tank_Show0.transform.position = new Vector3(0, 0, -2.4f);
            Tank_Mod_BMP.transform.localPosition = new Vector3(-20, 0, 700);
            mod_bmp_pos12 = Tank_Mod_BMP.transform.position;
            // This later assignment replaces the one above within the same frame, so the model
            // ends parked at x 10000 while these states last.
            Tank_Show0.transform.position = new Vector3(10000, 0, -2.4f);
        }
    }



    /// <summary>
    /// Handles the title button, the random-name button, the name confirm button and the present
    /// claim. Each check compares the sender separately, so a null sender does nothing.
    /// </summary>
    void Panel1_Button1_Call(GameObject backButton)
    {
        // The title only responds when the present dialog is not open and the name dialog has been
        // moved to positive x. While the name dialog sits at the origin, the title cannot be
        // passed.
        if (backButton == Panel1_Button1 && NewPlayer_Present_Open == false)
        {
            // Same setup as the mission-return branch in Help_Tank_Set, but reached by a tap and
            // with a sound.
            if (SetPlayerName_Transform.transform.localPosition.x > 0)
            {
                NewUI_Music.Instance.Sound_Play(1);
                Tank_Show0.transform.position = new Vector3(0.2f, 0, -2f);
                FM_PS1.enableEmission = false;
                NewPanel_ZT = 2;
                Panel2_Button1[4].gameObject.SetActive(false);
                NewPanel_Transform[11].transform.localPosition = new Vector3(0, 0, 0);
                Panel1_Button1.transform.localPosition = new Vector3(10000, 0, 0);
                Panel2_Transform1.eulerAngles = new Vector3(100, 0, 0);

                Panel2_Transform2.eulerAngles = new Vector3(260, 0, 0);

                NewPanel_Transform[2].transform.localPosition = new Vector3(0, 0, 0);

                NewPanel_Transform[0].localScale = new Vector3(0, 1, 1);
                NewPanel_Transform[8].localScale = new Vector3(0, 1, 1);
                NewPanel_Transform[9].localScale = new Vector3(0, 1, 1);
                NewPanel_Transform[11].localScale = new Vector3(0, 1, 1);
                NewPanel_Transform[14].localScale = new Vector3(0, 1, 1);
                NewPanel_Transform[17].localScale = new Vector3(0, 1, 1);
                Tank_Mod_BMP.transform.localScale = new Vector3(0, 1, 1);
                Panel2_Transform1.localScale = new Vector3(0, 1, 1);


                NewUI_MainMenu.Instance.MainMenu_Open();
            }
        }
        // Fills the name field with a random name from the same generator as the helpers.
        if (backButton == SJPlayerName_Button)
        {
            SetPlayerName_Label.text = Get_AI_Name();

        }

        // The placeholder prompt text is never accepted as a name.
        if (backButton == SetPlayerName_Button&& SetPlayerName_Label.text!= "请输入指挥官名称：")
        {
            // Length counts UTF-16 characters, so each Chinese character counts as one. "AB" is
            // too short, nine characters are too long, and 3 to 8 pass.
            if (SetPlayerName_Label.text.Length < 3)
            {
                SetPlayerName_Error_Label.text = "输入名称过短";
                SetPlayerName_Error_Label.color = new Color(1, 0, 0, 1);
            }
            else if (SetPlayerName_Label.text.Length > 8)
            {
                SetPlayerName_Error_Label.text = "输入名称过长";
                SetPlayerName_Error_Label.color = new Color(1, 0, 0, 1);
            }
            else
            {
                Debug.Log("setname!!!");
                // The profile is saved and the name is sent through MessageManager. This branch
                // neither writes the name into gameData nor closes the dialog.
                NewPanel.Instance.NewPanel_GameData.Save();
                MessageManager.Instance.SetPlayerName(SetPlayerName_Label.text);
            }
        }

        // Claiming the present hides its dialog, shows the sign-in panel and credits the profile
        // once.
        if (backButton == NewPlayer_Present_Button)
        {
            NewPlayer_Present_Open = false;
            NewPlayer_Present.transform.localPosition = new Vector3(10000, 0, 0);

            newui_sign.transform.localScale = new Vector3(1, 1, 1);

            // Grants 50,000 money, 50,000 medals, 10,000 gold and 100 reborn coins.
            NewPanel_GameData.gameData.User_Money += 50000;
            NewPanel_GameData.gameData.User_Medal += 50000;
            NewPanel_GameData.gameData.User_Gold += 10000;

            NewPanel_GameData.gameData.ReBorn_Coin += 100;

            // The flag keeps Start from offering the present again, and the save comes before the
            // fields are refreshed from the stored values.
            NewPanel_GameData.gameData.NewPlayer_Present_Get = true;
            NewPanel_GameData.Save();

            Money = NewPanel_GameData.gameData.User_Money;
            Money_label.text = "" + Money;

            Medal = NewPanel_GameData.gameData.User_Medal;
            Medal_label.text = "" + Medal;

            Gold = NewPanel_GameData.gameData.User_Gold;
            Gold_label.text = "" + Gold;

            Reborn_Coin_label.text = "" + NewPanel_GameData.gameData.ReBorn_Coin;


        }
    }

    /// <summary>
    /// Runs the shared return first, which leaves state 11, then switches to panel 17 with its
    /// halves already at 0 so it appears without the swing animation.
    /// </summary>
    public void Mission_Back_ToShop()
    {
        // Runs the shared return first; everything after it overrides the state and panel
        // placement that Mission_Back leaves.
        Mission_Back();
        NewPanel_ZT = 13;
        NewPanel_Transform[18].eulerAngles = new Vector3(0, 0, 0);
        NewPanel_Transform[19].eulerAngles = new Vector3(0, 0, 0);
        NewPanel_Transform[17].transform.localPosition = new Vector3(0, 0, 0);
        NewPanel_Transform[11].transform.localPosition = new Vector3(10000, 0, 0);
        NewPanel_Transform[14].transform.localPosition = new Vector3(10000, 0, 0);
        Panel2_Transform1.localScale = new Vector3(0, 1, 1);
    }

    /// <summary>
    /// Rebuilds the tank preview, collapses both mission pages, hides the KH panel and informs the
    /// main menu. It then snaps panel 11 open with flat halves and parks panels 14 and 17.
    /// </summary>
    public void Mission_Back()
    {

        Tank_Show(NewPanel_Tank);
        NewPanel_Transform[8].localScale = new Vector3(0, 1, 1);
        NewPanel_Transform[9].localScale = new Vector3(0, 1, 1);
        // A y of 10000 moves the KH panel off-screen; the mission list brings it back to y −65.
        KH_transform.localPosition = new Vector3(0, 10000, 700);
        NewUI_MainMenu.Instance.MainTank_CallBack(null);
        NewPanel_ZT = 11;
        NewPanel_Transform[12].eulerAngles = new Vector3(0, 0, 0);
        NewPanel_Transform[13].eulerAngles = new Vector3(0, 0, 0);
        NewPanel_Transform[14].transform.localPosition = new Vector3(10000, 0, 0);
        NewPanel_Transform[17].transform.localPosition = new Vector3(10000, 0, 0);

    }

    /// <summary>
    /// True while a store or go-to-store prompt is open. Most click handlers test it first so
    /// clicks on the screens behind are ignored.
    /// </summary>
    public bool BuyBuyBuy_0;
    int buybuybuy_kind;
    public UILabel BuyBuyBuy_Title;
    /// <summary>
    /// Two-step hand-off to the store: GotoBuyBuyBuy keeps the kind in GotoBuyKind0, confirming the
    /// prompt copies it into GotoBuyKind, and the store loop in the same click opens that page and
    /// clears both.
    /// </summary>
    string gotolabel;
    int GotoBuyKind;
    int GotoBuyKind0;
    public GameObject[] BuyBuyBuy_Button = new GameObject[8];
    public GameObject[] BuyBuyBuy_BuyButton = new GameObject[8];
    public UISprite[] BuyBuyBuy_Thing = new UISprite[8];
    public UILabel[] BuyBuyBuy_Num = new UILabel[8];
    public UILabel[] BuyBuyBuy_Cost = new UILabel[8];
    int[] buybuybuy_num = new int[8];
    int[] buybuybuy_cost = new int[8];

    /// <summary>
    /// Shows the "not enough X, go to its store?" prompt for kinds 1–5: stamina, reborn coins,
    /// medals, money and gold. Any other kind leaves the name empty. The colliders behind are
    /// disabled and BuyBuyBuy_0 blocks other clicks until the prompt is answered.
    /// </summary>
    public void GotoBuyBuyBuy(int kind)
    {
        gotolabel = "";
        switch (kind)
        {
            case 1:
                gotolabel = "体力";
                break;
            case 2:
                gotolabel = "复活币";
                break;
            case 3:
                gotolabel = "勋章";
                break;
            case 4:
                gotolabel = "钞票";
                break;
            case 5:
                gotolabel = "金条";
                break;
        }

        // The text has a line break after the shortage sentence.
        GotoBuyBuyBuy_Label.text = "" + gotolabel + "不足!\n进入" + gotolabel + "购买页面?";


        GotoBuyBuyBuy_Transform.localPosition = new Vector3(0, 0, 0);
        KH_Collider1.enabled = false;
        KH_Collider2.enabled = false;
        // Set here as well as by the store itself, so the prompt blocks the same buttons as the
        // store.
        BuyBuyBuy_0 = true;
        GotoBuyKind0 = kind;

    }

    /// <summary>
    /// With re0 true, adds the gold of offer i to the saved balance, saves, and refreshes the field
    /// and label. With false it does nothing.
    /// </summary>
    void GetGold(bool re0, int i)
    {
        if (re0)
        {
            SetMessage("购买成功，获得金条" + buybuybuy_num[i] + "");
            NewPanel_GameData.gameData.User_Gold = NewPanel_GameData.gameData.User_Gold + buybuybuy_num[i];
            NewPanel_GameData.Save();

            Gold = NewPanel_GameData.gameData.User_Gold;
            Gold_label.text = "" + NewPanel_GameData.gameData.User_Gold;
        }
    }




    /// <summary>
    /// Shop_kind is 1 for items and 2 for weapons. Shop_Choose is (kind − 1) × 10 + box + 1, giving
    /// 1–6 or 11–16. Shop_Choose_Cost holds the total for the current quantity, and Shop_Choose_Num
    /// is the quantity, from 1 to 99.
    /// </summary>
    public int Shop_kind;
    public int Shop_Choose;
    public int Shop_Choose_Cost;
    public int Shop_Choose_Num;

    /// <summary>
    /// Applies a whole-tank unlock. Only money (kind 2) or gold (kind 3) is deducted here, and
    /// other price kinds deduct nothing in this method. The unlock is written into the save and the
    /// server record, the preview is rebuilt, and everything is saved last.
    /// </summary>
    public void Tank_UnLock_Buy()
    {

        OpenLockManage.Instance.SetTankUnLock_PS();

        // The price and kind were set by Tank_Locked when the dialog was filled.
        if (tank_openlock_buykind == 2)
        {
            Money -= tank_openlock_buymoney;
            NewPanel_GameData.gameData.User_Money = Money;
        }

        if (tank_openlock_buykind == 3)
        {
            Gold -= tank_openlock_buymoney;
            NewPanel_GameData.gameData.User_Gold = Gold;
        }

        NewUI_Tank.Instance.ButtonLock();

        // The local flag and the server-side record both change, so Tank_Show sees the tank as
        // unlocked and reads its slot data from the record.
        NewPanel_GameData.gameData.Player_Tank_LockOpen[NewPanel_Tank] = 1;
        MessageManager.Instance.Get_user_tank_there(NewPanel_Tank).state = 0;

        Now_Choose_Tank_Lock = false;

        OpenLockManage.Instance.All_Check();
        Tank_Show(NewPanel_Tank);
        NewPanel_GameData.Save();
    }

    /// <summary>
    /// Applies an item-slot purchase for slot wz (1–4): deducts the price, closes the dialog, marks
    /// the slot bought in the tank record and raises its usable slot count before rebuilding the
    /// preview.
    /// </summary>
    public void TankBar_UnLock_Buy()
    {

        OpenLockManage.Instance.SetTankUnLock_PS();

        if (tank_openlock_buykind == 2)
        {
            Money -= tank_openlock_buymoney;
            NewPanel_GameData.gameData.User_Money = Money;
        }

        if (tank_openlock_buykind == 3)
        {
            Gold -= tank_openlock_buymoney;
            NewPanel_GameData.gameData.User_Gold = Gold;
        }

        // The dialog is closed before the record changes so the rebuilt slots show the new state.
        Tank_Bar_Buy_Transform.SetActive(false);

        // Sets the chosen slot's bar value to 0. Tank_Show treats −2 as locked and −1 as buyable,
        // so 0 shows neither icon.
        switch (wz)
        {
            case 1:
                MessageManager.Instance.Get_user_tank_there(NewPanel_Tank).bar1 = 0;
                break;
            case 2:
                MessageManager.Instance.Get_user_tank_there(NewPanel_Tank).bar2 = 0;
                break;
            case 3:
                MessageManager.Instance.Get_user_tank_there(NewPanel_Tank).bar3 = 0;
                break;
            case 4:
                MessageManager.Instance.Get_user_tank_there(NewPanel_Tank).bar4 = 0;
                break;
        }
        // Tank_Show copies this count into barnum, which decides how many slots light up and
        // accept items.
        MessageManager.Instance.Get_user_tank_there(NewPanel_Tank).barnum++;

        OpenLockManage.Instance.All_Check();
        Tank_Show(NewPanel_Tank);
        NewPanel_GameData.Save();

    }

    /// <summary>
    /// Main navigation buttons. Index i targets state 10 + i: 1 for the tank panel, 2 for panel 14,
    /// 3 for panel 17 and 4 for the mission list.
    /// </summary>
    public GameObject[] Panel2_Button1 = new GameObject[5];
    public GameObject[] KH_Panel2_Button1 = new GameObject[5];
    public UILabel[] Panel2_Button1_Label = new UILabel[5];
    public GameObject[] Panel2_Button2 = new GameObject[5];
    public GameObject[] Panel15_Button1 = new GameObject[5];
    public GameObject[] Panel16_Button1 = new GameObject[5];
    public GameObject[] Panel17_Button1 = new GameObject[6];

    /// <summary>
    /// Large click dispatcher for dialogs, the store, the main navigation, mission cards,
    /// difficulty, page turns, the card buttons and battle start. Each block tests the sender on
    /// its own, so one click can pass through more than one block, as the go-to-store hand-off
    /// does.
    /// </summary>
    private void Panel2_Button1_Call(GameObject backButton)
    {
        if (backButton == BoxToShop_Back)
        {
            BoxToShop.transform.localPosition = new Vector3(10000, 0, 0);
        }

        if (backButton == BoxToShop_QR)
        {
            BoxToShop.transform.localPosition = new Vector3(10000, 0, 0);

            NewUI_MainMenu.Instance.NewShop_Open();
        }


        // The dialog opens only when Tank_Locked found the unlock conditions met.
        if (backButton == Tank_OpenLock && Tank_OpenLock_Can)
        {
            Tank_OpenLock_Transform.localPosition = new Vector3(0, 0, 0);
            Tank_OpenLock_0 = true;
        }

        // The balance is checked locally and only the request is sent with (0, tank, 0). The
        // deduction happens later in Tank_UnLock_Buy. Price kinds other than 2 and 3 send nothing.
        if (backButton == Tank_OpenLock_QR)
        {
            Tank_OpenLock_Transform.localPosition = new Vector3(10000, 0, 0);
            Tank_OpenLock_0 = false;

            // A shortage shows a toast and opens the matching go-to-store prompt: kind 4 for money
            // and 5 for gold.
            if (tank_openlock_buykind == 2)
            {
                if (Money >= tank_openlock_buymoney)
                {
                    MessageManager.Instance.Send_LockUnlock_Buy(0, NewPanel_Tank, 0);

                }
                else
                {
                    SetMessage("购买失败，钞票数量不足");
                    GotoBuyBuyBuy(4);
                }
            }
            else if (tank_openlock_buykind == 3)
            {
                if (Gold >= tank_openlock_buymoney)
                {
                    MessageManager.Instance.Send_LockUnlock_Buy(0, NewPanel_Tank, 0);

                }
                else
                {
                    SetMessage("购买失败，金条数量不足");
                    GotoBuyBuyBuy(5);
                }
            }
        }

        if (backButton == Tank_OpenLock_Back)
        {
            Tank_OpenLock_Transform.localPosition = new Vector3(10000, 0, 0);
            Tank_OpenLock_0 = false;
        }

        // Closing the store restores the KH colliders except in state 17, where the mission card
        // keeps them off until it closes.
        if (backButton == BuyBuyBuy_Close_Button)
        {
            BuyBuyBuy_Transform.localPosition = new Vector3(10000, 0, 0);
            BuyBuyBuy_0 = false;
            // In state 17 the card's close button re-enables these colliders instead.
            if (NewPanel_ZT != 17)
            {
                KH_Collider1.enabled = true;
                KH_Collider2.enabled = true;
            }

        }
        if (backButton == GotoBuyBuyBuy_Back)
        {
            GotoBuyBuyBuy_Transform.localPosition = new Vector3(10000, 0, 0);
            BuyBuyBuy_0 = false;
            if (NewPanel_ZT != 17)
            {
                KH_Collider1.enabled = true;
                KH_Collider2.enabled = true;
            }
        }
        // Confirming only parks the prompt and passes the kind on. The store loop further down in
        // this same call opens the page.
        if (backButton == GotoBuyBuyBuy_QR)
        {
            GotoBuyBuyBuy_Transform.localPosition = new Vector3(10000, 0, 0);
            GotoBuyKind = GotoBuyKind0;
        }
        // Store offers 0–7. Every offer is paid in gold, and the request includes the offer's
        // amount and price.
        for (int i = 0; i < 8; i++)
        {
            if (backButton == BuyBuyBuy_BuyButton[i])
            {


                // Kind 5 has no offers to buy here.
                if (buybuybuy_kind == 5)
                {
                }
                else
                {

                    // The price is checked against local gold; the balance itself changes when the
                    // server's reply is applied elsewhere.
                    if (Gold >= buybuybuy_cost[i])
                    {
                        // Shared page for kinds 1 and 2: offers 0–3 send ids 11–14 with category
                        // 1001, and offers 4–6 send ids 21–23 with category 1002. Offer 7 sends
                        // nothing.
                        if (buybuybuy_kind == 1 || buybuybuy_kind == 2)
                        {
                            if (i < 4)
                            {
                                int a = i;
                                switch (a)
                                {
                                    case 0:
                                        MessageManager.Instance.netShop(11, 1001, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;
                                    case 1:
                                        MessageManager.Instance.netShop(12, 1001, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;
                                    case 2:
                                        MessageManager.Instance.netShop(13, 1001, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;
                                    case 3:
                                        MessageManager.Instance.netShop(14, 1001, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;

                                }

                            }
                            else
                            {
                                int a = i;
                                switch (a)
                                {
                                    case 4:
                                        MessageManager.Instance.netShop(21, 1002, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;
                                    case 5:
                                        MessageManager.Instance.netShop(22, 1002, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;
                                    case 6:
                                        MessageManager.Instance.netShop(23, 1002, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;

                                }
                            }

                        }
                        else if (buybuybuy_kind == 4)
                        {
                            // On the money page, offers 0–3 send ids 1–4 with category 1004.
                            if (i < 4)
                            {
                                int a = i;
                                switch (a)
                                {
                                    case 0:
                                        MessageManager.Instance.netShop(1, 1004, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;
                                    case 1:
                                        MessageManager.Instance.netShop(2, 1004, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;
                                    case 2:
                                        MessageManager.Instance.netShop(3, 1004, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;
                                    case 3:
                                        MessageManager.Instance.netShop(4, 1004, buybuybuy_num[a], buybuybuy_cost[a]);
                                        break;

                                }
                            }
                            else
                            {
                                // Offers 4 and up on this page credit medals locally and save. The
                                // page hides those four entries.
                                SetMessage("购买成功，获得勋章" + buybuybuy_num[i] + "");
                                NewPanel_GameData.gameData.User_Medal = NewPanel_GameData.gameData.User_Medal + buybuybuy_num[i];
                                NewPanel_GameData.Save();

                                Medal = NewPanel_GameData.gameData.User_Medal;
                                Medal_label.text = "" + NewPanel_GameData.gameData.User_Medal;
                            }

                        }

                    }
                    else
                    {
                        // A gold shortage opens the gold go-to-store prompt.
                        SetMessage("购买失败，金条数量不足");
                        GotoBuyBuyBuy(5);
                    }
                }

            }
        }
        // Opens the store. A direct click on store button 0, 1 or 3 opens kind 1, 2 or 4, while
        // button 2 is skipped. A pending GotoBuyKind opens that kind on the first pass of the loop
        // and is cleared there, so later passes do not reopen it.
        for (int i = 0; i < 4; i++)
        {

            if ((backButton == BuyBuyBuy_Button[i] && i != 2) || GotoBuyKind > 0)
            {
                KH_Collider1.enabled = false;
                KH_Collider2.enabled = false;
                BuyBuyBuy_0 = true;

                // Button i opens kind i + 1 unless a pending kind replaces it.
                buybuybuy_kind = i + 1;
                if (GotoBuyKind > 0)
                {
                    buybuybuy_kind = GotoBuyKind;
                }
                BuyBuyBuy_Transform.localPosition = new Vector3(0, 0, 0);

                // Kinds 1 and 2 share a page: four stamina offers in entries 0–3 and three
                // reborn-coin offers in 4–6, with amounts and prices taken from MessageManager.
                if (buybuybuy_kind == 1 || buybuybuy_kind == 2)
                {
                    BuyBuyBuy_Title.text = "购买行动力/复活币";
                    for (int j = 0; j < 4; j++)
                    {
                        BuyBuyBuy_Thing[j].spriteName = "体力";

                        BuyBuyBuy_Thing[j].gameObject.SetActive(true);
                        BuyBuyBuy_Thing[j + 4].spriteName = "复活币";

                        BuyBuyBuy_Thing[j + 4].gameObject.SetActive(true);
                    }
                    // Entry 7 is hidden on this page. The label loop still writes all eight
                    // entries, and entry 7's arrays are left unfilled here.
                    BuyBuyBuy_Thing[7].gameObject.SetActive(false);

                    buybuybuy_num[0] = MessageManager.Instance.Num_Life[0];
                    buybuybuy_cost[0] = MessageManager.Instance.Price_Life[0];

                    buybuybuy_num[1] = MessageManager.Instance.Num_Life[1];
                    buybuybuy_cost[1] = MessageManager.Instance.Price_Life[1];

                    buybuybuy_num[2] = MessageManager.Instance.Num_Life[2];
                    buybuybuy_cost[2] = MessageManager.Instance.Price_Life[2];

                    buybuybuy_num[3] = MessageManager.Instance.Num_Life[3];
                    buybuybuy_cost[3] = MessageManager.Instance.Price_Life[3];

                    buybuybuy_num[4] = MessageManager.Instance.Num_Corn[0];
                    buybuybuy_cost[4] = MessageManager.Instance.Price_Corn[0];

                    buybuybuy_num[5] = MessageManager.Instance.Num_Corn[1];
                    buybuybuy_cost[5] = MessageManager.Instance.Price_Corn[1];

                    buybuybuy_num[6] = MessageManager.Instance.Num_Corn[2];
                    buybuybuy_cost[6] = MessageManager.Instance.Price_Corn[2];

                    // The amount shows as "+n" and the price carries the gold unit.
                    for (int j = 0; j < 8; j++)
                    {
                        BuyBuyBuy_Num[j].text = "+" + buybuybuy_num[j];
                        BuyBuyBuy_Cost[j].text = buybuybuy_cost[j] + "金条";
                    }
                }
                else if (buybuybuy_kind == 4)
                {
                    // The money page fills only entries 0–3.
                    BuyBuyBuy_Title.text = "购买钞票";
                    for (int j = 0; j < 8; j++)
                    {
                        BuyBuyBuy_Thing[j].spriteName = "钞票";

                        BuyBuyBuy_Thing[j].gameObject.SetActive(true);
                    }


                    // After showing all eight, entries 4–7 are hidden again.
                    BuyBuyBuy_Thing[4].gameObject.SetActive(false);
                    BuyBuyBuy_Thing[5].gameObject.SetActive(false);
                    BuyBuyBuy_Thing[6].gameObject.SetActive(false);
                    BuyBuyBuy_Thing[7].gameObject.SetActive(false);




                    buybuybuy_num[0] = MessageManager.Instance.Num_Money[0];
                    buybuybuy_cost[0] = MessageManager.Instance.Price_Money[0];

                    buybuybuy_num[1] = MessageManager.Instance.Num_Money[1];
                    buybuybuy_cost[1] = MessageManager.Instance.Price_Money[1];

                    buybuybuy_num[2] = MessageManager.Instance.Num_Money[2];
                    buybuybuy_cost[2] = MessageManager.Instance.Price_Money[2];

                    buybuybuy_num[3] = MessageManager.Instance.Num_Money[3];
                    buybuybuy_cost[3] = MessageManager.Instance.Price_Money[3];
                    for (int j = 0; j < 4; j++)
                    {
                        BuyBuyBuy_Num[j].text = "+" + buybuybuy_num[j];
                        BuyBuyBuy_Cost[j].text = buybuybuy_cost[j] + "金条";
                    }
                }


                // Both hand-off fields are cleared so the next click does not reopen the store.
                GotoBuyKind = 0;
                GotoBuyKind0 = 0;
            }
            // Navigation and mission cards are ignored while a store prompt is open, and
            // navigation also while the unlock dialog is open.
            if (!BuyBuyBuy_0 && !Tank_OpenLock_0)
            {

                if (backButton == Panel2_Button1[i])
                {
                    Debug.Log(111);
                    NewUI_Music.Instance.Sound_Play(1);
                    // Below the list states, pressing a different panel's button picks the
                    // animated swap for that pair, such as 11→12 giving 1012. Pairs without a
                    // swap, including the list and any jump from state 2, take the target state
                    // directly.
                    if (NewPanel_ZT < 14 && NewPanel_ZT != 10 + i)
                    {
                        if (NewPanel_ZT == 11 && 10 + i == 12)
                        {
                            NewPanel_ZT = 1012;
                        }
                        else if (NewPanel_ZT == 12 && 10 + i == 11)
                        {
                            NewPanel_ZT = 1011;
                        }
                        else if (NewPanel_ZT == 11 && 10 + i == 13)
                        {
                            NewPanel_ZT = 1013;
                        }
                        else if (NewPanel_ZT == 12 && 10 + i == 13)
                        {
                            NewPanel_ZT = 1014;
                        }
                        else if (NewPanel_ZT == 13 && 10 + i == 11)
                        {
                            NewPanel_ZT = 1015;
                        }
                        else if (NewPanel_ZT == 13 && 10 + i == 12)
                        {
                            NewPanel_ZT = 1016;
                        }
                        else
                        {
                            NewPanel_ZT = 10 + i;
                        }
                        // Panel 11 is set up closed at ±180, so state 11 swings it open, and the
                        // preview is rebuilt.
                        if (NewPanel_ZT == 11)
                        {
                            mission11_jd1 = 180;
                            mission11_jd2 = -180;
                            NewPanel_Transform[12].eulerAngles = new Vector3(0, 0, mission11_jd1);
                            NewPanel_Transform[13].eulerAngles = new Vector3(0, 0, mission11_jd2);

                            Tank_Show(NewPanel_Tank);
                            NewPanel_Transform[11].transform.localPosition = new Vector3(0, 0, 0);
                        }
                        if (NewPanel_ZT == 12)
                        {
                            mission12_jd1 = 180;
                            mission12_jd2 = -180;
                            NewPanel_Transform[15].eulerAngles = new Vector3(0, mission12_jd1, 0);
                            NewPanel_Transform[16].eulerAngles = new Vector3(0, mission12_jd2, 0);

                            NewPanel_Transform[14].transform.localPosition = new Vector3(0, 0, 0);

                        }
                        // Panel 17 ends up open at once: Mission_Back runs, and state 13 is forced
                        // with flat halves while panels 11 and 14 are parked.
                        if (NewPanel_ZT == 13)
                        {
                            NewPanel_Transform[18].eulerAngles = new Vector3(0, mission13_jd1, 0);
                            NewPanel_Transform[19].eulerAngles = new Vector3(0, mission13_jd2, 0);

                            NewPanel_Transform[17].transform.localPosition = new Vector3(0, 0, 0);
                            Mission_Back();
                            NewPanel_ZT = 13;
                            NewPanel_Transform[18].eulerAngles = new Vector3(0, 0, 0);
                            NewPanel_Transform[19].eulerAngles = new Vector3(0, 0, 0);
                            NewPanel_Transform[17].transform.localPosition = new Vector3(0, 0, 0);
                            NewPanel_Transform[11].transform.localPosition = new Vector3(10000, 0, 0);
                            NewPanel_Transform[14].transform.localPosition = new Vector3(10000, 0, 0);
                            Panel2_Transform1.localScale = new Vector3(0, 1, 1);

                        }
                        // Opening the list while the selected tank is still locked switches to
                        // tank index 10 first.
                        if (NewPanel_ZT == 14)
                        {
                            // A locked tank is detected through the flag Tank_Locked and
                            // Tank_Opened keep.
                            if (Now_Choose_Tank_Lock)
                            {
                                NewPanel_Tank = 10;
                                Tank_Show(NewPanel_Tank);
                            }

                            NewPanel_Transform[0].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[8].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[9].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[11].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[14].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[17].localScale = new Vector3(0, 1, 1);
                            Tank_Mod_BMP.transform.localScale = new Vector3(0, 1, 1);
                            Panel2_Transform1.localScale = new Vector3(0, 1, 1);

                            KH_transform.localPosition = new Vector3(0, -65, 700);

                            Panel2_Button1[4].gameObject.SetActive(false);
                            NewPanel_Transform[8].transform.localPosition = new Vector3(250, 0, 700);

                            Tank_Show0.transform.position = new Vector3(0, 0, -2.4f);
                            Tank_Mod_BMP.transform.position = mod_bmp_pos12;



                            // An unset chapter becomes 1, and the tutorial moves from step 7 to 8
                            // before page A is filled.
                            if (NewPanel_Mission == 0)
                            {
                                NewPanel_Mission = 1;
                            }
                            if (Learn_ZT == 7)
                                Learn_ZT = 8;
                            MissionA_Set(NewPanel_Mission);

                        }
                    }
                    else if (NewPanel_ZT == 14 || NewPanel_ZT == 18 || NewPanel_ZT == 11)
                    {
                        // From the list, the mission card or the tank panel, button 2 starts the
                        // 11→12 swap animation.
                        if (i == 2)
                        {
                            NewPanel_ZT = 1012;
                        }
                        // Button 3 returns to the tank panel through Mission_Back and then jumps
                        // to panel 17.
                        if (i == 3)
                        {

                            Mission_Back();

                            if (NewPanel_ZT == 11 && 10 + i == 12)
                            {
                                NewPanel_ZT = 1012;
                            }
                            else if (NewPanel_ZT == 12 && 10 + i == 11)
                            {
                                NewPanel_ZT = 1011;
                            }
                            else if (NewPanel_ZT == 11 && 10 + i == 13)
                            {
                                NewPanel_ZT = 1013;
                            }
                            else if (NewPanel_ZT == 12 && 10 + i == 13)
                            {
                                NewPanel_ZT = 1014;
                            }
                            else if (NewPanel_ZT == 13 && 10 + i == 11)
                            {
                                NewPanel_ZT = 1015;
                            }
                            else if (NewPanel_ZT == 13 && 10 + i == 12)
                            {
                                NewPanel_ZT = 1016;
                            }
                            else
                            {
                                NewPanel_ZT = 10 + i;
                            }


                            // This assignment replaces whatever the pair chain above produced, so
                            // this branch always ends in state 13 with panel 17 open.
                            NewPanel_ZT = 13;
                            NewPanel_Transform[18].eulerAngles = new Vector3(0, 0, 0);
                            NewPanel_Transform[19].eulerAngles = new Vector3(0, 0, 0);
                            NewPanel_Transform[17].transform.localPosition = new Vector3(0, 0, 0);
                            NewPanel_Transform[11].transform.localPosition = new Vector3(10000, 0, 0);
                            NewPanel_Transform[14].transform.localPosition = new Vector3(10000, 0, 0);
                            Panel2_Transform1.localScale = new Vector3(0, 1, 1);
                        }
                        // Button 4 reopens the mission list from page A, with the same locked-tank
                        // fallback as above and tutorial step 11 moving to 12.
                        if (i == 4)
                        {
                            if (Now_Choose_Tank_Lock)
                            {
                                NewPanel_Tank = 10;
                                Tank_Show(NewPanel_Tank);
                            }
                            NewPanel_Transform[0].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[8].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[9].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[11].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[14].localScale = new Vector3(0, 1, 1);
                            NewPanel_Transform[17].localScale = new Vector3(0, 1, 1);
                            Tank_Mod_BMP.transform.localScale = new Vector3(0, 1, 1);
                            Panel2_Transform1.localScale = new Vector3(0, 1, 1);
                            KH_transform.localPosition = new Vector3(0, -65, 700);
                            Panel2_Button1[4].gameObject.SetActive(false);
                            NewPanel_Transform[8].transform.localPosition = new Vector3(250, 0, 700);
                            if (Learn_ZT == 11)
                            {
                                Learn_ZT = 12;
                            }

                            Tank_Show0.transform.position = new Vector3(0, 0, -2.4f);
                            Tank_Mod_BMP.transform.position = mod_bmp_pos12;
                            if (NewPanel_Mission == 0)
                            {
                                NewPanel_Mission = 1;
                            }
                            MissionA_Set(NewPanel_Mission);
                        }
                    }
                }
            }

            // Mission cards respond only outside the card state and while no store prompt is open.
            if (!BuyBuyBuy_0 && NewPanel_ZT != 17)
            {
                // A card counts only when its page faces within 10 degrees of the front, so clicks
                // during a page turn are dropped. DeltaAngle handles angles near 360 correctly.
                if ((backButton == Panel15_Button1[i] && Mathf.Abs(Mathf.DeltaAngle(0, NewPanel_Transform[8].eulerAngles.y)) <= 10)
                    || (backButton == Panel16_Button1[i] && Mathf.Abs(Mathf.DeltaAngle(0, NewPanel_Transform[9].eulerAngles.y)) <= 10))
                {
                    NewUI_Music.Instance.Sound_Play(1);
                    NewPanel_ZT = 17;
                    NewPanel_Transform[7].transform.localPosition = new Vector3(0, -400, 700);
                    // The card then opens from −90 degrees in state 17.
                    mission0_jd = -90;
                    i1 = i + 1;
                    Mission0_Text1.text = "Mission " + NewPanel_Mission + "-" + i1;
                    if (Screen_QH.Instance.Mission_Hard == 1)
                    {
                        Mission0_Text1.text = Mission0_Text1.text + "(困难)";
                    }

                    Mission0_BMP.spriteName = NewPanel_Mission + "-" + i1;
                    NewPanel_GameData.gameData.Data_Challenge_Mission = NewPanel_Mission;
                    // Global level index: chapter 2, card 3 gives (2 − 1) × 5 + 3 = 8. The table
                    // lookups below use that value minus 1.
                    NewPanel_GameData.gameData.Data_Challenge_MinMission = (NewPanel_Mission - 1) * 5 + i + 1;
                    NewPanel_GameData.Save();
                    // Rewards come from the level table. In hard mode the first is multiplied by
                    // 1.5 and truncated (100 becomes 150, 75 becomes 112) and the second is
                    // doubled.
                    Mission0_Thing_Num[0].text = "" + GameDictionary.Instance.GD_GD_C0[(int)(NewPanel_GameData.gameData.Data_Challenge_MinMission - 1)].Maps_Reward;
                    Mission0_Thing_Num[1].text = "" + GameDictionary.Instance.GD_GD_C0[(int)(NewPanel_GameData.gameData.Data_Challenge_MinMission - 1)].Maps_Money;
                    Mission0_Thing_Num[2].text = "0";
                    if (Screen_QH.Instance.Mission_Hard == 1)
                    {
                        Mission0_Thing_Num[0].text = "" + (int)(GameDictionary.Instance.GD_GD_C0[(int)(NewPanel_GameData.gameData.Data_Challenge_MinMission - 1)].Maps_Reward * 1.5f);
                        Mission0_Thing_Num[1].text = "" + GameDictionary.Instance.GD_GD_C0[(int)(NewPanel_GameData.gameData.Data_Challenge_MinMission - 1)].Maps_Money * 2;
                    }
                    if (NewPanel_Mission == 1)
                    {
                        if (i1 == 1)
                        {
                            Mission0_Text2.text = "在2分钟的时间内保护我方指挥部";

                        }
                        else if (i1 == 2)
                        {
                            Mission0_Text2.text = "在4分钟内解救我方士兵10人";

                        }
                        else if (i1 == 3)
                        {
                            Mission0_Text2.text = "在5分钟内摧毁5个敌方碉堡";

                        }
                        else if (i1 == 4)
                        {
                            Mission0_Text2.text = "6分钟内歼灭20个敌军";

                        }
                        else if (i1 == 5)
                        {
                            Mission0_Text2.text = "摧毁敌方BOSS单位";

                        }
                    }
                    else if (NewPanel_Mission == 2)
                    {
                        if (i1 == 1)
                        {
                            Mission0_Text2.text = "5分钟内保护野战医院并消灭20个敌军";

                        }
                        else if (i1 == 2)
                        {
                            Mission0_Text2.text = "5分钟内集合脱离部队的伞兵20人";

                        }
                        else if (i1 == 3)
                        {
                            Mission0_Text2.text = "5分钟内摧毁10个敌方碉堡";

                        }
                        else if (i1 == 4)
                        {
                            Mission0_Text2.text = "6分钟内歼灭敌军25个";

                        }
                        else if (i1 == 5)
                        {
                            Mission0_Text2.text = "摧毁敌方BOSS单位";

                        }
                    }
                }
            }
        }

        if (!BuyBuyBuy_0)
        {
            // Both pages' normal buttons set difficulty 0 and then refresh the ten markers from
            // the new value.
            if (backButton == Panel14_Button1_Hard1 || backButton == Panel14_Button2_Hard1)
            {
                Screen_QH.Instance.Mission_Hard = 0;
                if (Screen_QH.Instance.Mission_Hard == 0)
                {
                    for (int i1 = 0; i1 < 10; i1++)
                    {
                        Mission_Hard_Label[i1].text = "";
                    }
                }
                else if (Screen_QH.Instance.Mission_Hard == 1)
                {
                    for (int i1 = 0; i1 < 10; i1++)
                    {
                        Mission_Hard_Label[i1].text = "困难";
                    }
                }
            }
        }
        if (!BuyBuyBuy_0)
        {
            if (backButton == Panel14_Button1_Hard2 || backButton == Panel14_Button2_Hard2)
            {
                Screen_QH.Instance.Mission_Hard = 1;
                if (Screen_QH.Instance.Mission_Hard == 0)
                {
                    for (int i1 = 0; i1 < 10; i1++)
                    {
                        Mission_Hard_Label[i1].text = "";
                    }
                }
                else if (Screen_QH.Instance.Mission_Hard == 1)
                {
                    for (int i1 = 0; i1 < 10; i1++)
                    {
                        Mission_Hard_Label[i1].text = "困难";
                    }
                }
            }
        }


        // Left turns to the previous chapter only above chapter 1. The turn count's parity flips,
        // and new_challenge is set so the incoming page is filled once.
        if (!BuyBuyBuy_0)
        {
            if (backButton == Panel14_Button1_Left || backButton == Panel14_Button2_Left)
            {
                NewUI_Music.Instance.Sound_Play(1);
                // At chapter 1 the press only plays the sound.
                if (NewPanel_Mission > 1)
                {
                    NewPanel_ZT = 15;
                    panel14_challenge_x++;
                    NewPanel_Mission--;
                    if (NewPanel_ZT == 15)
                    {
                        new_challenge = true;
                    }
                    else if (NewPanel_ZT == 16)
                    {
                        new_challenge = true;
                    }
                }
            }
        }

        if (!BuyBuyBuy_0)
        {
            // Right turns to the next chapter only below chapter 8, with the same parity flip and
            // fill flag.
            if (backButton == Panel14_Button1_Right || backButton == Panel14_Button2_Right)
            {
                NewUI_Music.Instance.Sound_Play(1);
                if (NewPanel_Mission < 8)
                {
                    NewPanel_ZT = 16;
                    panel14_challenge_x++;
                    NewPanel_Mission++;
                    if (NewPanel_ZT == 15)
                    {
                        new_challenge = true;
                    }
                    else if (NewPanel_ZT == 16)
                    {
                        new_challenge = true;
                    }
                }
            }
        }
        // Back from page 8 goes to state 25 and from page 9 to 26, and the turn count is advanced
        // in both cases.
        if (!BuyBuyBuy_0 && backButton == Panel15_Back && NewPanel_ZT != 17)
        {
            NewPanel_ZT = 25;
            panel14_challenge_x++;
            NewUI_Music.Instance.Sound_Play(1);
        }
        else if (!BuyBuyBuy_0 && backButton == Panel16_Back && NewPanel_ZT != 17)
        {
            NewPanel_ZT = 26;
            panel14_challenge_x++;
            NewUI_Music.Instance.Sound_Play(1);
        }

        else if (!BuyBuyBuy_0 && backButton == Panel17_Button1[0])
        {
            // Closes the mission card with state 18 and gives the KH colliders back.
            NewPanel_ZT = 18;
            NewUI_Music.Instance.Sound_Play(1);
            KH_Collider1.enabled = true;
            KH_Collider2.enabled = true;
        }
        else if (!BuyBuyBuy_0 && backButton == Panel17_Button1[5])
        {
            // Starts the chosen level: the star condition is read, and then a battle request goes
            // out with the level index, the tank and the four equipped item codes from the save.
            Screen_QH.Instance.getStarCondition();
            Debug.Log("PVP！");
            NewUI_Music.Instance.Sound_Play(1);



            Debug.Log("所选关卡" + NewPanel_GameData.gameData.Data_Challenge_MinMission);
            Debug.Log("所选坦克" + NewPanel_Tank);



            MessageManager.Instance.Send_FightBegin0("Normal", NewPanel_GameData.gameData.Data_Challenge_MinMission, NewPanel_Tank,
                NewPanel_GameData.gameData.User_Bag_Box[0], NewPanel_GameData.gameData.User_Bag_Box[1], NewPanel_GameData.gameData.User_Bag_Box[2], NewPanel_GameData.gameData.User_Bag_Box[3]);

            // The stats from the last Tank_ShuJu_Change and the in-memory balances are written
            // into the save before it is stored, so the battle scene reads the current values.
            NewPanel_GameData.gameData.Player_Tank_Kind = NewPanel_Tank;
            NewPanel_GameData.gameData.Game_Player_Tank_Life = tank_life;
            NewPanel_GameData.gameData.Game_Player_Tank_Att = tank_att;
            NewPanel_GameData.gameData.Game_Player_Tank_Speed = tank_speed;
            NewPanel_GameData.gameData.User_Money = Money;
            NewPanel_GameData.gameData.User_Medal = Medal;
            NewPanel_GameData.gameData.User_Gold = Gold;
            NewPanel_GameData.Save();

        }

    }

    /// <summary>
    /// Prepares a tutorial battle with level index 0: copies the current tank's stats and balances,
    /// saves, stamps the time and loads the scene named "Fight PVP 0".
    /// </summary>
    public void GotoLearnPVP()
    {
        NewPanel_GameData.gameData.Player_Tank_Kind = NewPanel_Tank;
        NewPanel_GameData.gameData.Game_Player_Tank_Life = tank_life;
        NewPanel_GameData.gameData.Game_Player_Tank_Att = tank_att;
        NewPanel_GameData.gameData.Game_Player_Tank_Speed = tank_speed;

        NewPanel_GameData.gameData.Data_Challenge_MinMission = 0;

        NewPanel_GameData.gameData.User_Money = Money;
        NewPanel_GameData.gameData.User_Medal = Medal;
        NewPanel_GameData.gameData.User_Gold = Gold;

        NewPanel_GameData.Save();
        SaveTime();


        // The scene switch comes last so the save and time stamp are written before leaving.
        Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
    }

    /// <summary>
    /// Prepares a survival battle with level index 10001, then saves, stamps the time and loads the
    /// same battle scene.
    /// </summary>
    public void servivalBattle()
    {
        NewPanel_GameData.gameData.Data_Challenge_MinMission = 10001;

        NewPanel_GameData.gameData.Player_Tank_Kind = NewPanel_Tank;
        NewPanel_GameData.gameData.Game_Player_Tank_Life = tank_life;
        NewPanel_GameData.gameData.Game_Player_Tank_Att = tank_att;
        NewPanel_GameData.gameData.Game_Player_Tank_Speed = tank_speed;


        NewPanel_GameData.gameData.User_Money = Money;
        NewPanel_GameData.gameData.User_Medal = Medal;
        NewPanel_GameData.gameData.User_Gold = Gold;

        NewPanel_GameData.Save();
        SaveTime();


        Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
    }

    /// <summary>
    /// Prepares an activity battle whose level index depends on the activity kind string: 10003 for
    /// one kind and 10002 for the other, since rnd ends as 0. Any other kind keeps the previous
    /// index.
    /// </summary>
    public void RobBattleBattle()
    {
        int rnd = UnityEngine.Random.Range(0, 2);
        rnd = 0;
        if (MessageManager.Instance.Acticity_Kind == "石油")
        {
            NewPanel_GameData.gameData.Data_Challenge_MinMission = 10003+ rnd;
        }
        else if (MessageManager.Instance.Acticity_Kind == "黄金")
        {
            NewPanel_GameData.gameData.Data_Challenge_MinMission = 10002+ rnd;
        }
        // The tank stats and balances are copied the same way as in the other battle launchers
        // before saving.
        NewPanel_GameData.gameData.Player_Tank_Kind = NewPanel_Tank;
        NewPanel_GameData.gameData.Game_Player_Tank_Life = tank_life;
        NewPanel_GameData.gameData.Game_Player_Tank_Att = tank_att;
        NewPanel_GameData.gameData.Game_Player_Tank_Speed = tank_speed;


        NewPanel_GameData.gameData.User_Money = Money;
        NewPanel_GameData.gameData.User_Medal = Medal;
        NewPanel_GameData.gameData.User_Gold = Gold;

        NewPanel_GameData.Save();
        SaveTime();


        Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
    }


    /// <summary>
    /// Same as GotoLearnPVP, but the battle mode is also set to Normal first.
    /// </summary>
    public void Learn_IntoPVP()
    {
        MessageManager.Instance.PVP_kind = "Normal";
        NewPanel_GameData.gameData.Player_Tank_Kind = NewPanel_Tank;
        NewPanel_GameData.gameData.Game_Player_Tank_Life = tank_life;
        NewPanel_GameData.gameData.Game_Player_Tank_Att = tank_att;
        NewPanel_GameData.gameData.Game_Player_Tank_Speed = tank_speed;
        NewPanel_GameData.gameData.Data_Challenge_MinMission = 0;

        NewPanel_GameData.gameData.User_Money = Money;
        NewPanel_GameData.gameData.User_Medal = Medal;
        NewPanel_GameData.gameData.User_Gold = Gold;

        NewPanel_GameData.Save();
        SaveTime();

        Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
    }



    /// <summary>
    /// Opens the mission card for 0-based card i of the current chapter without any sender checks:
    /// the colliders go off, state 17 swings the card in, and the level index, stars, rewards and
    /// texts are filled.
    /// </summary>
    public void Choose_Mission(int i)
    {
        KH_Collider1.enabled = false;
        KH_Collider2.enabled = false;

        NewUI_Music.Instance.Sound_Play(1);
        NewPanel_ZT = 17;
        NewPanel_Transform[7].transform.localPosition = new Vector3(0, -400, 700);
        mission0_jd = -90;
        // i1 is the 1-based card number used in the labels.
        i1 = i + 1;
        Mission0_Text1.text = "" + NewPanel_Mission + "-" + i1;



        // Chapter parity picks one of two picture sets: chapter 1 uses "2-n", chapter 2 uses
        // "1-n", chapter 3 "2-n" again.
        int x = NewPanel_Mission % 2 + 1;



        Mission0_BMP.spriteName = x + "-" + i1;
        NewPanel_GameData.gameData.Data_Challenge_Mission = NewPanel_Mission;
        // Global index as in the list handler: chapter 4, card 5 gives 20.
        NewPanel_GameData.gameData.Data_Challenge_MinMission = (NewPanel_Mission - 1) * 5 + i + 1;

        // The star labels take the global index, and SetStarLabel has texts for indices 1–20.
        SetStarLabel(NewPanel_GameData.gameData.Data_Challenge_MinMission);

        NewPanel_GameData.Save();
        // The level table is indexed by global index minus 1, and in hard mode the first reward is
        // multiplied by 1.5 and truncated while the money is doubled.
        Mission0_Thing_Num[0].text = "" + GameDictionary.Instance.GD_GD_C0[(int)(NewPanel_GameData.gameData.Data_Challenge_MinMission - 1)].Maps_Reward;
        Mission0_Thing_Num[1].text = "" + GameDictionary.Instance.GD_GD_C0[(int)(NewPanel_GameData.gameData.Data_Challenge_MinMission - 1)].Maps_Money;
        Mission0_Thing_Num[2].text = "0";
        if (Screen_QH.Instance.Mission_Hard == 1)
        {
            Mission0_Thing_Num[0].text = "" + (int)(GameDictionary.Instance.GD_GD_C0[(int)(NewPanel_GameData.gameData.Data_Challenge_MinMission - 1)].Maps_Reward * 1.5f);
            Mission0_Thing_Num[1].text = "" + GameDictionary.Instance.GD_GD_C0[(int)(NewPanel_GameData.gameData.Data_Challenge_MinMission - 1)].Maps_Money * 2;
        }

        // Chapters 1–4 add a goal line and a named suffix to the title. Chapters 5–8 keep the bare
        // "chapter-card" title and the goal text from before.
        if (NewPanel_Mission == 1)
        {
            if (i1 == 1)
            {
                Mission0_Text2.text = "歼灭敌军战车10辆";
                Mission0_Text1.text = Mission0_Text1.text + "【佯攻加莱】";
            }
            else if (i1 == 2)
            {
                Mission0_Text2.text = "收集5分诺曼底海滩的土质样本";
                Mission0_Text1.text = Mission0_Text1.text + "【收集样本】";
            }
            else if (i1 == 3)
            {
                Mission0_Text2.text = "摧毁德军的飞机10架";
                Mission0_Text1.text = Mission0_Text1.text + "【折翼行动】";
            }
            else if (i1 == 4)
            {
                Mission0_Text2.text = "摧毁4个敌方岸防炮";
                Mission0_Text1.text = Mission0_Text1.text + "【突破壁垒】";
            }
            else if (i1 == 5)
            {
                Mission0_Text2.text = "歼灭敌军战车15辆";
                Mission0_Text1.text = Mission0_Text1.text + "【奥马哈攻势-1】";
            }
        }
        else if (NewPanel_Mission == 2)
        {
            if (i1 == 1)
            {
                Mission0_Text2.text = "摧毁敌军堡垒";
                Mission0_Text1.text = Mission0_Text1.text + "【奥马哈攻势-2】";
            }
            else if (i1 == 2)
            {
                Mission0_Text2.text = "消灭敌军boss虎式坦克";
                Mission0_Text1.text = Mission0_Text1.text + "【驯虎者】";
            }
            else if (i1 == 3)
            {
                Mission0_Text2.text = "保护指挥部1分30秒";
                Mission0_Text1.text = Mission0_Text1.text + "【滩头决战-1】";
            }
            else if (i1 == 4)
            {
                Mission0_Text2.text = "歼灭敌军战车15辆";
                Mission0_Text1.text = Mission0_Text1.text + "【滩头决战-2】";
            }
            else if (i1 == 5)
            {
                Mission0_Text2.text = "集合脱离部队的伞兵10人";
                Mission0_Text1.text = Mission0_Text1.text + "【敌后集结】";
            }
        }
        else if (NewPanel_Mission == 3)
        {
            if (i1 == 1)
            {
                Mission0_Text2.text = "摧毁5个高炮阵地";
                Mission0_Text1.text = Mission0_Text1.text + "【制空权】";
            }
            else if (i1 == 2)
            {
                Mission0_Text2.text = "摧毁敌军桥梁";
                Mission0_Text1.text = Mission0_Text1.text + "【夺桥】";
            }
            else if (i1 == 3)
            {
                Mission0_Text2.text = "生存1分30秒";
                Mission0_Text1.text = Mission0_Text1.text + "【阻击】";
            }
            else if (i1 == 4)
            {
                Mission0_Text2.text = "1分钟内消灭歼灭敌军战车15辆";
                Mission0_Text1.text = Mission0_Text1.text + "【佯攻卡昂】";
            }
            else if (i1 == 5)
            {
                Mission0_Text2.text = "在5个地点摘除德军军旗";
                Mission0_Text1.text = Mission0_Text1.text + "【圣索沃大捷】";
            }
        }
        else if (NewPanel_Mission == 4)
        {
            if (i1 == 1)
            {
                Mission0_Text2.text = "保护野战医院并消灭20个敌军";
                Mission0_Text1.text = Mission0_Text1.text + "【侧翼防卫】";
            }
            else if (i1 == 2)
            {
                Mission0_Text2.text = "收集资源箱15个";
                Mission0_Text1.text = Mission0_Text1.text + "【海峡风暴】";
            }
            else if (i1 == 3)
            {
                Mission0_Text2.text = "摧毁火车10辆";
                Mission0_Text1.text = Mission0_Text1.text + "【破坏铁路】";
            }
            else if (i1 == 4)
            {
                Mission0_Text2.text = "消灭敌军战车20辆";
                Mission0_Text1.text = Mission0_Text1.text + "【强攻瑟堡】";
            }
            else if (i1 == 5)
            {
                Mission0_Text2.text = "消灭敌军boss T28坦克";
                Mission0_Text1.text = Mission0_Text1.text + "【地狱犬】";
            }
        }
        // The hard-mode suffix is appended last so it follows the level name.
        if (Screen_QH.Instance.Mission_Hard == 1)
        {
            Mission0_Text1.text = Mission0_Text1.text + "(困难)";
        }
    }

    /// <summary>
    /// Tank arrows. They work only on the tank panel or the mission list, with no dialog open and
    /// no stat upgrade running.
    /// </summary>
    private void Panel11_Button_Call(GameObject backButton)
    {
        if (!BuyBuyBuy_0 && !Tank_OpenLock_0)
        {
            if (backButton == Panel11_Left)
            {
                if (NewPanel_ZT == 11 || NewPanel_ZT == 14)
                {
                    if (!TankUP_ButtonDown0[0] && !TankUP_ButtonDown0[1] && !TankUP_ButtonDown0[2])
                    {
                        if (NewPanel_Tank > 1)
                        {
                            NewPanel_Tank--;
                            // After a step, the loop runs up to user_tank_l times and steps again
                            // each time the current tank is "UnUsed". Going left from 5 with tank
                            // 4 "UnUsed" and tank 3 usable ends on 3.
                            for (int i = 0; i < MessageManager.Instance.user_tank_l; i++)
                            {
                                if (GameDictionary.Instance.GD_GD_A0[NewPanel_Tank].Tank_UnLock_kind == "UnUsed")
                                {
                                    NewPanel_Tank--;
                                }
                            }
                            Tank_Show(NewPanel_Tank);
                        }

                    }
                    // The sound plays even when the tank is already at the end and nothing
                    // changes.
                    NewUI_Music.Instance.Sound_Play(1);
                }
            }
            if (backButton == Panel11_Right)
            {
                if (NewPanel_ZT == 11 || NewPanel_ZT == 14)
                {
                    if (!TankUP_ButtonDown0[0] && !TankUP_ButtonDown0[1] && !TankUP_ButtonDown0[2])
                    {
                        if (NewPanel_Tank < 13)
                        {
                            NewPanel_Tank++;
                            for (int i = 0; i < MessageManager.Instance.user_tank_l; i++)
                            {
                                if (GameDictionary.Instance.GD_GD_A0[NewPanel_Tank].Tank_UnLock_kind == "UnUsed")
                                {
                                    NewPanel_Tank++;
                                }
                            }
                            Tank_Show(NewPanel_Tank);
                        }
                    }
                    NewUI_Music.Instance.Sound_Play(1);
                }
            }
        }
    }

    public GameObject[] Panel12_Tank_Box = new GameObject[4];
    public GameObject[] Panel12_Bag_Box = new GameObject[10];

    /// <summary>
    /// Inventory, equipped-slot and slot-purchase clicks. Bag counts are refreshed at the end
    /// whatever was clicked.
    /// </summary>
    private void Panel12_Button1_Call(GameObject backButton)
    {

        for (int i = 0; i < 9; i++)
        {
            // This runs on every call as the loop passes index 2, whatever was clicked, moving
            // tutorial step 7 to 8.
            if (i == 2 && Instance.Learn_ZT == 7)
            {
                Instance.Learn_ZT = 8;
            }
            if (!BuyBuyBuy_0)
            {

                if (backButton == Panel12_Bag_Box[i])
                {

                    int gd_q = 0;
                    // Logs the press into the first empty slot of GM_Key1. Iterating an array with
                    // foreach allows writing its elements, and gd_q counts the non-empty entries
                    // before the first zero, so the write lands there.
                    foreach (int n in GM_Key1)
                    {
                        if (n == 0)
                        {
                            GM_Key1[gd_q] = i + 1;
                        }
                        else
                        {
                            gd_q++;
                        }
                    }
                    NewUI_Music.Instance.Sound_Play(1);
                    // Boxes 4–8 use counts 5–9 and equip codes 6–10, while boxes 0–3 use counts
                    // 0–3 and codes 1–4. Bag box 4, for example, spends count 5 and equips code 6.
                    if (i >= 4)
                    {
                        // The item must be in stock and a usable slot must be free.
                        if (NewPanel_GameData.gameData.User_Bag_Box_Num[i + 1] > 0 && Tank_Box_Null_Get() >= 0)
                        {
                            NewPanel_GameData.gameData.User_Bag_Box_Num[i + 1]--;
                            NewPanel_GameData.gameData.User_Bag_Box[Tank_Box_Null_Get()] = i + 2;
                            NewPanel_GameData.Save();
                            Tank_Box_BMP[Tank_Box_Null_Get()].spriteName = Bag_Box_BMP[i].spriteName;
                            // tank_box is written last because it fills the slot that
                            // Tank_Box_Null_Get finds. Each earlier call in this branch still
                            // returns the same empty slot.
                            tank_box[Tank_Box_Null_Get()] = i + 2;
                        }
                        else if (NewPanel_GameData.gameData.User_Bag_Box_Num[i + 1] <= 0)
                        {
                            // An empty stock shows a toast and brings up the prompt to visit the
                            // shop.
                            SetMessage("所选道具数量不足！");
                            BoxToShop.transform.localPosition = new Vector3(0, -50, 0);
                        }
                        else if (Tank_Box_Null_Get() < 0)
                        {
                            SetMessage("携带道具已满！");
                        }
                    }
                    else
                    {
                        // Boxes 0–3 take the same steps with their own count, and the equipped
                        // code is box + 1.
                        Debug.Log("=" + i + "=" + NewPanel_GameData.gameData.User_Bag_Box_Num[i]);
                        if (NewPanel_GameData.gameData.User_Bag_Box_Num[i] > 0 && Tank_Box_Null_Get() >= 0)
                        {
                            NewPanel_GameData.gameData.User_Bag_Box_Num[i]--;
                            if (i < 4)
                            {
                                NewPanel_GameData.gameData.User_Bag_Box[Tank_Box_Null_Get()] = i + 1;
                            }
                            else
                            {
                                NewPanel_GameData.gameData.User_Bag_Box[Tank_Box_Null_Get()] = i + 2;
                            }


                            NewPanel_GameData.Save();
                            Tank_Box_BMP[Tank_Box_Null_Get()].spriteName = Bag_Box_BMP[i].spriteName;
                            // Written last for the same reason as above: it changes which slot
                            // counts as free.
                            tank_box[Tank_Box_Null_Get()] = i + 1;
                        }
                        else if (NewPanel_GameData.gameData.User_Bag_Box_Num[i] <= 0)
                        {
                            SetMessage("所选道具数量不足！");
                            BoxToShop.transform.localPosition = new Vector3(0, -50, 0);
                        }
                        else if (Tank_Box_Null_Get() < 0)
                        {
                            SetMessage("携带道具已满！");
                        }
                    }
                }
            }
        }



        // Confirming a slot purchase checks the local balance, then sends the request with (1,
        // tank, slot). TankBar_UnLock_Buy applies the result later.
        if (!BuyBuyBuy_0 && backButton == Tank_Bar_Buy_Button_QR)
        {
            Debug.Log(222);

            if (tank_openlock_buykind == 2)
            {
                if (Money >= tank_openlock_buymoney)
                {
                    MessageManager.Instance.Send_LockUnlock_Buy(1, NewPanel_Tank, (byte)wz);

                }
                else
                {
                    SetMessage("购买失败，钞票数量不足");
                    GotoBuyBuyBuy(4);
                }
            }
            else if (tank_openlock_buykind == 3)
            {
                if (Gold >= tank_openlock_buymoney)
                {
                    MessageManager.Instance.Send_LockUnlock_Buy(1, NewPanel_Tank, (byte)wz);

                }
                else
                {
                    SetMessage("购买失败，金条数量不足");
                    GotoBuyBuyBuy(5);
                }
            }


        }

        if (!BuyBuyBuy_0 && backButton == Tank_Bar_Buy_Button_Back)
        {
            Debug.Log(111);

            Tank_Bar_Buy_Transform.SetActive(false);
        }



        for (int i = 0; i < 4; i++)
        {
            if (!BuyBuyBuy_0)
            {

                if (backButton == Panel12_Tank_Box[i])
                {
                    NewUI_Music.Instance.Sound_Play(1);
                    // Clicking an equipped slot gives the item back: code c returns to count c −
                    // 1, so code 6 goes back to count 5, the box 4 stock. The slot is then
                    // emptied.
                    if (tank_box[i] > 0)
                    {

                        if (tank_box[i] >= 7)//特殊代码
                        {
                            NewPanel_GameData.gameData.User_Bag_Box_Num[tank_box[i] - 1] += 1;
                        }
                        else
                        {
                            NewPanel_GameData.gameData.User_Bag_Box_Num[tank_box[i] - 1] += 1;
                        }
                        NewPanel_GameData.gameData.User_Bag_Box[i] = 0;
                        tank_box[i] = 0;
                    }
                    else
                    {
                        // An empty slot with a lock icon flashes the unlock hint at full alpha for
                        // Update to fade.
                        if (Tank_Bar_Lock_PNG[i].activeSelf == true)
                        {
                            Tank_Bar_Lock_TS_Transform.gameObject.SetActive(true);
                            Tank_Bar_Buy_Transform.SetActive(false);
                            Tank_Bar_Lock_TS_Transform.alpha = 1;//可见性
                            Tank_Bar_Lock_TS_Label.text = "" + OpenLockManage.Instance.GetTankUnLockTS(NewPanel_Tank, i + 1);
                        }
                        else if (Tank_Bar_Buy_PNG[i].activeSelf == true)
                        {
                            // A buyable slot records its 1-based number for the confirm and shows
                            // the buy dialog with its price.
                            wz = i + 1;
                            Tank_Bar_Buy_Transform.SetActive(true);
                            Tank_Bar_Lock_TS_Transform.gameObject.SetActive(false);

                            int priceKind = OpenLockManage.Instance.GetUnlockPriceKind(NewPanel_Tank, i + 1);

                            tank_openlock_buymoney = OpenLockManage.Instance.GetUnlockPriceNum(NewPanel_Tank, i + 1);



                            // Price kinds 10003, 10004 and 10005 become 1, 2 and 3, fragment kinds
                            // 20001–20010 are kept as they are, and an unknown kind falls back to
                            // 3 with an empty currency name. The confirm button only acts on 2 and
                            // 3.
                            int a = 3;
                            string b="";
                            switch (priceKind)
                            {
                                //重置赋值给tank_openlock_buykind
                                case 10003:
                                    a = 1;
                                    b = "功勋";
                                break;
                                case 10004:
                                    a = 2;
                                    b = "钞票";
                                    break;
                                case 10005:
                                    a = 3;
                                    b = "金条";
                                    break;
                                case 20001:
                                a = 20001;
                                b = "碎片A";
                                break;
                                case 20002:
                                    a = 20002;
                                    b = "碎片B";
                                    break;
                                case 20003:
                                    a = 20003;
                                    b = "碎片C";
                                    break;
                                case 20004:
                                a = 20004;
                                b = "碎片D";
                                break;
                                case 20005:
                                    a = 20005;
                                    b = "碎片E";
                                    break;
                                case 20006:
                                    a = 20006;
                           b = "碎片F";
                                    break;
                                case 20007:
                                a = 20007;
                                b = "碎片G";
                                break;
                                case 20008:
                                    a = 20008;
                                    b = "碎片H";
                                    break;
                                case 20009:
                                    a = 20009;
                                    b = "碎片I";
                                    break;
                                case 20010:
                                a = 20010;
                                b = "碎片J";
                                break;
                            }
                            // Shared with the whole-tank dialog, so the dialog opened most
                            // recently decides the kind both confirms read.
                            tank_openlock_buykind = a;
                            Tank_Bar_Buy_TS_Label.text = "消耗" + b + ":" + OpenLockManage.Instance.GetUnlockPriceNum(NewPanel_Tank, i + 1);

                        }







                    }

                }
            }
        }
        // Count labels are refreshed after every click here, covering both equipping and returning
        // items.
        Bag_Box_Num_Set();
    }
    /// <summary>
    /// Boxes 0–3 show counts 0–3 and boxes 4–8 show counts 5–9, the same mapping the equip code
    /// uses.
    /// </summary>
    public void Bag_Box_Num_Set()
    {
        for (int i = 0; i < 9; i++)
        {
            if (i >= 4)
            {
                Bag_Box_Num[i].text = "" + NewPanel_GameData.gameData.User_Bag_Box_Num[i + 1];
            }
            else
            {
                Bag_Box_Num[i].text = "" + NewPanel_GameData.gameData.User_Bag_Box_Num[i];
            }

        }
    }

    /// <summary>
    /// Returns the first empty slot among the tank's first barnum slots, or −1. With barnum 2 and
    /// slots {3, 0, 0, 0} it returns 1. With {3, 5, 0, 0} it returns −1, because slots 2 and 3 are
    /// outside the usable count.
    /// </summary>
    private int Tank_Box_Null_Get()
    {
        for (int i = 0; i < barnum; i++)
        {
            if (tank_box[i] == 0)
            {
                return i;
            }
        }
        return -1;
    }

    public GameObject[] Shop_Kind_Button = new GameObject[3];
    public UILabel Shop_Buy_Title;
    public UILabel Shop_Buy_miaoshu;
    public UILabel Shop_Bug_Cost;

    public GameObject[] Shop_Box_Button = new GameObject[6];

    public UISprite[] Shop_Box_BMP = new UISprite[6];

    /// <summary>
    /// Chosen helper, 1–4. Help_Tank_Button_Call resets it to 1 and then applies any matching
    /// button.
    /// </summary>
    public int Help_tank = 0;
    public GameObject[] Help_Tank_Button = new GameObject[4];

    /// <summary>
    /// Shop clicks. The method first clamps the selection, then handles category, box, quantity and
    /// buy clicks, then rewrites the title, description and total price for the current choice.
    /// </summary>
    private void Panel13_Button1_Call(GameObject backButton)
    {
        // Both clamps keep a null call from Start, or a call made before any choice, at item 1
        // with quantity 1.
        Shop_Choose = Mathf.Max(1, Shop_Choose);
        Shop_Choose_Num = Mathf.Max(1, Shop_Choose_Num);

        if (!BuyBuyBuy_0)
        {
            // Switching category resets the selection to that category's first item and stops the
            // icon spin by zeroing all rotations.
            if (backButton == Shop_Kind_Button[0])
            {
                Shop_Kind_Button[0].GetComponent<UISprite>().spriteName = "道具on";
                Shop_Kind_Button[1].GetComponent<UISprite>().spriteName = "武器";
                Shop_kind = 1;
                Shop_Box_BMP[0].spriteName = "1";
                Shop_Box_BMP[1].spriteName = "2";
                Shop_Box_BMP[2].spriteName = "3";
                Shop_Box_BMP[3].spriteName = "5";
                Shop_Box_BMP[4].spriteName = "6";
                Shop_Box_BMP[5].spriteName = "";
                Shop_Choose = 1;
                shop_choose_bmp = 0;
                for (int i = 0; i < 6; i++)
                {
                    Shop_Box_BMP[i].transform.eulerAngles = new Vector3(0, 0, 0);
                }
            }
            else if (backButton == Shop_Kind_Button[1])
            {
                Shop_Kind_Button[0].GetComponent<UISprite>().spriteName = "道具";
                Shop_Kind_Button[1].GetComponent<UISprite>().spriteName = "武器on";
                Shop_kind = 2;
                Shop_Box_BMP[0].spriteName = "11";
                Shop_Box_BMP[1].spriteName = "12";
                Shop_Box_BMP[2].spriteName = "13";
                Shop_Box_BMP[3].spriteName = "15";
                Shop_Box_BMP[4].spriteName = "";
                Shop_Box_BMP[5].spriteName = "";
                Shop_Choose = 11;
                shop_choose_bmp = 0;
                for (int i = 0; i < 6; i++)
                {
                    Shop_Box_BMP[i].transform.eulerAngles = new Vector3(0, 0, 0);
                }
            }
        }

        for (int i = 0; i < 6; i++)
        {
            // Codes 6, 15 and 16 are the empty boxes and cannot be selected. In the weapon
            // category, box 2 selects code 13.
            if (!BuyBuyBuy_0 && backButton == Shop_Box_Button[i] && ((Shop_kind - 1) * 10 + i + 1) != 6 && ((Shop_kind - 1) * 10 + i + 1) != 15 && ((Shop_kind - 1) * 10 + i + 1) != 16)
            {
                NewUI_Music.Instance.Sound_Play(1);
                Shop_Choose = (Shop_kind - 1) * 10 + i + 1;
                Shop_Choose_Num = 1;
                shop_choose_bmp = i;
                for (int j = 0; j < 6; j++)
                {
                    Shop_Box_BMP[j].transform.eulerAngles = new Vector3(0, 0, 0);
                }
            }
        }
        // Quantity goes down to 1 and up to 99, and the sound plays even when the quantity is at
        // its limit.
        if (!BuyBuyBuy_0 && backButton == Shop_Left)
        {
            if (Shop_Choose_Num > 1)
            {

                Shop_Choose_Num--;

            }
            NewUI_Music.Instance.Sound_Play(1);
        }
        else if (!BuyBuyBuy_0 && backButton == Shop_Right)
        {
            if (Shop_Choose_Num < 99)
            {
                Shop_Choose_Num++;

            }
            NewUI_Music.Instance.Sound_Play(1);
        }
        // Defaults written before the switch. Codes 6, 15 and 16 blank the title, which later
        // hides the price and disables buying.
        Shop_Buy_Title.text = "加速";
        Shop_Buy_miaoshu.text = "移动速度上升一段时间";
        Shop_Choose_Cost = 750;
        Shop_Bug_Cost.text = "";
        switch (Shop_Choose)
        {
            case 1:
                Shop_Buy_Title.text = "加速";
                Shop_Buy_miaoshu.text = "移动速度上升一段时间";
                Shop_Choose_Cost = 1600;
                Shop_Bug_Cost.text = "";
                break;
            case 2:
                Shop_Buy_Title.text = "速射";
                Shop_Buy_miaoshu.text = "射击间隔降低一段时间";
                Shop_Choose_Cost = 1700;
                Shop_Bug_Cost.text = "";
                break;
            case 3:
                Shop_Buy_Title.text = "维修";
                Shop_Buy_miaoshu.text = "将生命值恢复至最大值";
                Shop_Choose_Cost = 1800;
                Shop_Bug_Cost.text = "";
                break;
            case 4:
                Shop_Buy_Title.text = "护盾";
                Shop_Buy_miaoshu.text = "一定时间内不受到伤害";
                Shop_Choose_Cost = 1900;
                Shop_Bug_Cost.text = "";
                break;
            case 5:
                Shop_Buy_Title.text = "轰炸";
                Shop_Buy_miaoshu.text = "对周围地区进行空袭轰炸";
                Shop_Choose_Cost = 2200;
                Shop_Bug_Cost.text = "";
                break;
            case 6:
                Shop_Buy_Title.text = "";
                Shop_Buy_miaoshu.text = "";
                Shop_Bug_Cost.text = "";
                break;
            case 11:
                Shop_Buy_Title.text = "穿甲";
                Shop_Buy_miaoshu.text = "能够贯穿坦克和护盾的弹药";
                Shop_Choose_Cost = 2300;
                Shop_Bug_Cost.text = "";
                break;
            case 12:
                Shop_Buy_Title.text = "火箭";
                Shop_Buy_miaoshu.text = "能够三连射和躲避障碍的弹药";
                Shop_Choose_Cost = 2400;
                Shop_Bug_Cost.text = "";
                break;
            case 13:
                Shop_Buy_Title.text = "喷火";
                Shop_Buy_miaoshu.text = "短距离内造成极大伤害的弹药";
                Shop_Choose_Cost = 2500;
                Shop_Bug_Cost.text = "";
                break;
            case 14:
                Shop_Buy_Title.text = "榴弹";
                Shop_Buy_miaoshu.text = "击中任何物体都会产生强烈爆炸";
                Shop_Choose_Cost = 2600;
                Shop_Bug_Cost.text = "";
                break;
            case 15:
                Shop_Buy_Title.text = "";
                Shop_Buy_miaoshu.text = "";
                Shop_Bug_Cost.text = "";
                break;
            case 16:
                Shop_Buy_Title.text = "";
                Shop_Buy_miaoshu.text = "";
                Shop_Bug_Cost.text = "";
                break;
        }
        // Total equals the unit price times the quantity: item 3 at 1800 times 4 gives 7200.
        Shop_Choose_Cost = Shop_Choose_Cost * Shop_Choose_Num;
        if (Shop_Buy_Title.text != "")
            Shop_Bug_Cost.text = "购买" + Shop_Choose_Num + "个" + Shop_Choose_Cost + "钞票";
        else
            Shop_Bug_Cost.text = "";


        // Buying checks the total against local money and sends the item id, with item 5 sending
        // 36 and item 6 sending 35. The three other arguments are always 1. Shop_Buy_Win later
        // applies the chosen quantity and total.
        if (!BuyBuyBuy_0 && backButton == Shop_Buy)
        {
            if (Shop_Buy_Title.text != "")
            {


                NewUI_Music.Instance.Sound_Play(1);


                // A money shortage opens the money go-to-store prompt.
                if (Money >= Shop_Choose_Cost)
                {
                    switch (Shop_Choose)
                    {
                        case 1:
                            MessageManager.Instance.netShop(31, 1, 1, 1);
                            break;
                        case 2:
                            MessageManager.Instance.netShop(32, 1, 1, 1);
                            break;
                        case 3:
                            MessageManager.Instance.netShop(33, 1, 1, 1);
                            break;
                        case 4:
                            MessageManager.Instance.netShop(34, 1, 1, 1);
                            break;
                        case 5:
                            MessageManager.Instance.netShop(36, 1, 1, 1);
                            break;
                        case 6:
                            MessageManager.Instance.netShop(35, 1, 1, 1);
                            break;
                        case 11:
                            MessageManager.Instance.netShop(37, 1, 1, 1);
                            break;
                        case 12:
                            MessageManager.Instance.netShop(38, 1, 1, 1);
                            break;
                        case 13:
                            MessageManager.Instance.netShop(39, 1, 1, 1);
                            break;
                        case 14:
                            MessageManager.Instance.netShop(40, 1, 1, 1);
                            break;
                        case 15:
                            break;
                        case 16:
                            break;
                    }

                }
                else
                {
                    SetMessage("购买失败，钞票数量不足");
                    GotoBuyBuyBuy(4);
                }
            }
        }

    }


    /// <summary>
    /// Applies a completed shop purchase from the selection still held in the shop fields. The
    /// quantity is added to the matching stock, the total is deducted and saved, and the display is
    /// reset to one unit.
    /// </summary>
    public void Shop_Buy_Win()
    {
        SetMessage("购买成功，获得" + Shop_Buy_Title.text + Shop_Choose_Num + "个");
        // Items 1–4 go to counts 0–3, item 5 to count 5, item 6 to count 4, weapons 11–14 to
        // counts 6–9, and 15–16 to counts 10–11.
        switch (Shop_Choose)
        {
            case 1:
                NewPanel_GameData.gameData.User_Bag_Box_Num[0] += Shop_Choose_Num;
                break;
            case 2:
                NewPanel_GameData.gameData.User_Bag_Box_Num[1] += Shop_Choose_Num;
                break;
            case 3:
                NewPanel_GameData.gameData.User_Bag_Box_Num[2] += Shop_Choose_Num;
                break;
            case 4:
                NewPanel_GameData.gameData.User_Bag_Box_Num[3] += Shop_Choose_Num;
                break;
            case 5:
                NewPanel_GameData.gameData.User_Bag_Box_Num[5] += Shop_Choose_Num;
                break;
            case 6:
                NewPanel_GameData.gameData.User_Bag_Box_Num[4] += Shop_Choose_Num;
                break;
            case 11:
                NewPanel_GameData.gameData.User_Bag_Box_Num[6] += Shop_Choose_Num;
                break;
            case 12:
                NewPanel_GameData.gameData.User_Bag_Box_Num[7] += Shop_Choose_Num;
                break;
            case 13:
                NewPanel_GameData.gameData.User_Bag_Box_Num[8] += Shop_Choose_Num;
                break;
            case 14:
                NewPanel_GameData.gameData.User_Bag_Box_Num[9] += Shop_Choose_Num;
                break;
            case 15:
                NewPanel_GameData.gameData.User_Bag_Box_Num[10] += Shop_Choose_Num;
                break;
            case 16:
                NewPanel_GameData.gameData.User_Bag_Box_Num[11] += Shop_Choose_Num;
                break;
        }
        // The total still includes the quantity at this point, so the whole purchase is deducted.
        Money -= Shop_Choose_Cost;
        NewPanel_GameData.gameData.User_Money = Money;
        NewPanel_GameData.Save();

        // Dividing back restores the unit price, so 7200 for 4 becomes 1800, and the label shows
        // the price of one.
        Shop_Choose_Cost = Shop_Choose_Cost / Shop_Choose_Num;
        Shop_Choose_Num = 1;
        Shop_Bug_Cost.text = "购买" + Shop_Choose_Num + "个" + Shop_Choose_Cost + "钞票";
        Bag_Box_Num_Set();
    }
    /// <summary>
    /// Selects a helper and writes its name, kind, level and derived stats into the save. A null
    /// sender leaves helper 1.
    /// </summary>
    private void Help_Tank_Button_Call(GameObject backButton)
    {
        Help_tank = 1;
        for (int i = 0; i < 4; i++)
        {
            if (!BuyBuyBuy_0)
            {
                if (backButton == Help_Tank_Button[i])
                {
                    NewUI_Music.Instance.Sound_Play(1);
                    Help_tank = i + 1;
                    // Choosing the second helper advances the tutorial from step 2 to 3 or from 12
                    // to 13.
                    if (i == 1)
                    {
                        if (Learn_ZT == 2)
                        {
                            Learn_ZT = 3;
                        }
                        else if (Learn_ZT == 12)
                        {
                            Learn_ZT = 13;
                        }
                    }
                }
            }
        }
        // Exactly one highlight is enabled for helpers 1–4.
        switch (Help_tank)
        {
            case 1:
                Help_Tank_Choose[0].enabled = true;
                Help_Tank_Choose[1].enabled = false;
                Help_Tank_Choose[2].enabled = false;
                Help_Tank_Choose[3].enabled = false;
                break;
            case 2:
                Help_Tank_Choose[0].enabled = false;
                Help_Tank_Choose[1].enabled = true;
                Help_Tank_Choose[2].enabled = false;
                Help_Tank_Choose[3].enabled = false;
                break;
            case 3:
                Help_Tank_Choose[0].enabled = false;
                Help_Tank_Choose[1].enabled = false;
                Help_Tank_Choose[2].enabled = true;
                Help_Tank_Choose[3].enabled = false;
                break;
            case 4:
                Help_Tank_Choose[0].enabled = false;
                Help_Tank_Choose[1].enabled = false;
                Help_Tank_Choose[2].enabled = false;
                Help_Tank_Choose[3].enabled = true;
                break;
        }


        NewPanel_GameData.gameData.Helper_Name = ai1_name[Help_tank - 1];
        NewPanel_GameData.gameData.Helper_Kind = Help_Tank_Kind[Help_tank - 1];
        NewPanel_GameData.gameData.Helper_Level = Help_Tank_Level[Help_tank - 1];

        int tempNum;
        tempNum = Help_Tank_Kind[Help_tank - 1];
        // Helper stats use the player's own level for the helper's tank kind, not the rolled
        // helper level: base + (level − 1) × (Rise_To_Life + 3 × Rise_to_life). With base 100,
        // level 3, 10 and 5, the result is 100 + 2 × 25 = 150.
        NewPanel_GameData.gameData.Helper_Life = GameDictionary.Instance.GD_GD_A0 [tempNum].PlayerTankData_Basiclife + 
            (NewPanel_GameData.gameData.Player_Tank_Level[tempNum] - 1) * (GameDictionary.Instance.GD_GD_A0 [tempNum].PlayerTankData_Rise_To_Life+ 
            3* GameDictionary.Instance.GD_GD_A0[tempNum].PlayerTankData_Rise_to_life);

        // Attack follows the same formula with the Enhance_Attack and Enhance_attack fields.
        NewPanel_GameData.gameData.Helper_Att = GameDictionary.Instance.GD_GD_A0[tempNum].PlayerTankData_Basicattack + 
            (NewPanel_GameData.gameData.Player_Tank_Level[tempNum] - 1) * (GameDictionary.Instance.GD_GD_A0[tempNum].PlayerTankData_Enhance_Attack+ 
            3 * GameDictionary.Instance.GD_GD_A0[tempNum].PlayerTankData_Enhance_attack);


        NewPanel_GameData.Save();

    }



    /// <summary>
    /// Set by each progress step. Update clears it once all three upgrade buttons show a full blue
    /// channel.
    /// </summary>
    public bool TankUP_Load_Save0 = false;
    /// <summary>
    /// Adds 2 progress to stat i (0 life, 1 attack, 2 speed). At 100 progress the stat gains a
    /// star, and three stars on every stat level the tank up.
    /// </summary>
    public void TankUP_Load_UP(int i)
    {
        TankUP_Load_Save0 = true;
        TankUP_Load_X[i] += 2f;
        // A full bar adds a star only while the stat has fewer than 3. The save is reread into the
        // star array so the display matches what was stored.
        if (TankUP_Load_X[i] >= 100 && TankUP_Star_X[i] < 3)
        {
            switch (i)
            {
                case 0:
                    NewPanel_GameData.gameData.Player_Tank_Life_Level[NewPanel_Tank]++;
                    NewPanel_GameData.Save();
                    TankUP_Star_X[0] = NewPanel_GameData.gameData.Player_Tank_Life_Level[NewPanel_Tank];
                    break;

                case 1:
                    NewPanel_GameData.gameData.Player_Tank_Att_Level[NewPanel_Tank]++;
                    NewPanel_GameData.Save();
                    TankUP_Star_X[1] = NewPanel_GameData.gameData.Player_Tank_Att_Level[NewPanel_Tank];
                    break;

                case 2:
                    NewPanel_GameData.gameData.Player_Tank_Speed_Level[NewPanel_Tank]++;
                    NewPanel_GameData.Save();
                    TankUP_Star_X[2] = NewPanel_GameData.gameData.Player_Tank_Speed_Level[NewPanel_Tank];
                    break;

            }
            Tank_ShuJu_Change(NewPanel_Tank);
            // Progress resets only when the stat is still under 3 stars, which leaves a maxed
            // stat's bar full.
            if (TankUP_Star_X[i] < 3)
            {
                TankUP_Load_X[i] = 0;
            }
            // The hold flag is cleared so each star needs a new press, and progress and medals are
            // persisted.
            TankUP_ButtonDown0[i] = false;
            TankUP_Load_Save();
            TankUPTX.Play2();
        }

        // Once all three stats have 3 stars the tank gains a level and all stars and progress
        // return to 0. For example, life 3, attack 3 and speed at 98 with 2 stars: one more step
        // fills speed, gives it a third star, and triggers the level-up in the same call.
        if (TankUP_Star_X[0] == 3 && TankUP_Star_X[1] == 3 && TankUP_Star_X[2] == 3)
        {
            TankUPTX.Play1();
            NewPanel_GameData.gameData.Player_Tank_Level[NewPanel_Tank]++;
            NewPanel_GameData.gameData.Player_Tank_Life_Level[NewPanel_Tank] = 0;
            NewPanel_GameData.gameData.Player_Tank_Att_Level[NewPanel_Tank] = 0;
            NewPanel_GameData.gameData.Player_Tank_Speed_Level[NewPanel_Tank] = 0;
            NewPanel_GameData.Save();


            TankUP_Star_X[0] = NewPanel_GameData.gameData.Player_Tank_Life_Level[NewPanel_Tank];
            TankUP_Star_X[1] = NewPanel_GameData.gameData.Player_Tank_Att_Level[NewPanel_Tank];
            TankUP_Star_X[2] = NewPanel_GameData.gameData.Player_Tank_Speed_Level[NewPanel_Tank];
            TankUP_Load_X[0] = 0;
            TankUP_Load_X[1] = 0;
            TankUP_Load_X[2] = 0;
            TankUP_ButtonDown0[i] = false;
            Tank_ShuJu_Change(NewPanel_Tank);
            TankUP_Load_Save();

        }

        // The bar shows progress out of 100.
        TankUP11_Load[i].fillAmount = TankUP_Load_X[i] / 100f;
    }


    /// <summary>
    /// Stores the three progress values, truncated to int, for the current tank, along with the
    /// in-memory money and medals, and saves.
    /// </summary>
    public void TankUP_Load_Save()
    {
        NewPanel_GameData.gameData.Player_Tank_Life_Level_Exp[NewPanel_Tank] = (int)TankUP_Load_X[0];
        NewPanel_GameData.gameData.Player_Tank_Att_Level_Exp[NewPanel_Tank] = (int)TankUP_Load_X[1];
        NewPanel_GameData.gameData.Player_Tank_Speed_Level_Exp[NewPanel_Tank] = (int)TankUP_Load_X[2];

        NewPanel_GameData.gameData.User_Money = Money;
        NewPanel_GameData.gameData.User_Medal = Medal;
        NewPanel_GameData.Save();
    }

    public void TankUP_ShuJu_Set()
    {

    }
    public UILabel[] MissionA_mission_num = new UILabel[5];
    public UILabel[] MissionB_mission_num = new UILabel[5];

    public UISprite[] MissionA_Lock = new UISprite[5];

    public UISprite[] MissionB_Lock = new UISprite[5];

    public UISprite[] MissionA_Star = new UISprite[15];

    public UISprite[] MissionB_Star = new UISprite[15];
    public UILabel MissionA_Title;
    public UILabel MissionB_Title;

    /// <summary>
    /// Fills list page A for a chapter. Card i shows "chapter-i", and it is unlocked with three
    /// stars and a working collider when its global index is at most NewPanel_MinMission_Max. With
    /// a max of 7, chapter 2 unlocks cards 1–2 and locks 3–5.
    /// </summary>
    public void MissionA_Set(int mission)
    {
        for (int i = 1; i < 6; i++)
        {
            MissionA_mission_num[i - 1].text = mission + "-" + i;
            // Card i of chapter m has global index (m − 1) × 5 + i.
            if ((mission - 1) * 5 + i <= NewPanel_MinMission_Max)
            {
                MissionA_Lock[i - 1].gameObject.SetActive(false);
                // Each card owns three star sprites, at 3i − 3, 3i − 2 and 3i − 1.
                MissionA_Star[3 * i - 3].gameObject.SetActive(true);
                MissionA_Star[3 * i - 2].gameObject.SetActive(true);
                MissionA_Star[3 * i - 1].gameObject.SetActive(true);

                Panel15_Button1[i - 1].GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                MissionA_Lock[i - 1].gameObject.SetActive(true);
                MissionA_Star[3 * i - 3].gameObject.SetActive(false);
                MissionA_Star[3 * i - 2].gameObject.SetActive(false);
                MissionA_Star[3 * i - 1].gameObject.SetActive(false);
                Panel15_Button1[i - 1].GetComponent<BoxCollider>().enabled = false;
            }
        }
        // Chapter 1 hides the left arrow and chapter 8 the right one, while other chapters show
        // both. Each end case leaves the other arrow as it was.
        if (mission == 1)
        {
            Panel14_Button1_Left.SetActive(false);
        }
        else if (mission == 8)
        {
            Panel14_Button1_Right.SetActive(false);
        }
        else
        {
            Panel14_Button1_Left.SetActive(true);
            Panel14_Button1_Right.SetActive(true);
        }
        Title_Set(MissionA_Title, mission);
    }
    /// <summary>
    /// Same as MissionA_Set for list page B, its cards, stars and arrows.
    /// </summary>
    public void MissionB_Set(int mission)
    {
        for (int i = 1; i < 6; i++)
        {
            MissionB_mission_num[i - 1].text = mission + "-" + i;
            if ((mission - 1) * 5 + i <= NewPanel_MinMission_Max)
            {
                MissionB_Lock[i - 1].gameObject.SetActive(false);
                MissionB_Star[3 * i - 3].gameObject.SetActive(true);
                MissionB_Star[3 * i - 2].gameObject.SetActive(true);
                MissionB_Star[3 * i - 1].gameObject.SetActive(true);

                Panel16_Button1[i - 1].GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                MissionB_Lock[i - 1].gameObject.SetActive(true);
                MissionB_Star[3 * i - 3].gameObject.SetActive(false);
                MissionB_Star[3 * i - 2].gameObject.SetActive(false);
                MissionB_Star[3 * i - 1].gameObject.SetActive(false);
                Panel16_Button1[i - 1].GetComponent<BoxCollider>().enabled = false;
            }
        }
        if (mission == 1)
        {
            Panel14_Button2_Left.SetActive(false);
        }
        else if (mission == 8)
        {
            Panel14_Button2_Right.SetActive(false);
        }
        else
        {
            Panel14_Button2_Left.SetActive(true);
            Panel14_Button2_Right.SetActive(true);
        }
        Title_Set(MissionB_Title, mission);
    }

    /// <summary>
    /// Writes the chapter heading for chapters 1–8. Any other value leaves the label's text
    /// unchanged.
    /// </summary>
    public void Title_Set(UILabel title, int mission)
    {
        switch (mission)
        {
            case 1:
                title.text = "一.孤军奋战";
                break;
            case 2:
                title.text = "二.黎明之战";
                break;
            case 3:
                title.text = "三.夕阳再现";
                break;
            case 4:
                title.text = "四.荣誉之战";
                break;
            case 5:
                title.text = "五.烟火四起";
                break;
            case 6:
                title.text = "六.胜利之战";
                break;
            case 7:
                title.text = "七.勇反侵略";
                break;
            case 8:
                title.text = "八.终极王者";
                break;
        }

    }
    /// <summary>
    /// Rebuilds everything shown for tank x: the three preview models, the star and progress
    /// values, the stats, the lock state and the item slots. The model is chosen by the tank's
    /// dictionary ID, not by x.
    /// </summary>
    public void Tank_Show(int x)
    {
        Tank_Show1.transform.eulerAngles = Tank_Show0_jd;

        // Every call after the first destroys the model under the spinning parent before a new one
        // is added.
        if (tank_show_first == true)
        {
            tank_show_first = false;
        }
        else if (tank_show_first == false)
        {
            Destroy(Tank_Show1.GetChild(0).gameObject);
        }


        if (tank_mx != null)
        {
            Destroy(tank_mx.gameObject);
        }

        // NewUI_Tank.no's parity selects which of its two display slots is replaced, and the old
        // model in that slot is destroyed first.
        if (NewUI_Tank.Instance.no % 2 == 0)
        {
            if (tank_mx1 != null)
            {
                Destroy(tank_mx1.gameObject);

            }
        }
        else if (NewUI_Tank.Instance.no % 2 == 1)
        {
            if (tank_mx2 != null)
            {

                Destroy(tank_mx2.gameObject);
            }
        }
        tank_mx = null;

        // Stars and progress are read from the save so the upgrade bars resume where they stopped.
        TankUP_Star_X[0] = NewPanel_GameData.gameData.Player_Tank_Life_Level[x];
        TankUP_Star_X[1] = NewPanel_GameData.gameData.Player_Tank_Att_Level[x];
        TankUP_Star_X[2] = NewPanel_GameData.gameData.Player_Tank_Speed_Level[x];
        TankUP_Load_X[0] = NewPanel_GameData.gameData.Player_Tank_Life_Level_Exp[x];
        TankUP_Load_X[1] = NewPanel_GameData.gameData.Player_Tank_Att_Level_Exp[x];
        TankUP_Load_X[2] = NewPanel_GameData.gameData.Player_Tank_Speed_Level_Exp[x];
        TankUP11_Text[0].text = "" + GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Name;
        // A level below 1 is raised to 1 and saved before the stats use it.
        if (NewPanel_GameData.gameData.Player_Tank_Level[x] < 1)
        {
            NewPanel_GameData.gameData.Player_Tank_Level[x] = 1;
            NewPanel_GameData.Save();
        }


        // Stats and star sprites are refreshed before the lock branch, so both locked and unlocked
        // tanks show their numbers.
        Tank_ShuJu_Change(x);

        // Only unlocked tanks get item slots, and those slots are read only once the player is
        // logged in.
        if (NewPanel_GameData.gameData.Player_Tank_LockOpen[x] == 1)
        {
            Tank_Opened();
            NewUI_Tank.Instance.NewUI_BackButton.transform.localScale = new Vector3(1, 1, 1);
            Tank_Mod_BMP.color = new Color(1f, 1f, 1f, 1f);

            if (MessageManager.Instance.Login0)
            {
                // Usable slot count from the tank record. It stays at its previous value, 4 at
                // start, when not logged in.
                barnum = MessageManager.Instance.Get_user_tank_there(x).barnum;

                for (int i = 0; i < 4; i++)
                {
                    // All four slot backgrounds are dimmed and their icons cleared; the usable
                    // ones are brightened afterwards.
                    Panel12_Tank_Box[i].GetComponent<UISprite>().color = new Color(0.2f, 0.2f, 0.2f, 1f);
                    Tank_Bar_Lock_PNG[i].SetActive(false);
                    Tank_Bar_Buy_PNG[i].SetActive(false);
                    // The first bar that is −2 shows locks on itself and every later slot. Then
                    // each bar at −1 swaps its lock for a buy icon. For bars 0, 0, −1, −2, slots
                    // 1–2 are usable, 3 is buyable and 4 locked.
                    if (MessageManager.Instance.Get_user_tank_there(x).bar1 == -2)//小锁
                    {
                        Tank_Bar_Lock_PNG[0].SetActive(true);
                        Tank_Bar_Lock_PNG[1].SetActive(true);
                        Tank_Bar_Lock_PNG[2].SetActive(true);
                        Tank_Bar_Lock_PNG[3].SetActive(true);
                    }
                    else if (MessageManager.Instance.Get_user_tank_there(x).bar2 == -2)
                    {

                        Tank_Bar_Lock_PNG[1].SetActive(true);
                        Tank_Bar_Lock_PNG[2].SetActive(true);
                        Tank_Bar_Lock_PNG[3].SetActive(true);
                    }

                    else if (MessageManager.Instance.Get_user_tank_there(x).bar3 == -2)
                    {

                        Tank_Bar_Lock_PNG[2].SetActive(true);
                        Tank_Bar_Lock_PNG[3].SetActive(true);
                    }

                    else if (MessageManager.Instance.Get_user_tank_there(x).bar4 == -2)
                    {

                        Tank_Bar_Lock_PNG[3].SetActive(true);
                    }
                    if (MessageManager.Instance.Get_user_tank_there(x).bar1 == -1)//买
                    {
                        Tank_Bar_Buy_PNG[0].SetActive(true);
                        Tank_Bar_Lock_PNG[0].SetActive(false);
                    }
                    if (MessageManager.Instance.Get_user_tank_there(x).bar2 == -1)
                    {

                        Tank_Bar_Buy_PNG[1].SetActive(true);
                        Tank_Bar_Lock_PNG[1].SetActive(false);
                    }
                    if (MessageManager.Instance.Get_user_tank_there(x).bar3 == -1)
                    {

                        Tank_Bar_Buy_PNG[2].SetActive(true);
                        Tank_Bar_Lock_PNG[2].SetActive(false);
                    }
                    if (MessageManager.Instance.Get_user_tank_there(x).bar4 == -1)
                    {

                        Tank_Bar_Buy_PNG[3].SetActive(true);
                        Tank_Bar_Lock_PNG[3].SetActive(false);
                    }


                }
                // The first barnum slots are shown at full brightness.
                for (int i = 0; i < barnum; i++)//可安装道具数量
                {
                    Panel12_Tank_Box[i].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                }


                // Items in slots at or beyond barnum are returned to stock the same way as a
                // manual removal. With barnum 2, code 4 in slot 3 goes back to count 3.
                for (int i = 3; i >= barnum; i--)//进行道具归还
                {
                    if (tank_box[i] > 0)
                    {

                        if (tank_box[i] >= 7)//特殊代码
                        {
                            NewPanel_GameData.gameData.User_Bag_Box_Num[tank_box[i] - 1] += 1;
                        }
                        else
                        {
                            NewPanel_GameData.gameData.User_Bag_Box_Num[tank_box[i] - 1] += 1;
                        }
                        NewPanel_GameData.gameData.User_Bag_Box[i] = 0;
                        tank_box[i] = 0;
                    }
                }

                Debug.Log("barnum:" + barnum);
            }
        }
        else
        {
            // A locked tank gets the lock screen and a grey-tinted image.
            Tank_Locked();
            Tank_Mod_BMP.color = new Color(0.65f, 0.65f, 0.65f, 1f);
        }



        // The ID picks the prefab: under 10 it is zero-padded, so ID 7 loads "Tank/Tank07" and ID
        // 12 loads "Tank/Tank12".
        x = GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_ID;

        if (x < 10)
        {
            tank_mx0 = Resources.Load("Tank/Tank0" + (x)) as GameObject;
        }
        else
        {
            tank_mx0 = Resources.Load("Tank/Tank" + (x)) as GameObject;
        }

        // One copy goes into the NewUI_Tank display slot picked by parity, scaled to 0.4 of the
        // prefab's scale.
        if (NewUI_Tank.Instance.no % 2 == 0)
        {
            tank_mx1 = Instantiate(tank_mx0, NewUI_Tank.Instance.NewUI_Tank_Show1.position, NewUI_Tank.Instance.NewUI_Tank_Show1.rotation) as GameObject;
            tank_mx1.transform.parent = NewUI_Tank.Instance.NewUI_Tank_Show1;
            tank_mx1.transform.localPosition = new Vector3(0, 0, 0);

            tank_mx1.transform.rotation = new Quaternion(0, 0, 0, 0);
            float a = 0.4f * tank_mx1.transform.localScale.x;
            tank_mx1.transform.localScale = new Vector3(a, a, a);

        }
        else
        {
            tank_mx2 = Instantiate(tank_mx0, NewUI_Tank.Instance.NewUI_Tank_Show2.position, NewUI_Tank.Instance.NewUI_Tank_Show2.rotation) as GameObject;
            tank_mx2.transform.parent = NewUI_Tank.Instance.NewUI_Tank_Show2;
            tank_mx2.transform.localPosition = new Vector3(0, 0, 0);
            tank_mx2.transform.rotation = new Quaternion(0, 0, 0, 0);
            float a = 0.4f * tank_mx2.transform.localScale.x;
            tank_mx2.transform.localScale = new Vector3(a, a, a);
        }

        // A second copy hangs under the spinning preview parent at the same 0.4 scale and is
        // remembered in tank_mx for the next rebuild.
        tank_mx = Instantiate(tank_mx0, this_transform.position, this_transform.rotation) as GameObject;
        tank_mx.transform.parent = Tank_Show1;
        tank_mx.transform.localPosition = new Vector3(0, 0, 0);
        tank_mx.transform.rotation = new Quaternion(0, 0, 0, 0);
        float b = 0.4f * tank_mx.transform.localScale.x;
        tank_mx.transform.localScale = new Vector3(b, b, b);

    }
    GameObject tank_mx0;
    GameObject tank_mx;

    GameObject tank_mx1;

    GameObject tank_mx2;
    /// <summary>
    /// True only until the first Tank_Show, which has no previous child to destroy.
    /// </summary>
    bool tank_show_first = true;

    public Transform Tank_Show0;

    public Transform Tank_Show1;

    /// <summary>
    /// Usable item slots for the current tank. Tank_Show sets it from the tank record, and
    /// Tank_Box_Null_Get and the slot return loop read it.
    /// </summary>
    int barnum = 4;

    /// <summary>
    /// True while the shown tank is locked. The list navigation then falls back to tank 10.
    /// </summary>
    public bool Now_Choose_Tank_Lock = false;

    /// <summary>
    /// Shows the lock overlay and fills the unlock dialog. Until OpenLockManage reports the
    /// conditions met, the price kind and price stay 0 and the dialog cannot open.
    /// </summary>
    private void Tank_Locked()
    {
        Now_Choose_Tank_Lock = true;
        TankLock.transform.gameObject.SetActive(true);
        if (NewUI_Tank.Instance.no % 2 == 0)
        {
            NewUI_Tank.Instance.TankLock1.gameObject.SetActive(true);
            NewUI_Tank.Instance.TankTexture[0].color= new Color(1f, 1f, 1f, NewUI_Tank.Instance.TankTexture[0].color.a);
        }
        else if (NewUI_Tank.Instance.no % 2 == 1)
        {
            NewUI_Tank.Instance.TankLock2.gameObject.SetActive(true);
            NewUI_Tank.Instance.TankTexture[1].color = new Color(1f, 1f, 1f, NewUI_Tank.Instance.TankTexture[1].color.a);
        }


        Panel1_TankLock_Button.SetActive(true);
        Tank_OpenLock_Text1.text = "解锁条件";
        // Starts false, so the unlock dialog stays closed unless the check below passes.
        Tank_OpenLock_Can = false;
        int a = 0;
        tank_openlock_buymoney = 0;
        Tank_OpenLock_Text2.text = OpenLockManage.Instance.GetTankUnLockTS(NewPanel_Tank,1);
        BuyBuyBuy_Tank_Label.text = "价格：15元";
        // When the conditions are met, the price of the first unlock step is read and the buy
        // texts are filled.
        if (OpenLockManage.Instance.Tank_UnLock(NewPanel_Tank))
        {
            Tank_OpenLock_Can = true;
            Tank_OpenLock_Text1.text = "已满足解锁条件";
            Tank_OpenLock_Text2.text = "点击此处购买该坦克";

            int priceKind = OpenLockManage.Instance.GetUnlockPriceKind(NewPanel_Tank, 1);

            tank_openlock_buymoney = OpenLockManage.Instance.GetUnlockPriceNum(NewPanel_Tank, 1);


            // Same kind mapping as the slot purchase: 10003, 10004 and 10005 become 1, 2 and 3,
            // and fragment kinds keep their own value. Only kinds 2 and 3 lead to a request when
            // confirmed.
            a = 3;
            string b = "";
            switch (priceKind)
            {
                //重置赋值给tank_openlock_buykind
                case 10003:
                    a = 1;
                    b = "功勋";
                    break;
                case 10004:
                    a = 2;
                    b = "钞票";
                    break;
                case 10005:
                    a = 3;
                    b = "金条";
                    break;
                case 20001:
                    a = 20001;
                    b = "克虏伯机械构架";
                    break;
                case 20002:
                    a = 20002;
                    b = "莱茵传动核心";
                    break;
                case 20003:
                    a = 20003;
                    b = "福特动力模组";
                    break;
                case 20004:
                    a = 20004;
                    b = "洛克希德火控系统";
                    break;
                case 20005:
                    a = 20005;
                    b = "哈尔科夫设计局图纸";
                    break;
                case 20006:
                    a = 20006;
                    b = "亨舍尔总装机构";
                    break;
                case 20007:
                    a = 20007;
                    b = "碎片G";
                    break;
                case 20008:
                    a = 20008;
                    b = "碎片H";
                    break;
                case 20009:
                    a = 20009;
                    b = "碎片I";
                    break;
                case 20010:
                    a = 20010;
                    b = "碎片J";
                    break;
            }
            Tank_OpenLock_Text3.text = "购买[FFFF00]" + TankUP11_Text[0].text + "[-]";
            Tank_OpenLock_Text4.text = "消耗[FF9911]" + b + "[-]：[FF9911]" + tank_openlock_buymoney + "[-]";



        }
        // Written outside the branch, so a tank whose conditions are not met sets the shared kind
        // to 0.
        tank_openlock_buykind = a;


        // Navigation buttons 0–3 lose their colliders and are greyed, which keeps the player on
        // this screen until the tank is unlocked. Tank_Opened re-enables indices 1–4.
        for (int i = 0; i < 4; i++)
        {
            Panel2_Button1[i].GetComponent<BoxCollider>().enabled = false;
            Panel2_Button1_Label[i].color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }



    }

    /// <summary>
    /// Hides the lock overlay and re-enables navigation buttons 1–4 on both button rows, with
    /// full-colour labels.
    /// </summary>
    private void Tank_Opened()
    {
        Now_Choose_Tank_Lock = false;
        TankLock.transform.gameObject.SetActive(false);
        if (NewUI_Tank.Instance.no % 2 == 0)
        {
            NewUI_Tank.Instance.TankLock1.gameObject.SetActive(false);
            NewUI_Tank.Instance.TankTexture[0].color = new Color(1f, 1f, 1f, NewUI_Tank.Instance.TankTexture[0].color.a);
        }
        else if (NewUI_Tank.Instance.no % 2 == 1)
        {
            NewUI_Tank.Instance.TankLock2.gameObject.SetActive(false);
            NewUI_Tank.Instance.TankTexture[1].color = new Color(1f, 1f, 1f, NewUI_Tank.Instance.TankTexture[1].color.a);
        }



        Panel1_TankLock_Button.SetActive(false);

        for (int i = 1; i < 5; i++)
        {
            Panel2_Button1[i].GetComponent<BoxCollider>().enabled = true;
            Panel2_Button2[i].GetComponent<BoxCollider>().enabled = true;
            Panel2_Button1_Label[i].color = new Color(1f, 1f, 1f, 1f);
        }

    }

    /// <summary>
    /// Draws the three progress bars and star rows, and computes life, attack and speed for tank x
    /// from the level table, its level and its stars.
    /// </summary>
    public void Tank_ShuJu_Change(int x)
    {
        for (int i = 0; i < 3; i++)
        {
            TankUP11_Load[i].fillAmount = TankUP_Load_X[i] / 100f;
            // Star counts 0–3 light that many of the stat's three sprites. Any other value leaves
            // them unchanged.
            switch (TankUP_Star_X[i])
            {
                case 0:
                    TankUP11_Star[i * 3].spriteName = "未升级星";
                    TankUP11_Star[i * 3 + 1].spriteName = "未升级星";
                    TankUP11_Star[i * 3 + 2].spriteName = "未升级星";
                    break;
                case 1:
                    TankUP11_Star[i * 3].spriteName = "星";
                    TankUP11_Star[i * 3 + 1].spriteName = "未升级星";
                    TankUP11_Star[i * 3 + 2].spriteName = "未升级星";
                    break;
                case 2:
                    TankUP11_Star[i * 3].spriteName = "星";
                    TankUP11_Star[i * 3 + 1].spriteName = "星";
                    TankUP11_Star[i * 3 + 2].spriteName = "未升级星";
                    break;
                case 3:
                    TankUP11_Star[i * 3].spriteName = "星";
                    TankUP11_Star[i * 3 + 1].spriteName = "星";
                    TankUP11_Star[i * 3 + 2].spriteName = "星";
                    break;
            }
        }
        TankUP11_Text[1].text = "Lv " + NewPanel_GameData.gameData.Player_Tank_Level[x];
        TankUP11_Text[2].text = "" + GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Type + "型坦克";
        TankUP11_Text[6].text = "经验值：" + NewPanel_GameData.gameData.Player_Tank_Exp[x];

        // Life = base + (level − 1) × (Rise_To_Life + 3 × Rise_to_life) + Rise_to_life × stars.
        // With 200, 20, 10, level 3 and 2 stars: 200 + 100 + 20 = 320. A level-up trades three
        // stars' worth for the level term, so going from level 3 with 3 stars (330) to level 4
        // with 0 stars (350) still gains Rise_To_Life.
        tank_life = GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Basiclife +
            (NewPanel_GameData.gameData.Player_Tank_Level[x] - 1) * (GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Rise_To_Life +
            3 * GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Rise_to_life) +
            GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Rise_to_life * NewPanel_GameData.gameData.Player_Tank_Life_Level[x];
        TankUP11_Text[3].text = "耐久值:" + tank_life;

        // Attack follows the same rule with Enhance_Attack and Enhance_attack.
        tank_att = GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Basicattack +
            (NewPanel_GameData.gameData.Player_Tank_Level[x] - 1) * (GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Enhance_Attack +
            3 * GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Enhance_attack) +
            GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Enhance_attack * NewPanel_GameData.gameData.Player_Tank_Att_Level[x];
        TankUP11_Text[4].text = "火力值:" + tank_att;

        // Speed has no separate per-level field: each level is worth three Speed_boost, and each
        // star adds one more.
        tank_speed = GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Basemovementspeed +
            (NewPanel_GameData.gameData.Player_Tank_Level[x] - 1) * (3 * GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Speed_boost) +
            GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_Speed_boost * NewPanel_GameData.gameData.Player_Tank_Speed_Level[x];
        TankUP11_Text[5].text = "机动性:" + tank_speed;
    }

    /// <summary>
    /// Adds num stamina points capped at 100, so 98 + 5 gives 100. The result is saved, the time is
    /// stamped, and the label is updated.
    /// </summary>
    public void GetMissionLife(int num)
    {
        NewPanel_GameData.gameData.Mission_Life = Mathf.Min(100, NewPanel_GameData.gameData.Mission_Life + num);
        NewPanel_GameData.Save();
        SaveTime();
        PiLao_label.text = "" + NewPanel_GameData.gameData.Mission_Life;
    }

    /// <summary>
    /// Item code equipped in each of the four slots, 0 for empty. Codes 1–4 come from bag boxes 0–3
    /// and 6–10 from boxes 4–8, and code c returns to stock count c − 1.
    /// </summary>
    public int[] tank_box = new int[4];
    public UILabel[] Bag_Box_Num = new UILabel[10];
    public UISprite[] Bag_Box_BMP = new UISprite[10];
    public UISprite[] Tank_Box_BMP = new UISprite[4];

    public Transform TankLock;
    public GameObject Panel1_TankLock_Button;

    public GameObject Panel1_Button1;

    public GameObject Tank_OpenLock;
    public GameObject Tank_OpenLock_QR;
    public GameObject Tank_OpenLock_Back;

    public Transform BoxToShop;
    public GameObject BoxToShop_QR;
    public GameObject BoxToShop_Back;

    public GameObject Panel11_Button1;
    public GameObject Panel11_Button2;
    public GameObject Panel11_Button3;

    public GameObject Panel11_Left;
    public GameObject Panel11_Right;

    public GameObject Panel14_Button1_Left;
    public GameObject Panel14_Button1_Right;

    public GameObject Panel14_Button2_Left;
    public GameObject Panel14_Button2_Right;


    public GameObject Panel14_Button1_Hard1;
    public GameObject Panel14_Button1_Hard2;


    public GameObject Panel14_Button2_Hard1;
    public GameObject Panel14_Button2_Hard2;

    public GameObject Panel15_Back;

    public GameObject Panel16_Back;

    public GameObject Shop_Buy;

    public GameObject Shop_Left;

    public GameObject Shop_Right;

    public GameObject BuyBuyBuy_Close_Button;

    public Transform BuyBuyBuy_Transform;
    public UILabel BuyBuyBuy_Tank_Label;
    public Transform GotoBuyBuyBuy_Transform;
    public UILabel GotoBuyBuyBuy_Label;

    public GameObject GotoBuyBuyBuy_QR;
    public GameObject GotoBuyBuyBuy_Back;


    public Transform Tank_OpenLock_Transform;
    public UILabel Tank_OpenLock_Text1;
    public UILabel Tank_OpenLock_Text2;
    public UILabel Tank_OpenLock_Text3;
    public UILabel Tank_OpenLock_Text4;
    public UISprite Tank_OpenLock_Button;

    /// <summary>
    /// True while the whole-tank unlock dialog is open. It blocks navigation and the tank arrows.
    /// </summary>
    public bool Tank_OpenLock_0 = false;
    public bool Tank_OpenLock_Can = false;
    /// <summary>
    /// Currency of the pending unlock: 1, 2 or 3, a fragment kind 20001–20010, or 0 when a locked
    /// tank's conditions are unmet. The whole-tank and slot dialogs share it.
    /// </summary>
    private int tank_openlock_buykind = 0;
    /// <summary>
    /// Price of the pending unlock in that currency, read from OpenLockManage.
    /// </summary>
    private int tank_openlock_buymoney = 0;
    /// <summary>
    /// Last computed stats of the shown tank, copied into the save by every battle launcher.
    /// </summary>
    private int tank_life;
    private int tank_att;
    private int tank_speed;
    float label_time1 = 0;
    int label_time1_zt = 0;
    public UISprite Panel1_BJ1;
    public UISprite Panel1_BJ2;
    public UISprite Panel1_Title;
    public UILabel Panel1_Label;
    public Transform Panel2_Transform1;

    public Transform Panel2_Transform2;

    public UITexture Tank_Mod_BMP;

    private int m1;
    private int m2;


    /// <summary>
    /// Minutes and seconds of the stamina countdown, recomputed every frame.
    /// </summary>
    int time_a = 15;
    int time_b = 0;

    /// <summary>
    /// Frame time since the last periodic stamina save, reset every 10 seconds.
    /// </summary>
    float pilao_time0 = 0;

    float offtime_now;
    float offtime_old;
    float offtime = 0;

    public NewUI_Sign newui_sign;

    /// <summary>
    /// 1-based item slot chosen for purchase. It is sent as a byte and selects the bar field that
    /// TankBar_UnLock_Buy clears.
    /// </summary>
    int wz;
    int shop_choose_bmp = 0;

    public UILabel Mission0_Text1;
    public UILabel Mission0_Text2;
    public UISprite Mission0_BMP;

    public UILabel[] Mission0_Thing_Num = new UILabel[3];
    public UISprite[] TankUP11_Button = new UISprite[3];
    public UISprite[] TankUP11_Load = new UISprite[3];
    public UISprite[] TankUP11_Star = new UISprite[9];
    public UILabel[] TankUP11_Text = new UILabel[6];
    /// <summary>
    /// Progress toward the next star for life, attack and speed, from 0 to 100 in steps of 2.
    /// </summary>
    public float[] TankUP_Load_X = new float[3];
    /// <summary>
    /// Stars per stat, from 0 to 3, mirrored from the save by Tank_Show and TankUP_Load_UP.
    /// </summary>
    public int[] TankUP_Star_X = new int[3];

    public UILabel[] Star_Label = new UILabel[3];
    string startime1 = "";
    /// <summary>
    /// The first two star goals are fixed, and the third depends on the global level index 1–20.
    /// Any other index keeps the text from the previous call, because startime1 is a field.
    /// </summary>
    public void SetStarLabel(int min)
    {
        Star_Label[0].text = "成功完成任务要求";
        Star_Label[1].text = "玩家没有被击毁过";
        switch (min)
        {
            case 1:
                startime1 = "耗时" + 60 + "秒以内";
                break;
            case 2:
                startime1 = "耗时" + 90 + "秒以内";
                break;
            case 3:
                startime1 = "耗时" + 120 + "秒以内";
                break;
            case 4:
                startime1 = "耗时" + 150 + "秒以内";
                break;
            case 5:
                startime1 = "耗时" + 90 + "秒以内";
                break;
            case 6:
                startime1 = "耗时" + 90 + "秒以内";
                break;
            case 7:
                startime1 = "耗时" + 60 + "秒以内";
                break;
            case 8:
                startime1 = "指挥部血量50%以上";
                break;
            case 9:
                startime1 = "耗时" + 40 + "秒以内";
                break;
            case 10:
                startime1 = "耗时" + 40 + "秒以内";
                break;
            case 11:
                startime1 = "耗时" + 60 + "秒以内";
                break;
            case 12:
                startime1 = "耗时" + 60 + "秒以内";
                break;
            case 13:
                startime1 = "歼敌超过30";
                break;
            case 14:
                startime1 = "耗时" + 30 + "秒以内";
                break;
            case 15:
                startime1 = "耗时" + 40 + "秒以内";
                break;
            case 16:
                startime1 = "医院血量50%以上";
                break;
            case 17:
                startime1 = "歼敌超过25";
                break;
            case 18:
                startime1 = "耗时" + 60 + "秒以内";
                break;
            case 19:
                startime1 = "耗时" + 60 + "秒以内";
                break;
            case 20:
                startime1 = "耗时" + 60 + "秒以内";
                break;
        };

        // Writes the chosen third goal.
        Star_Label[2].text = "" + startime1 + "";
    }
}
