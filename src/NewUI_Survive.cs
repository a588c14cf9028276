/*
 * Runs the survival stage picker. ReStart wires the buttons and unlocks stages below
 * Survive_MaxMission. A stage click fills in and fades in a confirm popup, and the confirm button
 * sends a Survive fight request. GoTo_PVP_Survive charges the fuel and the daily count, then
 * enters battle, using cost_life from the last stage click.
 */
using UnityEngine;
public class NewUI_Survive : MonoBehaviour {
	public static NewUI_Survive Instance;
	
	public GameObject[] Suivive_Button = new GameObject[10];
	public UISprite[] Suivive_Lock = new UISprite[10];
	public GameObject Suivive_Back_Button;

	public UISprite Suivive_BreakOut;
	public GameObject Suivive_BreakOut_BackButton,Suivive_BreakOut_PVPButton;
	public UILabel Label_Num,Label_Cost,Label_Mission,Label_MaxMission,Label_PVP_Cost;
	bool breakout;

	public GameObject Back_Menu_Button;

	public int choose_survive_mission;
	public int cost_life;

	void Awake(){
		Instance = this;
	}
	
	/// <summary>
	/// Handlers are assigned with =, so running ReStart on every visit replaces them instead of
	/// stacking them. Survive_MaxMission must not exceed 10, since it bounds the loop over the lock
	/// sprites.
	/// </summary>
	public void ReStart () {
		for(int i=0;i<10;i++){
			UIEventListener.Get(Suivive_Button[i]).onClick = Suivive_Button_CallBack;
		}

		UIEventListener.Get(Suivive_Back_Button).onClick = Suivive_Back_Button_CallBack;
		
		UIEventListener.Get(Suivive_BreakOut_BackButton).onClick = Suivive_BreakOut_BackButton_CallBack;
		UIEventListener.Get(Suivive_BreakOut_PVPButton).onClick = Suivive_BreakOut_PVPButton_CallBack;
		for(int i=0;i<NewPanel.Instance.NewPanel_GameData.gameData.Survive_MaxMission;i++){
			Suivive_Lock[i].gameObject.SetActive(false);
		}
		
		UIEventListener.Get(Back_Menu_Button).onClick = Back_Menu_Button_CallBack;
	}
	/// <summary>
	/// Leaves survival for the tank screen, not the main menu.
	/// </summary>
	void Back_Menu_Button_CallBack(GameObject backButton){
		this.transform.localPosition = new Vector3(-5000,0,700);
		NewUI_Music.Instance.Sound_Play(1);
		NewUI_MainMenu.Instance.MainTank_CallBack(backButton);
	}
	void Suivive_Button_CallBack(GameObject backButton){
		for(int i=0;i<10;i++){
			if(backButton == Suivive_Button[i]){
				Debug.Log("点击");
				// Only stages below Survive_MaxMission open the popup; clicks on locked stages do
				// nothing. The cost is 20 plus 5 per run today, so after 3 runs it is 35. The
				// chosen stage is stored 1-based.
				if(i<NewPanel.Instance.NewPanel_GameData.gameData.Survive_MaxMission){
					NewUI_Music.Instance.Sound_Play(1);
					Debug.Log("可进入生存关卡");
					breakout = true;
					Suivive_BreakOut.transform.gameObject.SetActive(true);
					Suivive_BreakOut.alpha = 0;
					Label_Num.text = "今日累计次数："+NewPanel.Instance.NewPanel_GameData.gameData.Survive_Num+"次";
					cost_life = 20+5*NewPanel.Instance.NewPanel_GameData.gameData.Survive_Num;
					Label_Cost.text ="所需消耗燃料："+cost_life+"点";
					choose_survive_mission= i+1;
					Label_Mission.text = "所选阶段：第"+choose_survive_mission+"阶段";
					Label_MaxMission.text ="最高阶段：第"+NewPanel.Instance.NewPanel_GameData.gameData.Survive_MaxMission+"阶段";
					Label_PVP_Cost.text ="[ 消耗"+cost_life+"点燃料 ]";
				}
			}
		}
	}
	void Suivive_Back_Button_CallBack(GameObject backButton){
		NewUI_Music.Instance.Sound_Play(1);
		NewUI_MainMenu.Instance.MainMenu_Open();
	}
	void Suivive_BreakOut_BackButton_CallBack(GameObject backButton){
		NewUI_Music.Instance.Sound_Play(1);
		breakout = false;
		
	}
	void Suivive_BreakOut_PVPButton_CallBack(GameObject backButton){
		
		NewUI_Music.Instance.Sound_Play(1);
		MessageManager.Instance.Send_FightBegin0("Survive",choose_survive_mission,NewPanel.Instance.NewPanel_Tank,NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box[0],NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box[1],NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box[2],NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box[3]);
	}
	public void GoTo_PVP_Survive(){
		NewUI_Music.Instance.Sound_Play(1);
		// Raising Survive_Num makes the next cost 5 higher.
		NewPanel.Instance.NewPanel_GameData.gameData.Survive_Num++;
		NewPanel.Instance.NewPanel_GameData.gameData.Mission_Life -= cost_life;
		NewPanel.Instance.NewPanel_GameData.Save ();
		NewPanel.Instance.servivalBattle();
	}
	float sca_x;
	/// <summary>
	/// The popup fades by 3 alpha per second and is deactivated whenever alpha sits at 0 while
	/// closing. Its scale goes from 1.05 when hidden to 1.0 when fully shown.
	/// </summary>
	void Update () {
		if(breakout){
			Suivive_BreakOut.alpha =Mathf.Min(1,Suivive_BreakOut.alpha+3*Time.deltaTime);
		}else{
			Suivive_BreakOut.alpha =Mathf.Max(0,Suivive_BreakOut.alpha-3*Time.deltaTime);
			if(Suivive_BreakOut.alpha<=0){
				Suivive_BreakOut.transform.gameObject.SetActive(false);
			}
		}
		sca_x = 1+0.05f*(1-Suivive_BreakOut.alpha);
		Suivive_BreakOut.transform.localScale = new Vector3(sca_x,sca_x,sca_x);
	}
}
