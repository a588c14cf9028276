/*
 * Runs the tank-selection screen: it wires NGUI click handlers, shows the stats of the tank
 * indexed by NewPanel.Instance.NewPanel_Tank, and cross-fades between the two TankTexture entries
 * whenever the shown tank changes. Each change sets time0, b1 and no, then Update drives the slide
 * and fade from the incoming texture's alpha. Update reloads the stat labels through
 * NewUI_Tank_LoadSX once, as that alpha passes 0.5. The screen shares state with NewPanel
 * (tutorial step Learn_ZT, lock mode Now_Choose_Tank_Lock, current index NewPanel_Tank),
 * MessageManager and GameDictionary.
 */
using UnityEngine;

public class NewUI_Tank : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it refers to the most recently awoken instance.
	/// </summary>
	public static NewUI_Tank Instance;
	/// <summary>
	/// Two textures take turns: index no%2 is the incoming one and (no-1)%2 the outgoing one.
	/// </summary>
	public UITexture[] TankTexture = new UITexture[2];
	public UITexture Tank_Mission,Tank_Survive,Tank_Menu;
	public Transform TankLock1,TankLock2;
	public GameObject NewUI_BackButton;
	public GameObject[] NewUI_Tank_Button = new GameObject[5];
	public GameObject NewUI_TankLeft,NewUI_TankRight;
	public Transform NewUI_TankMeg_BJ;
	/// <summary>
	/// Both label arrays are refilled in Start from children named meg0 to meg25, and each of those
	/// has a child named Label.
	/// </summary>
	public UILabel[] NewUI_TankMeg = new UILabel[26];
	public UILabel[] NewUI_TankMeg_Text = new UILabel[26];
	
	/// <summary>
	/// Set when Back is pressed in lock mode; Update opens the main menu once the fade back to the
	/// chosen tank has finished.
	/// </summary>
	bool Back_ChooseTank;
	private Vector3 sca;
	/// <summary>
	/// no is bumped on every switch, and only its parity is used. b1 picks the slide direction: 1
	/// enters from the upper right, 2 from the lower left, and 0 runs no animation.
	/// </summary>
	public int no,b1;
	private float speed;
	private float sca_max,sca_min;
	public Transform NewUI_Tank_Show1,NewUI_Tank_Show2;
	/// <summary>
	/// Delay before the fade starts; while it is positive, Update scales both arrows to zero.
	/// </summary>
	private float time0;
	public UISprite Tank_SJ_BJ;
	public Transform Item_Transform;
	public GameObject Item_Close_Button;
	public UILabel Tank_Name,Tank_LV,Tank_Exp;
	float eas,back_time;
	/// <summary>
	/// Armed while the incoming alpha is at most 0.5, so the stats reload exactly once per switch,
	/// at the midpoint.
	/// </summary>
	bool Load_SX;
	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}
	void Start () 
	{
		sca = new Vector3(0.5f,0.5f,0.5f);
		for(int i=0;i<5;i++)
		{
			UIEventListener.Get(NewUI_Tank_Button[i]).onClick = MainTankButton_CallBack;	
		}
		UIEventListener.Get(NewUI_BackButton).onClick = NewUI_BackButton_CallBack;
		UIEventListener.Get(NewUI_TankLeft).onClick = Tank_Change_CallBack;
		UIEventListener.Get(NewUI_TankRight).onClick = Tank_Change_CallBack;
		UIEventListener.Get(Item_Close_Button).onClick = Item_Close_Button_CallBack;
		
		// Replaces any labels assigned in the Inspector, so the child names must match.
		for (int i=0;i<26;i++)
		{
			NewUI_TankMeg[i] = NewUI_TankMeg_BJ.FindChild("meg"+i).GetComponent<UILabel>(); 
			NewUI_TankMeg_Text[i] = NewUI_TankMeg[i].transform.FindChild("Label").GetComponent<UILabel>();
		}
		
		speed = 1.5f;
		sca_max = 1.5f;sca_min = 0.3f;
		NewUI_Tank_LoadSX();
		ButtonLock();
		// no is public, so its parity as set in the Inspector picks the starting texture for the
		// three preview textures.
		Tank_Mission.mainTexture = TankTexture[no%2].mainTexture;
		Tank_Survive.mainTexture = TankTexture[no%2].mainTexture;
		Tank_Menu.mainTexture = TankTexture[no%2].mainTexture;
		
	
		Tank_Mission.transform.localScale = sca;
		Tank_Survive.transform.localScale = sca;
		Tank_Menu.transform.localScale = sca;
	}
	void Item_Close_Button_CallBack(GameObject backButton)
	{
		NewUI_Music.Instance.Sound_Play(1);
		Item_Transform.gameObject.SetActive(false);
		
		
		// Advances the tutorial only from step 8. The other handlers move 6 to 7 and 9 to 10 in
		// the same way.
		if(NewPanel.Instance.Learn_ZT==8)
		{
			NewPanel.Instance.Learn_ZT = 9;
		}
	}
	void MainTankButton_CallBack(GameObject backButton)//_主坦克按钮回调函数
	{
		if(backButton == NewUI_Tank_Button[0])
		{
			NewUI_Music.Instance.Sound_Play(1);//_播放2D音效：buttonDown
			Item_Transform.gameObject.SetActive(true);
			
			if(NewPanel.Instance.Learn_ZT == 6)//_新手训练模式中，部分特殊标志
			{
				NewPanel.Instance.Learn_ZT = 7;
			}
		}
	}
	void NewUI_BackButton_CallBack(GameObject backButton)//_返回按钮回调函数
	{
		
		NewUI_Music.Instance.Sound_Play(1);//_播放2D音效：buttonDown
		
		// In lock mode, Back first animates back to the chosen tank and leaves the screen through
		// Update. Outside lock mode it opens the main menu at once.
		if(NewPanel.Instance.Now_Choose_Tank_Lock)//_开启解锁状态
		{
			Back_ChooseTank = true;
			NewUI_TankLeft.gameObject.SetActive(false);
			NewUI_TankRight.gameObject.SetActive(false);
			int tank_id = 0;
			// A choose_tank_id of 0 is treated as tank 10.
			if(MessageManager.Instance.choose_tank_id ==0){tank_id = 10;}
			else {tank_id = MessageManager.Instance.choose_tank_id;}
			
			// A smaller current index slides in the right-hand way (b1 = 1) and a larger one the
			// left-hand way. For example, showing 3 with tank_id 10 gives b1 = 1 and index 10. If
			// the two are equal, neither branch runs and the menu opens through Update once the
			// current texture is fully opaque.
			if(NewPanel.Instance.NewPanel_Tank<tank_id)
			{
				time0 = 0.2f;
				b1 = 1;
				no++;
				// Depth 2 draws the incoming texture above the outgoing one, and alpha 0 starts it
				// invisible. Its position and scale are recomputed from alpha in Update once time0
				// reaches zero.
				TankTexture[no%2].transform.localPosition = new Vector3(400,200,0);
				TankTexture[no%2].depth = 2;
				TankTexture[(no-1)%2].depth = 1;
				TankTexture[no%2].alpha = 0;
				TankTexture[no%2].transform.localScale = new Vector3(sca_min,sca_min,1);

				Tank_Mission.mainTexture = TankTexture[no%2].mainTexture;
				Tank_Survive.mainTexture = TankTexture[no%2].mainTexture;
				Tank_Menu.mainTexture = TankTexture[no%2].mainTexture;
				
			
				Tank_Mission.transform.localScale = sca;
				Tank_Survive.transform.localScale = sca;
				Tank_Menu.transform.localScale = sca;

				// The index changes only after the textures are prepared, and Tank_Show and
				// ButtonLock then act on the new value.
				NewPanel.Instance.NewPanel_Tank = tank_id;
				NewPanel.Instance.Tank_Show(NewPanel.Instance.NewPanel_Tank);
				ButtonLock();
			}
			else if(NewPanel.Instance.NewPanel_Tank>tank_id)
			{
				time0 = 0.2f;
				b1 = 2;
				no++;
				TankTexture[no%2].transform.localPosition = new Vector3(-400,-200,0);
				TankTexture[no%2].depth = 2;
				TankTexture[(no-1)%2].depth = 1;
				TankTexture[no%2].alpha = 0;
				TankTexture[no%2].transform.localScale = new Vector3(sca_min,sca_min,1);

				Tank_Mission.mainTexture = TankTexture[no%2].mainTexture;
				Tank_Survive.mainTexture = TankTexture[no%2].mainTexture;
				Tank_Menu.mainTexture = TankTexture[no%2].mainTexture;
				
			
				Tank_Mission.transform.localScale = sca;
				Tank_Survive.transform.localScale = sca;
				Tank_Menu.transform.localScale = sca;

				NewPanel.Instance.NewPanel_Tank = tank_id;
				NewPanel.Instance.Tank_Show(NewPanel.Instance.NewPanel_Tank);
				ButtonLock();
			}
		}
		else if(!NewPanel.Instance.Now_Choose_Tank_Lock)//_关闭解锁状态
		{
			NewUI_MainMenu.Instance.MainMenu_Open();//_打开主菜单
			
			if(NewPanel.Instance.Learn_ZT == 9)//_新手训练模式中，部分特殊标志
			{
				NewPanel.Instance.Learn_ZT = 10;
			}
		}
	}
	
	void Tank_Change_CallBack(GameObject backButton)
	{
		Debug.Log(111);
		// The fade is set up before the range check, so it also plays when the index is already at
		// its limit and does not move.
		if(backButton == NewUI_TankRight)
		{
			NewUI_Music.Instance.Sound_Play(2);//_播放2D音效：button
			time0 = 0.2f;
			b1 = 1;
			no++;
			TankTexture[no%2].transform.localPosition = new Vector3(400,200,0);
			TankTexture[no%2].depth = 2;
			TankTexture[(no-1)%2].depth = 1;
			TankTexture[no%2].alpha = 0;
			TankTexture[no%2].transform.localScale = new Vector3(sca_min,sca_min,1);

			Tank_Mission.mainTexture = TankTexture[no%2].mainTexture;
			Tank_Survive.mainTexture = TankTexture[no%2].mainTexture;
			Tank_Menu.mainTexture = TankTexture[no%2].mainTexture;
			
		
			Tank_Mission.transform.localScale = sca;
			Tank_Survive.transform.localScale = sca;
			Tank_Menu.transform.localScale = sca;
			
		   	// Indices are kept in the range 1 to 13, and the arrow that reaches a limit is hidden
		   	// while the other is shown again.
		   	if(NewPanel.Instance.NewPanel_Tank<13)
			{
				NewPanel.Instance.NewPanel_Tank++;

				if(NewPanel.Instance.NewPanel_Tank==13)
				{
					NewUI_TankRight.gameObject.SetActive(false);
				}
			
				NewUI_TankLeft.gameObject.SetActive(true);
				
				// Runs user_tank_l passes, each stepping one further while the current entry is
				// marked "UnUsed". With entries 5 and 6 unused and a user_tank_l of at least 2, a
				// step right from 4 ends on 7.
				for(int j=0;j<MessageManager.Instance.user_tank_l;j++)
				{
					if(GameDictionary.Instance.GD_GD_A0[NewPanel.Instance.NewPanel_Tank].Tank_UnLock_kind == "UnUsed")
					{
						NewPanel.Instance.NewPanel_Tank++;
					}
				}
				NewPanel.Instance.Tank_Show(NewPanel.Instance.NewPanel_Tank);
				ButtonLock();
			}
		}
		else if(backButton == NewUI_TankLeft)
		{
			NewUI_Music.Instance.Sound_Play(2);//_播放2D音效：button
			time0 = 0.2f;
			b1 = 2;
			no++;
			TankTexture[no%2].transform.localPosition = new Vector3(-400,-200,0);
			TankTexture[no%2].depth = 2;
			TankTexture[(no-1)%2].depth = 1;
			TankTexture[no%2].alpha = 0;
			TankTexture[no%2].transform.localScale = new Vector3(sca_min,sca_min,1);
			
			Tank_Mission.mainTexture = TankTexture[no%2].mainTexture;
			Tank_Survive.mainTexture = TankTexture[no%2].mainTexture;
			Tank_Menu.mainTexture = TankTexture[no%2].mainTexture;
			
		
			Tank_Mission.transform.localScale = sca;
			Tank_Survive.transform.localScale = sca;
			Tank_Menu.transform.localScale = sca;

		   	if(NewPanel.Instance.NewPanel_Tank>1)
			{
				NewPanel.Instance.NewPanel_Tank--;

				if(NewPanel.Instance.NewPanel_Tank==1)
				{
					NewUI_TankLeft.gameObject.SetActive(false);
				}

				NewUI_TankRight.gameObject.SetActive(true);

				for(int j=0;j<MessageManager.Instance.user_tank_l;j++)
				{
					// This is the mirror of the rightward skip: it steps down past entries marked
					// "UnUsed".
					if(GameDictionary.Instance.GD_GD_A0[NewPanel.Instance.NewPanel_Tank].Tank_UnLock_kind == "UnUsed")
					{
						NewPanel.Instance.NewPanel_Tank--;
					}
				}
				NewPanel.Instance.Tank_Show(NewPanel.Instance.NewPanel_Tank);
				ButtonLock();
			}
		}
	}
	
	/// <summary>
	/// Called from the handlers and from NewUI_Tank_LoadSX to refresh the five buttons. In lock
	/// mode all five are disabled and tinted grey. Otherwise only button 0 is clickable and shown
	/// at full colour.
	/// </summary>
	public void ButtonLock()
	{
		if(NewPanel.Instance.Now_Choose_Tank_Lock)
		{
			for(int i=0;i<5;i++)
			{
				NewUI_Tank_Button[i].GetComponent<BoxCollider>().enabled = false;
				NewUI_Tank_Button[i].GetComponent<UISprite>().color = new Color(0.5f,0.5f,0.5f,1);
			}
		}
		else 
		{
			for(int i=0;i<5;i++)
			{
				NewUI_Tank_Button[i].GetComponent<BoxCollider>().enabled = false;
				NewUI_Tank_Button[i].GetComponent<UISprite>().color = new Color(0.5f,0.5f,0.5f,1);
			}
			NewUI_Tank_Button[0].GetComponent<BoxCollider>().enabled = true;
			NewUI_Tank_Button[0].GetComponent<UISprite>().color = new Color(1,1,1,1);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both showcase models turn at 30 degrees per second around Y, independent of any switch.
		NewUI_Tank_Show1.transform.Rotate(0,30f*Time.deltaTime,0);
		NewUI_Tank_Show2.transform.Rotate(0,30f*Time.deltaTime,0);
		 
		// time0 keeps decreasing after it reaches zero, and each new switch resets it to 0.2 s.
		time0 -= Time.deltaTime;
		if(time0<=0)
		{
			NewUI_TankLeft.transform.localScale = new Vector3(1,1,1);
			NewUI_TankRight.transform.localScale = new Vector3(1,1,1);
			if(b1==1)
			{
				// The incoming alpha rises 1.5 per second up to 1, so a fade lasts about 0.67 s,
				// and the outgoing alpha is its complement. At alpha 0.4 the incoming texture sits
				// at (180,60) and the outgoing one at (-120,-40).
				TankTexture[no%2].alpha = Mathf.Min(1f,(TankTexture[no%2].alpha+speed*Time.deltaTime));
				TankTexture[(no-1)%2].alpha = 1-TankTexture[no%2].alpha;
				TankTexture[no%2].transform.localPosition = new Vector3(300*(1-TankTexture[no%2].alpha),100*(1-TankTexture[no%2].alpha),0);
				TankTexture[(no-1)%2].transform.localPosition = new Vector3(-300*(1-TankTexture[(no-1)%2].alpha),-100*(1-TankTexture[(no-1)%2].alpha),0);
				// The incoming X scale grows from 0.7 to 1, and the outgoing one from 1 to 1.3. Y
				// copies the previous X, so it lags by one frame.
				TankTexture[no%2].transform.localScale = new Vector3(1-sca_min+sca_min*TankTexture[no%2].alpha,TankTexture[no%2].transform.localScale.x,1);
				TankTexture[(no-1)%2].transform.localScale = new Vector3(1+sca_min*(1-TankTexture[(no-1)%2].alpha),TankTexture[(no-1)%2].transform.localScale.x,1);
			
			
				// The background fades out over the first half of the switch and back in over the
				// second. Its scale is 1 + 0.05*(1 - alpha), peaking at 1.05 while invisible. At
				// incoming alpha 0.25 it has alpha 0.5 and scale 1.025.
				if(TankTexture[no%2].alpha<=0.5f)
				{
					Tank_SJ_BJ.alpha = (1-TankTexture[no%2].alpha*2);
					Tank_SJ_BJ.transform.localScale = new Vector3(0.05f*(1-Tank_SJ_BJ.alpha)+1,0.05f*(1-Tank_SJ_BJ.alpha)+1,1);
					
					Load_SX = true;
				}
				else
				{
					if(Load_SX)
					{
						 Load_SX = false;
						 // Stats change while the background is hidden, so the new values appear
						 // as it fades back in.
						 NewUI_Tank_LoadSX();
					}
					Tank_SJ_BJ.alpha = (TankTexture[no%2].alpha*2-1);
					Tank_SJ_BJ.transform.localScale = new Vector3(0.05f*(1-Tank_SJ_BJ.alpha)+1,0.05f*(1-Tank_SJ_BJ.alpha)+1,1);
				}
			}
			else if(b1==2)
			{
				TankTexture[no%2].alpha = Mathf.Min(1f,(TankTexture[no%2].alpha+speed*Time.deltaTime));
				TankTexture[(no-1)%2].alpha = 1-TankTexture[no%2].alpha;
				// This is the mirror of b1 = 1: the incoming texture starts at (-300,-100), and
				// the X scales shrink instead, incoming from 1.3 to 1 and outgoing from 1 to 0.7.
				TankTexture[no%2].transform.localPosition = new Vector3(-300*(1-TankTexture[no%2].alpha),-100*(1-TankTexture[no%2].alpha),0);
				TankTexture[(no-1)%2].transform.localPosition = new Vector3(300*(1-TankTexture[(no-1)%2].alpha),100*(1-TankTexture[(no-1)%2].alpha),0);
				TankTexture[no%2].transform.localScale = new Vector3(1+sca_min*(1-TankTexture[no%2].alpha),TankTexture[no%2].transform.localScale.x,1);
				TankTexture[(no-1)%2].transform.localScale = new Vector3(1-sca_min+sca_min*TankTexture[(no-1)%2].alpha,TankTexture[(no-1)%2].transform.localScale.x,1);
				
				if(TankTexture[no%2].alpha<=0.5f)
				{
					Tank_SJ_BJ.alpha = (1-TankTexture[no%2].alpha*2);
					Tank_SJ_BJ.transform.localScale = new Vector3(0.05f*(1-Tank_SJ_BJ.alpha)+1,0.05f*(1-Tank_SJ_BJ.alpha)+1,1);
					Load_SX = true;
				}
				else
				{
					if(Load_SX)
					{
						Load_SX = false;
						NewUI_Tank_LoadSX();
					}
					Tank_SJ_BJ.alpha = (TankTexture[no%2].alpha*2-1);
					Tank_SJ_BJ.transform.localScale = new Vector3(0.05f*(1-Tank_SJ_BJ.alpha)+1,0.05f*(1-Tank_SJ_BJ.alpha)+1,1);
				}
			}
		}
		else
		{
			NewUI_TankLeft.transform.localScale = new Vector3(0,0,0);
			NewUI_TankRight.transform.localScale = new Vector3(0,0,0);
		}
		
		if(Back_ChooseTank)
		{
			// Waits until the fade is complete, then another 0.3 s, before leaving and showing the
			// arrows again.
			if(TankTexture[no%2].alpha>=1)
			{
				back_time+=Time.deltaTime;
				if(back_time>0.3f)
				{
					NewUI_MainMenu.Instance.MainMenu_Open();
					Back_ChooseTank = false;
					back_time = 0;
					NewUI_TankLeft.gameObject.SetActive(true);
					NewUI_TankRight.gameObject.SetActive(true);
				}
			}
		}
	}
	
	public void NewUI_Tank_LoadSX()	//_属性信息显示加载
	{
		// j indexes both the GameDictionary tank table and the per-tank arrays in the saved
		// gameData.
		int j= NewPanel.Instance.NewPanel_Tank;
		
	    ButtonLock();
		Tank_Name.text = ""+GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Name;
		Tank_LV.text = "Lv "+NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[j];
		Tank_Exp.text = ""+NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Exp[j];
		
		// Attack is base + (level - 1)*(Enhance_Attack + 3*Enhance_attack) + Enhance_attack*attack
		// level. Base 100, level 3, 10, 2 and attack level 4 give 100 + 2*16 + 8 = 140.
		int att=GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Basicattack+(NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[j]-1)*(GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Enhance_Attack+3*GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Enhance_attack)+GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Enhance_attack*NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Att_Level[j];
		
		int bj = GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Basiclife+(NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[j]-1)*(GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Rise_To_Life+3*GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Rise_to_life)+GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Rise_to_life*NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Life_Level[j];
		
		// Speed is base + (level - 1)*3*boost + boost*speed level.
		int cj = GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Basemovementspeed +(NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[j]-1)*(3*GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Speed_boost)+GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Speed_boost*NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Speed_Level[j];
		
		// The sum of the three stats is divided by 500 and truncated. For example, 140 + 900 + 60
		// = 1100 gives 2, so the derived rows show 200, 300, 20 and so on.
		float size_NewUI_TankMeg = att+bj+cj;
		size_NewUI_TankMeg /=500f;
		size_NewUI_TankMeg = (int)size_NewUI_TankMeg;
		
		// The rows are filled in order 0 to 25, which matches the 26 labels, so adding a row needs
		// both arrays and the meg children enlarged.
		int NewUI_TankMeg_i = 0;
		NewUI_TankMeg[NewUI_TankMeg_i].text = "战斗力：";
		// The first three rows scale attack by 5.2, life by 1.1 and speed by 2.8 and truncate.
		// Attack 140 shows 728.
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+(int)(att*5.2f);NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "防护力：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+(int)(bj*1.1f);NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "机动性：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+(int)(cj*2.8f);NewUI_TankMeg_i++;
		
		
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "火力：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+att;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "耐久：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+bj;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "车速：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+cj;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "射速：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+size_NewUI_TankMeg*100;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "装甲：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+size_NewUI_TankMeg*150;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "抗冲击：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+size_NewUI_TankMeg*100;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "视野：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+size_NewUI_TankMeg*150;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "装甲恢复：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+size_NewUI_TankMeg*10;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "扭矩：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+size_NewUI_TankMeg*100;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "射程：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+size_NewUI_TankMeg*100;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "装甲反应：";
		// From here on, apart from the shared multiplier rows, the values are fixed text and the
		// same for every tank.
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = "-";NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "制动：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+size_NewUI_TankMeg*10;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "穿透率：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+30+"%";NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "免伤率：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+30+"%";NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "载弹量：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+0;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "回避：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+0;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "支援间隔：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+10;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "支援数量：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+4;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "战术间隔：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+25;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "战术数量：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = ""+2;NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "步坦协同：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = "【党卫军敢死队】";NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "空中支援：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = "【密集轰炸】";NewUI_TankMeg_i++;
		
		NewUI_TankMeg[NewUI_TankMeg_i].text = "布雷：";
		NewUI_TankMeg_Text[NewUI_TankMeg_i].text = "【反战车地雷】";NewUI_TankMeg_i++;
	}
}
