/*
 * Runs the main menu. Start wires the button clicks, screens are switched by moving panel
 * transforms into or out of view, and Update fades an activity popup in and out from the HD flag.
 * Awake publishes the instance so other screens can return here, for example through MainMenu_Open
 * or MainTank_CallBack. MainMenu_Open rebuilds the tank stat labels and mirrors the four item
 * slots from ItemBmp0, so those source widgets must already hold current state.
 */
using UnityEngine;
public class NewUI_MainMenu : MonoBehaviour {
	public static NewUI_MainMenu Instance;

	/// <summary>
	/// Start wires all five entries to MainButton_CallBack, but only indexes 0 and 1 match a branch
	/// there.
	/// </summary>
	public GameObject[] MainMenu_MainButton = new GameObject[5];
	public GameObject MainMenu_TankButton;

	public GameObject MainMenu_HuoDongButton;
	public UISprite MainMenu_Acticity;
	public UILabel ColTime_Gold_MaxNum_Label,ColTime_Time_Start,ColTime_Time_End;
	public UISprite[] ItemBmp = new UISprite[4],ItemBmp_null = new UISprite[4], 
	ItemBmp_lock = new UISprite[4];
	public UILabel[] ItemBmp_label = new UILabel[4];

	public UISprite[] ItemBmp0 = new UISprite[4];
	public UILabel[] ItemBmp0_null_label = new UILabel[4],ItemBmp0_lock_label = new UILabel[4];

	public UISprite ColTime_PVP_Button;
	public UILabel ColTime_PVP_Label;
	public UISprite MainMenu_Acticity_Light;
	public Transform Servival_Transform;
	public Transform NewShop_Transform;
	public GameObject NewShop_BackButton;
	public GameObject GotoNewShop_Button;
	public UILabel MainMenu_Acticity_Num;
	public GameObject MainMenu_Acticity_QR;
	public GameObject MainMenu_Acticity_Back;
	public GameObject MainMenu_Acticity_Back0;
	public UILabel ColTime_Time_Name;
	public UILabel ColTime_Time_Label;
	void Awake(){
		Instance = this;
	}

	void Start () {
		for (int i=0;i<5;i++){
			UIEventListener.Get(MainMenu_MainButton[i]).onClick = MainButton_CallBack;

		}
		UIEventListener.Get(MainMenu_TankButton).onClick=MainTank_CallBack;
		UIEventListener.Get(MainMenu_HuoDongButton).onClick = HuoDongButton_CallBack;
		UIEventListener.Get(MainMenu_Acticity_QR).onClick = HuoDongButton_CallBack;
		UIEventListener.Get(MainMenu_Acticity_Back).onClick = HuoDongButton_CallBack;
		UIEventListener.Get(MainMenu_Acticity_Back0).onClick = HuoDongButton_CallBack;
		UIEventListener.Get(NewShop_BackButton).onClick=NewShop_BackButton_CallBack;
		UIEventListener.Get(GotoNewShop_Button).onClick=GotoNewShop_Button_CallBack;
	}
	/// <summary>
	/// Screens are shown by moving them to a position such as (0,-50,700) and hidden by parking
	/// them far off view, here x = -10000, rather than by deactivating them.
	/// </summary>
	public void NewShop_Open(){
		NewShop_Transform.transform.localPosition=new Vector3(0,-50,700);
	}
	void NewShop_BackButton_CallBack(GameObject backButton){
		NewShop_Transform.transform.localPosition=new Vector3(-10000,0,0);
	}
	void GotoNewShop_Button_CallBack(GameObject backButton){
		NewShop_Transform.transform.localPosition=new Vector3(0,-50,700);
	}
	/// <summary>
	/// Button 0 opens the mission map and moves the tutorial from step 10 to 11. Button 1 opens
	/// survival.
	/// </summary>
	void MainButton_CallBack(GameObject backButton){
		
		Debug.Log(111);
		if(backButton == MainMenu_MainButton[0]){
			NewUI_Music.Instance.Sound_Play(1);

			Choose_MainMenu_ButtonA();
			if(NewPanel.Instance.Learn_ZT==10){
				NewPanel.Instance.Learn_ZT = 11;
			}
		}
		else if(backButton == MainMenu_MainButton[1]){
			NewUI_Music.Instance.Sound_Play(1);
			GotoServival();
		}
	}
	public void MainTank_CallBack(GameObject backButton){
		NewUI_Music.Instance.Sound_Play(1);
		this.transform.localPosition = new Vector3(-5000,0,700);
		NewUI_Tank.Instance.NewUI_Tank_LoadSX();
		NewUI_Tank.Instance.transform.localPosition = new Vector3(0,0,700);
		NewPanel.Instance.KH_transform.localPosition = new Vector3(0,10000,700);
		// Menu tutorial: step 4 asks for the tank factory.
		if(NewPanel.Instance.Learn_ZT==4) NewPanel.Instance.Learn_ZT = 5;
	}
	/// <summary>
	/// ReStart runs before the panel is shown, so its handlers and stage locks reflect the current
	/// save data.
	/// </summary>
	public void GotoServival(){
		NewUI_Music.Instance.Sound_Play(1);
		NewUI_Survive.Instance.ReStart();
		this.transform.localPosition = new Vector3(-5000,0,700);
		Servival_Transform.localPosition = new Vector3(0,0,700);
		NewPanel.Instance.KH_transform.localPosition = new Vector3(0,10000,700);
	}
/// <summary>
/// HD is the popup's target state. True fades it in; false fades it out until Update deactivates
/// it.
/// </summary>
bool HD;
private float sca1;
	/// <summary>
	/// Opening only activates the popup at alpha 0, and Update does the visible fade. The QR button
	/// starts a ColTime fight with the saved challenge mission, the current tank and the four bag
	/// slots. Either back button just clears HD.
	/// </summary>
	void HuoDongButton_CallBack(GameObject backButton){
		if(backButton == MainMenu_HuoDongButton){
			NewUI_Music.Instance.Sound_Play(1);
			HD = true;
			MainMenu_Acticity.gameObject.SetActive(true);
			MainMenu_Acticity.alpha =0;
		}else if(MainMenu_Acticity_QR==backButton){
			NewUI_Music.Instance.Sound_Play(1);

			MessageManager.Instance.Send_FightBegin0("ColTime",NewPanel.Instance.NewPanel_GameData.gameData.Data_Challenge_MinMission,NewPanel.Instance.NewPanel_Tank,NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box[0],NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box[1],NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box[2],NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box[3]);
		}
		else if(MainMenu_Acticity_Back==backButton || MainMenu_Acticity_Back0==backButton){
			HD =false;
			NewUI_Music.Instance.Sound_Play(1);
		}
	}
	/// <summary>
	/// Refreshes the mission page for the stored max_mission first, then moves this menu off view
	/// and KH_transform into view at y = -65.
	/// </summary>
	public void Choose_MainMenu_ButtonA(){
		
		NewUI_Music.Instance.Sound_Play(1);
		MissionBoxManager.Instance.mmc.MaxMissionChange(MissionBoxManager.Instance.mmc.max_mission);
		this.transform.localPosition = new Vector3(-5000,0,700);
		NewPanel.Instance.KH_transform.localPosition = new Vector3(0,-65,700);
	}
	public void MainMenu_Open(){
		NewUI_Music.Instance.Sound_Play(1);
		MessageManager.Instance.UI_0 = true;
		NewPanel.Instance.Tank_Show(NewPanel.Instance.NewPanel_Tank);
		this.transform.localPosition = new Vector3(0,0,700);
		NewUI_Tank.Instance.transform.localPosition = new Vector3(-5000,0,700);
		Servival_Transform.localPosition = new Vector3(-5000,0,700);
		NewPanel.Instance.KH_transform.localPosition = new Vector3(0,10000,700);
		Tank_SJSet();
		// Each slot first hides both overlays and then picks one state. It is locked when either
		// source label is active, and empty when the source alpha is 0 or less. Otherwise a label
		// is chosen by sprite name, and names not listed keep the label's earlier text.
		for (int i=0;i<4;i++){
			ItemBmp[i].spriteName = ItemBmp0[i].spriteName;
			ItemBmp[i].alpha = ItemBmp0[i].alpha;
			
			ItemBmp_lock[i].gameObject.SetActive(false);
			ItemBmp_null[i].gameObject.SetActive(false);
			if(ItemBmp0_lock_label[i].gameObject.activeSelf||ItemBmp0_null_label[i].gameObject.activeSelf){
				ItemBmp_label[i].text = "锁定中";
				ItemBmp_lock[i].gameObject.SetActive(true);
			}else if(ItemBmp0[i].alpha<=0){
				ItemBmp_label[i].text = "未装填";
				ItemBmp_null[i].gameObject.SetActive(true);
			}else if(ItemBmp[i].spriteName == "1"){
				ItemBmp_label[i].text = "加速";
			}else if(ItemBmp[i].spriteName == "2"){
				ItemBmp_label[i].text = "速射";
			}else if(ItemBmp[i].spriteName == "3"){
				ItemBmp_label[i].text = "维修";
			}else if(ItemBmp[i].spriteName == "5"){
				ItemBmp_label[i].text = "护盾";
			}else if(ItemBmp[i].spriteName == "6"){
				ItemBmp_label[i].text = "轰炸";
			}else if(ItemBmp[i].spriteName == "11"){
				ItemBmp_label[i].text = "穿甲弹";
			}else if(ItemBmp[i].spriteName == "12"){
				ItemBmp_label[i].text = "火箭弹";
			}else if(ItemBmp[i].spriteName == "13"){
				ItemBmp_label[i].text = "火焰弹";
			}else if(ItemBmp[i].spriteName == "15"){
				ItemBmp_label[i].text = "榴弹炮";
			}
		}
	}
	public UILabel Tank_Name,Tank_LV,Tank_Exp,Tank_Att,Tank_Life,Tank_FireSpeed,Tank_Speed;
	void Tank_SJSet(){
		int j = NewPanel.Instance.NewPanel_Tank;
		this.Tank_Name.text = "" + GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Name;
		Tank_LV.text = "Lv "+NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[j];
		Tank_Exp.text = "经验值：" + NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Exp[j];
		
		// Attack = base + (level − 1) × (Enhance_Attack + 3 × Enhance_attack) + Enhance_attack ×
		// attack level, shown × 5.2 and truncated. Example: base 10, level 3, values 2 and 1,
		// attack level 4 gives 10 + 2 × 5 + 4 = 24, which is shown as 124.
		int Att = GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Basicattack+(NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[j]-1)
			*(GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Enhance_Attack+3*GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Enhance_attack)
				+GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Enhance_attack*NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Att_Level[j];
		Debug.Log(Att+"!!!");
		Tank_Att.text = "" + (int)(Att * (5.2f));
		
		int Life = GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Basiclife
			+(NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[j]-1)
				*(GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Rise_To_Life+3*GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Rise_to_life)
					+GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Rise_to_life*NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Life_Level[j];
		Tank_Life.text = "" + (int)(Life * (1.1f));
		
		// Life above follows the same pattern, shown × 1.1. Speed has only the boost term, 3 ×
		// boost per level above 1 plus boost × speed level, shown × 2.8.
		int Speed = GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Basemovementspeed+(NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[j]-1)
			*(3*GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Speed_boost)
				+GameDictionary.Instance.GD_GD_A0[j].PlayerTankData_Speed_boost*NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Speed_Level[j];
		Tank_Speed.text = "" + (int)(Speed * (2.8f));
	}
	/// <summary>
	/// Alpha moves by 3 per second, so a full fade takes about a third of a second. The popup is
	/// deactivated once alpha reaches 0.
	/// </summary>
	void Update(){
		if(HD){
			MainMenu_Acticity.alpha =Mathf.Min(1,MainMenu_Acticity.alpha+3*Time.deltaTime);
		}else{
			MainMenu_Acticity.alpha =Mathf.Max(0,MainMenu_Acticity.alpha-3*Time.deltaTime);
			if(MainMenu_Acticity.alpha<=0 && MainMenu_Acticity.gameObject.activeSelf){
				MainMenu_Acticity.gameObject.SetActive(false);
			}
		}
		// Scale runs from 1.05 at alpha 0 to 1.0 at alpha 1. For example, alpha 0.5 gives 1.025.
		sca1 = 1.05f-0.05f*(MainMenu_Acticity.alpha);
		MainMenu_Acticity.transform.localScale = new Vector3(sca1,sca1,1);
		// While active, the light spins 10 degrees per second about z.
		if(MainMenu_Acticity_Light.gameObject.activeSelf){
			MainMenu_Acticity_Light.transform.eulerAngles = new Vector3(0,0,MainMenu_Acticity_Light.transform.eulerAngles.z+10*Time.deltaTime);
		}
	}
}
