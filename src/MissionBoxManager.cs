/*
 * Drives the star-reward box popup for the current chapter group, read from mmc.max_mission.
 * ReStart totals that group's stars and draws the progress bar; it must run before a box is
 * opened, because GetBox compares all_star_now with the box's requirement. Clicking one of three
 * box buttons fills the popup's reward slots and sets the claim button to claimable, claimed or
 * locked. A claim goes to MessageManager.ColTrs_Open with the box number kept in box_no, and
 * GetBox_Gold credits that same box's rewards to game data and saves. Update fades and scales the
 * popup every frame.
 */
using UnityEngine;
using Norlerel;

public class MissionBoxManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other scripts can reach this component; the last instance to wake is the one
    /// kept.
    /// </summary>
    public static MissionBoxManager Instance;
    public GameObject MB_Box1_Button;//关卡宝箱1按钮
    public GameObject MB_Box2_Button;//关卡宝箱2按钮
    public GameObject MB_Box3_Button;//关卡宝箱3按钮

    public GameObject BoxOpen_Back;//关卡宝箱打开时的覆盖按钮
    public UISprite BoxOpen_Sprite;//宝箱窗口精灵
    public NewUI_MaxMissionChange mmc;//借mmc来判断是第几个大关卡
    public bool boxopen0;//宝箱窗口是否打开
    /// <summary>
    /// Scale of the popup as placed in the scene, read in Start; the open animation scales relative
    /// to it.
    /// </summary>
    float sca_x;
    float sca_x1;
    public UILabel Title_Label;//标题
    public UILabel All_Star;//系统星星数
    public int all_star_now;//当前关卡组星星数

    public UISprite Star_Line;//星星进度条
    public GameObject BoxOpen_Button;//领取按钮
	
	// Use this for initialization
	void Awake ()
	{
	    Instance = this;
	}

	void Start ()
	{
	    UIEventListener.Get(MB_Box1_Button).onClick = MissionBox_Button_Call;
        UIEventListener.Get(MB_Box2_Button).onClick = MissionBox_Button_Call; 
        UIEventListener.Get(MB_Box3_Button).onClick = MissionBox_Button_Call;

        UIEventListener.Get(BoxOpen_Back).onClick = BoxOpen_Back_Call;
        UIEventListener.Get(BoxOpen_Button).onClick = BoxOpen_Button_Back_Call;  

        // Hidden at first; BoxOpen_True activates it, and closing only fades alpha to 0 without
        // deactivating it.
        BoxOpen_Sprite.gameObject.SetActive(false);
        sca_x = BoxOpen_Sprite.transform.localScale.x;
	}

    public void ReStart()
    {//计算星星数
        all_star_now = 0;
        for (int i = 0; i < 20; i++)
        {
            // Each group covers 20 consecutive entries: max_mission 2 reads indices 20 to 39. The
            // total is shown out of 60.
            all_star_now += NewPanel.Instance.NewPanel_GameData.gameData.Mission_Result_Star[(mmc.max_mission - 1) * 20 + i];
        }
        All_Star.text = "" + all_star_now + "/60";

        if(all_star_now > 0)
        {
            Star_Line.gameObject.SetActive(true);
            // Bar width runs from 10 to 210 and its x from -100 to 0 as stars go from 0 to 60; 30
            // stars give width 110 at x -50.
            Star_Line.GetComponent<UIWidget>().SetRect(0, 0, 10f + 200f * all_star_now / 60f, 18);
            Star_Line.transform.localPosition = new Vector3(-100f + 100f * all_star_now / 60f, 0, 0);
        }
        else { Star_Line.gameObject.SetActive(false); }
    }

    void MissionBox_Button_Call(GameObject backButton)
    {
        // Boxes open only while NewPanel's BuyBuyBuy_0 flag is false and its NewPanel_ZT value is
        // not 17.
        if (NewPanel.Instance.BuyBuyBuy_0 == false && NewPanel.Instance.NewPanel_ZT != 17)
        {
            if (backButton == MB_Box1_Button)
            {
                BoxOpen_True(1);
                NewUI_Music.Instance.Sound_Play(1);
            }
            else if (backButton == MB_Box2_Button)
            {
                BoxOpen_True(2);
                NewUI_Music.Instance.Sound_Play(1);
            }
            else if (backButton == MB_Box3_Button)
            {
                BoxOpen_True(3);
                NewUI_Music.Instance.Sound_Play(1);
            }
        }
    }

    void BoxOpen_Back_Call(GameObject backButton)
    {
        // Only starts the fade-out; Update lowers alpha while the sprite stays active.
        boxopen0 = false;
        NewUI_Music.Instance.Sound_Play(1);
    }

    void BoxOpen_Button_Back_Call(GameObject backButton)
    {
        if (Can_Getbox == true)
        {
            // Cleared before the request, so repeated clicks send one claim per GetBox call.
            Can_Getbox = false;
            NewUI_Music.Instance.Sound_Play(1);

            // Sends the group and box number; no game data changes here.
            MessageManager.Instance.ColTrs_Open(mmc.max_mission, box_no);
        }
    }

    void BoxOpen_True(int star)
    {
        // The title shows the group and the star requirement 20 × star, so box 3 reads 60.
        Title_Label.text = "EP.0" + mmc.max_mission + "  关卡宝箱【[FF9911]" + 20 * star + "星[-]】";
        // At 3 per second the fade from 0 to 1 takes about a third of a second.
        speed = 3;
        BoxOpen_Sprite.gameObject.SetActive(true);
        BoxOpen_Sprite.alpha = 0;
        // Starts 5 percent larger; Update shrinks it back to sca_x as alpha reaches 1.
        BoxOpen_Sprite.transform.localScale = new Vector3(sca_x * 1.05f, sca_x * 1.05f, sca_x * 1.05f);
        boxopen0 = true;

		GetBox(mmc.max_mission,star);
	}


    /// <summary>
    /// Box number 1 to 3 from the last GetBox call; the claim button and GetBox_Gold both use it.
    /// </summary>
    int box_no;//领取的是几星宝箱

    public UILabel[] BoxOpen_Button_Label = new UILabel[3]; //0-可领取，1-已领取，2-无法领取
    bool Can_Getbox;
    public UISprite[] Gold_BMP = new UISprite[6]; public UISprite[] Item_BMP = new UISprite[6];    public UILabel[] Num_Label = new UILabel[6];

    public void GetBox(int maxmission, int star_lv)
    {
        box_no = 0;
        box_no = star_lv;
        
		MissionBox_Parent missionbox_parent = new MissionBox_Parent();
		// Config is indexed by group, then by box: group 2, box 3 reads
		// MissionBox_Parent_s[1].MissionBox_s[2].
		missionbox_parent = MessageManager.Instance.MissionBox_Parent_s[maxmission - 1];

        Debug.Log(" missionbox_parent" + missionbox_parent.length);

        MissionBox missionbox = new MissionBox();
        missionbox = missionbox_parent.MissionBox_s[star_lv - 1];

        MissionBox_Gold missionbox_gold = new MissionBox_Gold();

        int l = missionbox.length;

		// Six slots are visited; slots at or past the box's length are hidden, so a box with 4
		// rewards shows four.
		for(int i = 0; i < 6; i++)
        {
            if (i < l)
            {//宝箱里面才赋值
                missionbox_gold = missionbox.MissionBox_Gold_s[i];
                Gold_BMP[i].gameObject.SetActive(true);
                Num_Label[i].gameObject.SetActive(true);
                Item_BMP[i].gameObject.SetActive(false);
                if (missionbox_gold.type == 0) { Gold_BMP[i].spriteName = "Icon2"; Num_Label[i].text = "×" + missionbox_gold.num; }
                else if (missionbox_gold.type == 1) { Gold_BMP[i].spriteName = "Icon3"; Num_Label[i].text = "×" + missionbox_gold.num; }
                else if (missionbox_gold.type == 2) { Gold_BMP[i].spriteName = "Icon1"; Num_Label[i].text = "×" + missionbox_gold.num; }
                else if (missionbox_gold.type == 3) { Gold_BMP[i].spriteName = "Icon4"; Num_Label[i].text = "×" + missionbox_gold.num; }
                else if (missionbox_gold.type == 4) { Gold_BMP[i].spriteName = "Icon0"; Num_Label[i].text = "×" + missionbox_gold.num; }
                else if (missionbox_gold.type == 5)
                {
                    Gold_BMP[i].gameObject.SetActive(false);
                    Item_BMP[i].gameObject.SetActive(true);
                    Item_BMP[i].spriteName = "" + missionbox_gold.It_id;
                    Num_Label[i].text = "×" + missionbox_gold.num;
                }
            }
            else
            {
                Gold_BMP[i].gameObject.SetActive(false);
                Item_BMP[i].gameObject.SetActive(false);
                Num_Label[i].gameObject.SetActive(false);
            }
        }
        // All three state labels are hidden first so only the one chosen below shows.
        BoxOpen_Button_Label[0].gameObject.SetActive(false);
        BoxOpen_Button_Label[1].gameObject.SetActive(false);
        BoxOpen_Button_Label[2].gameObject.SetActive(false);

        Can_Getbox = false;

        // Each box number needs 20 stars more: box 2 needs 40.
        if(all_star_now >= star_lv * 20)
        {
			int box_state = MessageManager.Instance.net_UserColTreasure[maxmission - 1].getnum;
		
            // A box counts as claimed when getnum is at least its number, so getnum 2 marks boxes
            // 1 and 2 claimed and leaves box 3 claimable once 60 stars are reached.
            if (box_state >= star_lv)
            {
                BoxOpen_Button.GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f, 1);
                BoxOpen_Button_Label[1].gameObject.SetActive(true);
            }
            else
            {
                Can_Getbox = true;
                BoxOpen_Button.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
                BoxOpen_Button_Label[0].gameObject.SetActive(true);
            }
        }
        else
        {
            BoxOpen_Button.GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f, 1);
            BoxOpen_Button_Label[2].gameObject.SetActive(true);
        }
	}

    public void GetBox_Gold(int maxmission, int star_lv)
    {
        // Both parameters are replaced by box_no and mmc.max_mission, so this credits the box last
        // shown by GetBox whatever is passed in.
        star_lv = box_no;
        maxmission = mmc.max_mission;
		MissionBox_Parent missionbox_parent = new MissionBox_Parent();
		missionbox_parent = MessageManager.Instance.MissionBox_Parent_s[maxmission - 1];
		
        Debug.Log(" missionbox_parent" + missionbox_parent.length);
		
        MissionBox missionbox = new MissionBox();
        missionbox = missionbox_parent.MissionBox_s[star_lv - 1];

        MissionBox_Gold missionbox_gold = new MissionBox_Gold();

        int l = missionbox.length;
		
		for(int i = 0; i < 6; i++)
        {
            if (i < l)
            {//宝箱里面才赋值
                missionbox_gold = missionbox.MissionBox_Gold_s[i];
                // Types 0 to 4 add num to a currency field of gameData; type 5 adds to bag slot
                // It_id - 1, so item id 1 fills index 0.
                if (missionbox_gold.type == 0) { NewPanel.Instance.NewPanel_GameData.gameData.User_Gold += missionbox_gold.num; }
                else if (missionbox_gold.type == 1) { NewPanel.Instance.NewPanel_GameData.gameData.Mission_Life += missionbox_gold.num; }
                else if (missionbox_gold.type == 2) { NewPanel.Instance.NewPanel_GameData.gameData.ReBorn_Coin += missionbox_gold.num; }
                else if (missionbox_gold.type == 3) { NewPanel.Instance.NewPanel_GameData.gameData.User_Money += missionbox_gold.num; }
                else if (missionbox_gold.type == 4) { NewPanel.Instance.NewPanel_GameData.gameData.User_Medal += missionbox_gold.num; }
                else if (missionbox_gold.type == 5)
                {
                    Gold_BMP[i].gameObject.SetActive(false);
                    Item_BMP[i].gameObject.SetActive(true);
                    NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box_Num[missionbox_gold.It_id - 1] += missionbox_gold.num;
                }
            }
        }
		
		// Saved once after all slots are credited, then NewPanel reloads its data.
		NewPanel.Instance.NewPanel_GameData.Save();
		NewPanel.Instance.LoadMessage();
	}


    /// <summary>
    /// Zero until the first BoxOpen_True, so the popup alpha does not change before a box is
    /// opened.
    /// </summary>
    float speed;
    void Update()
    {
        if (boxopen0 == true)
        {
            BoxOpen_Sprite.alpha = Mathf.Min(1, BoxOpen_Sprite.alpha + speed * Time.deltaTime);
        }
        else
        {
            BoxOpen_Sprite.alpha = Mathf.Max(0, BoxOpen_Sprite.alpha - speed * Time.deltaTime);
        }

        // Scale follows alpha: alpha 0 gives 1.05 × sca_x, 0.5 gives 1.025 × sca_x, and 1 gives
        // sca_x.
        sca_x1 = sca_x * (1 + (1 - BoxOpen_Sprite.alpha) * 0.05f);
        BoxOpen_Sprite.transform.localScale = new Vector3(sca_x1, sca_x1, sca_x1);
    }
}
