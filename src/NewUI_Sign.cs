/*
 * Shows a seven-day sign-in panel and grants the reward for the current day. Sign_Start must run
 * first: it stores the day index, shades the days, and wires only that day's button plus the back
 * button. A click on the day's button sends a sign request. Sign_Result then marks the day
 * claimed, grants its reward, advances Sign_Day and saves.
 */
using UnityEngine;

public class NewUI_Sign : MonoBehaviour {
	public static NewUI_Sign Instance;

	public GameObject[] Sign_Button = new GameObject[7];
	public UISprite[] Sign_Button_Sprite = new UISprite[7];
	public UISprite[] Sign_sign = new UISprite[7];
	public GameObject Sign_Back;
	
	private int day;
	void Awake(){
		Instance = this;
	}
	void Start () {
	
	}
	/// <summary>
	/// d is the number of days already claimed and must be 0 to 6, since it indexes the
	/// seven-element arrays directly. Earlier days get check marks and dark grey, and later days
	/// get a lighter grey.
	/// </summary>
	public void Sign_Start(int d){
		day = d;
		for(int i=0;i<7;i++){
			Sign_sign[i].enabled = false;
			Sign_Button_Sprite[i] = Sign_Button[i].GetComponent<UISprite>();
		}
		for(int i=0;i<day;i++){
			Sign_sign[i].enabled = true;
			Sign_Button_Sprite[i].color = new Color(0.302f,0.302f,0.302f,1);
		}
		Sign_Button_Sprite[day].color = new Color(1,1,1,1);
		for(int i=day+1;i<7;i++){
			Sign_Button_Sprite[i].color = new Color(0.5f,0.5f,0.5f,1);
		}
		UIEventListener.Get(Sign_Button[day]).onClick = Sign_Button_Call;
		UIEventListener.Get(Sign_Back).onClick = Sign_Button_Call;
		NewPanel.Instance.Panel1_Label.gameObject.SetActive(false);
	}
	void Sign_Button_Call(GameObject backButton){
		if(backButton == Sign_Button[day]){
			MessageManager.Instance.Send_Sign();
		}
		// Closing shrinks the panel to scale zero and deactivates it. If the tutorial flag is -2,
		// it is reset to 0 and the PVP tutorial starts.
		if(backButton == Sign_Back){
			transform.localScale = new Vector3(0,0,0);
			if (NewPanel.Instance.NewPanel_GameData.gameData.UI_Learn_Pass == -2)
			{
				NewPanel.Instance.NewPanel_GameData.gameData.UI_Learn_Pass = 0;
				NewPanel.Instance.Learn_IntoPVP();
			}
			NewPanel.Instance.Panel1_Label.gameObject.SetActive(true);
			gameObject.SetActive(false);
		}
	}
	public void Sign_Result(){
		// Disabling the collider stops the same day from being clicked again.
		Sign_Button[day].GetComponent<BoxCollider>().enabled = false;
		Sign_sign[day].enabled = true;
		NewPanel.Instance.SetMessage("已获得签到奖励！");
		Sign_Button_Sprite[day].color = new Color(0.302f,0.302f,0.302f,1);
		GetSign(day);
		
		NewPanel.Instance.NewPanel_GameData.gameData.Sign_Day ++;
		NewPanel.Instance.GetSign();
		NewPanel.Instance.NewPanel_GameData.Save();
	}
	void GetSign(int d){
		// Each case adds fixed amounts of money, medals, gold or bag items. A day outside 0 to 6
		// grants nothing but still saves.
		switch(d){
		case 0:
			NewPanel.Instance.NewPanel_GameData.gameData.User_Money +=200;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box_Num[2] += 5;
			break;
		case 1:
			NewPanel.Instance.NewPanel_GameData.gameData.User_Money +=500;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box_Num[0] += 5;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box_Num[1] += 5;
			break;
		case 2:
			NewPanel.Instance.NewPanel_GameData.gameData.User_Money +=1000;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Medal+=1000;
			break;
		case 3:
			NewPanel.Instance.NewPanel_GameData.gameData.User_Money +=1000;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Medal+=5000;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box_Num[8] += 10;
			break;
		case 4:
			NewPanel.Instance.NewPanel_GameData.gameData.User_Money +=1500;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box_Num[3] += 10;
			break;
		case 5:
			NewPanel.Instance.NewPanel_GameData.gameData.User_Money +=2000;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Medal+=2000;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box_Num[5] += 10;
			break;
		case 6:
			NewPanel.Instance.NewPanel_GameData.gameData.User_Gold +=50;
			break;
		}
		NewPanel.Instance.NewPanel_GameData.Save();
		
	}
	void Update () {
	
	}
}
