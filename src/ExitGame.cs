/*
 * Drives the in-battle exit dialog and the survival settlement screen through NGUI click handlers
 * and tweens. Opening the exit dialog pauses time for missions below 10000, and both close buttons
 * restore timeScale 1. Leaving challenge mission 10001 marks the wave run failed and shows the
 * settlement panel. From there the next-wave button steps through equip, coin and battle stages.
 * Its GameObject name and the back button's name hold the current stage. The battle stage returns
 * to play after a 0.3 second delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExitGame : MonoBehaviour {
	/// <summary>
	/// Set in Awake so other scripts can reach this component; a later instance's Awake would
	/// overwrite it.
	/// </summary>
	public static ExitGame Instance;

    public Transform Exit_transform;
	public GameObject Button1;
	public GameObject Button2;
	public GameObject ButtonBJ;
	
	public Transform servival_Exit;
	public GameObject Button_settlement;
	public GameObject Button_continue;

    public GameObject Servival_Settlement;
    public GameObject backNewPanel_bn;
	public GameObject nextWaveEnemy;

	public GameObject equipItem;
	/// <summary>
	/// These are cached in Start and reused by the Item, CoinPanel and SettleMent effect methods
	/// below.
	/// </summary>
	private TweenAlpha equipItemALP;
	private TweenPosition equipItemPOS;

	public GameObject settlementLabel;
	public UISprite victoryROdefeat;

	public GameObject coinPanel;
	private TweenAlpha coinPanelALP;
	private TweenPosition coinPanelPos;
	public GameObject buycoin_Bn;
	public UILabel coinNumLabel;

	public GameObject warn;

	private UILabel backBnLabel;

	private TweenAlpha settleMentALP;
	private TweenPosition settleMentPOS;
	private TweenScale settleMentSCAL;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () 
    {
		
        UIEventListener.Get(Button1).onClick = ExitGame_Button1_Call;
        UIEventListener.Get(Button2).onClick = ExitGame_Button2_Call;
        UIEventListener.Get(ButtonBJ).onClick = ExitGame_ButtonBJ_Call;

		// Survival-only wiring. When this block is skipped, the tweens and backBnLabel stay unset,
		// and the settlement methods below depend on them.
		if(Button_settlement != null || nextWaveEnemy != null){
			UIEventListener.Get(Button_continue).onClick = continue_fight;
			UIEventListener.Get(Button_settlement).onClick = ExitGame_Button1_Call;
			UIEventListener.Get(nextWaveEnemy).onClick = openItemEquipPanel;
			UIEventListener.Get(backNewPanel_bn).onClick = exitServival;
			UIEventListener.Get(buycoin_Bn).onClick = buyCoin;
			
			
			equipItemALP = equipItem.GetComponent<TweenAlpha>();
			equipItemPOS = equipItem.GetComponent<TweenPosition>();
			
			coinPanelALP = coinPanel.GetComponent<TweenAlpha>();
			coinPanelPos = coinPanel.GetComponent<TweenPosition>();
			
			settleMentALP = settlementLabel.GetComponent<TweenAlpha>();
			settleMentPOS = settlementLabel.GetComponent<TweenPosition>();
			settleMentSCAL = settlementLabel.GetComponent<TweenScale>();
			
			// Shows the current ReBorn_Coin count; buyCoin rewrites the same text after each
			// purchase.
			coinNumLabel.text = "当前拥有复活币" + Main.Instance.Main_Gamedata.gameData.ReBorn_Coin + "个";
			// Requires a child named Num0 carrying a UILabel on the back button; its text switches
			// between the two back-button captions.
			backBnLabel = backNewPanel_bn.transform.FindChild("Num0").GetComponent<UILabel>();
		}
    }

    void ExitGame_Button1_Call(GameObject backButton)
    {
		// Does nothing unless an object tagged Challenge exists. Mission 10001 ends in the
		// survival settlement. Any other mission reports a loss through Main_Result_False, but
		// only when an object tagged Main exists, and then restores timeScale 1 to undo the pause
		// set by OpenExitGame.
		if(GameObject.FindGameObjectWithTag("Challenge") != null){

			if(Challenge.Instance.Challenge_MinMission != 10001){
				if(GameObject.FindGameObjectWithTag("Main") != null){

					Main.Instance.Main_Result_False();
					Time.timeScale = 1;
				}
			}else if(Challenge.Instance.Challenge_MinMission == 10001){

				// Progress must be FAIL before settlementCloseOther runs, because that method
				// picks the lost sprite and hides the next-wave button from it. settlement also
				// reports waves-1 for a failure.
				CreateEnemyController2._instance.progress = succeeROfail.FAIL;
				settlementCloseOther();
				settlement();

			}
		}
    }

    void ExitGame_Button2_Call(GameObject backButton)
    {
        Exit_transform.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    void ExitGame_ButtonBJ_Call(GameObject backButton)
    {
        Exit_transform.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void OpenExitGame()
    {
		War_UI.Instance.showStarConditionReward();
        Exit_transform.gameObject.SetActive(true);

        // Missions numbered 10000 and above keep running while the dialog is open; lower ones
        // freeze with timeScale 0.
        if (Challenge.Instance.Challenge_MinMission < 10000)
        {
            Time.timeScale = 0;
        }
    }
	/// <summary>
	/// 激活结算面板
	/// </summary>
	public void settlementCloseOther(){
		Exit_transform.gameObject.SetActive(false);
		servival_Exit.gameObject.SetActive(false);
		
		// Scaling to zero hides the mini map and item bar while their objects stay active, so
		// continue_Servival can bring them back by scaling to one.
		Mini_Map.Instance.transform.localScale = new Vector3(0,0,0);
		Item.Instance.transform.localScale = new Vector3(0,0,0);
		WarTime.Instance.gameObject.SetActive(false);
		War_UI.Instance.Magic_Button1.gameObject.SetActive(false);
		War_UI.Instance.Magic_Button2.gameObject.SetActive(false);
		
		
		Servival_Settlement.gameObject.SetActive(true);

		SpereToXY.Instance.Result();
		
		Challenge.Instance.closeHPbar();
		GameObject.FindGameObjectWithTag("Player_1").GetComponent<Player1>().enabled = false;
		CreateEnemyController2._instance.battleInfo.gameObject.SetActive(false);
		CreateEnemyController2._instance.joystick.SetActive(false);
		CreateEnemyController2._instance.enemyTankRemainCountLabel.gameObject.SetActive(false);
		CreateEnemyController2._instance.gameObject.SetActive(false);
		CreateEnemyController2._instance.warn.gameObject.SetActive(false);
		CreateEnemyController2._instance.daojishi.gameObject.SetActive(false);
		Main.Instance.NotHurt();
		
		// A progress value that is neither FAIL nor SUCCEED leaves the button and sprite as they
		// were.
		if(CreateEnemyController2._instance.progress == succeeROfail.FAIL){
			nextWaveEnemy.SetActive(false);
			victoryROdefeat.spriteName = "lost";
		}else if(CreateEnemyController2._instance.progress == succeeROfail.SUCCEED){
			nextWaveEnemy.SetActive(true);
			victoryROdefeat.spriteName = "win";
		}

		// Slides the settlement label in from the left while it shrinks from double size to
		// normal.
		SettleMentForwardEffect();

	}

	public void settlement(){
		// A success reports 3 to Colive_WarEnd; a failure reports waves minus one, so waves 4
		// reports 3.
		if(CreateEnemyController2._instance.progress == succeeROfail.SUCCEED){
			MessageManager.Instance.Colive_WarEnd(CreateEnemyController2._instance.phaseNum,3);
		}else{
			MessageManager.Instance.Colive_WarEnd(CreateEnemyController2._instance.phaseNum,CreateEnemyController2._instance.waves-1);
		}

		Main.Instance.cancelEnemeyAI();
		
		// The int cast truncates, so a timeUse of 12.9 seconds shows as 12.
		CreateEnemyController2._instance.timeUseLabel.text = "  ■耗时:" + (int)CreateEnemyController2._instance.timeUse + "秒";
		CreateEnemyController2._instance.killsCountLabel.text =  "  ■歼敌数:" + CreateEnemyController2._instance.killsCount + "个单位";
		CreateEnemyController2._instance.selfDieCountLabel.text = "  ■死亡数:" + CreateEnemyController2._instance.selfDieCount + "次";
		CreateEnemyController2._instance.fragmentLabel.text = string.Empty + CreateEnemyController2._instance.NO2_fragment;
		CreateEnemyController2._instance.expLabel.text = string.Empty + CreateEnemyController2._instance.EXP;
		CreateEnemyController2._instance.moneyLabel.text = string.Empty + CreateEnemyController2._instance.money;

	}

	/// <summary>
	/// 继续战斗
	/// </summary>
	/// <param name="go">Go.</param>
	void continue_fight(GameObject go){
		servival_Exit.gameObject.SetActive(false);
		// Re-enables the Touch0 input that OpenServival_ExitPanel turned off.
		GameObject.FindGameObjectWithTag("YG").GetComponent<Touch0>().enabled = true;
	}

	/// <summary>
	/// 生存模式下的继续战斗
	/// </summary>
	void continue_Servival(){

		// Undoes settlementCloseOther for the next wave. It hides the settlement panel and
		// reactivates the enemy controller and magic buttons. It restores the mini map and item
		// bar scale and restarts the remaining-count fade.
		ChangeItem._instance.changeBoxItem();
        Servival_Settlement.gameObject.SetActive(false);
		SpereToXY.Instance.ResultBack();
		
		Servival_Guider._instance.openGuider(0);

		CreateEnemyController2._instance.gameObject.SetActive(true);
		War_UI.Instance.Magic_Button1.gameObject.SetActive(true);
		War_UI.Instance.Magic_Button2.gameObject.SetActive(true);
		Item.Instance.transform.localScale = new Vector3(1,1,1);
		Mini_Map.Instance.transform.localScale = new Vector3(1,1,1);
		
		CreateEnemyController2._instance.enemyTankRemainCountLabel.GetComponent<TweenAlpha>().ResetToBeginning();
		
		// Null entries are skipped; each remaining blue enemy has Result_Cannot_Hurt cleared.
		foreach(Tank a in Main.Instance.m_EnemyList_Blue){
			if(a != null){
				a.GetComponent<Tank>().Result_Cannot_Hurt = false;
			}
		}
	}

	/// <summary>
	/// 激活ESC面板
	/// </summary>
	public void OpenServival_ExitPanel(){
		servival_Exit.gameObject.SetActive(true);
		GameObject.FindGameObjectWithTag("YG").GetComponent<Touch0>().enabled = false;
	}

	void openItemEquipPanel(GameObject go){
		// The button's name is the stage. equip opens the item panel and renames the button to
		// buycoin. buycoin brings in the coin panel and renames it to battle. battle closes the
		// coin panel, resets both names and starts the next wave. The back button is renamed
		// alongside, so exitServival can step back from the current stage.
		if(go.name == "equip"){
			
			equipItem.SetActive(true);
			
			
			ItemPlayForwardEffect();
			ChangeItem._instance.readItemToRightItem();
			go.name = "buycoin";
			backNewPanel_bn.name = "laststep_leave";
			backBnLabel.text = "上一步";
			SettleMentForwardEffect2();
		}else if(go.name == "buycoin"){

			coinPanel.SetActive(true);
			
			
			ItemPlayForwardEffect3();
			CoinPanelPlayForwardEffect();
			go.name = "battle";
			backNewPanel_bn.name = "laststep_equip";
		}else if(go.name == "battle"){

            warn.gameObject.SetActive(false);
			go.name = "equip";
			backNewPanel_bn.name = "leave";
			backBnLabel.text = "离开战场";
			settlementLabel.gameObject.SetActive(true);
			CoinPanelPlayForwardEffect3();
			StartCoroutine(delyCloseSettlementPanel());
			
			
		}
		
		
	}

    public void exitServival(GameObject go)
    {
		// leave returns to the menu with Mission_Pass set. laststep_equip goes from the coin stage
		// back to item selection. laststep_leave goes from item selection back to the plain
		// settlement screen after calling changeBoxItem.
		if(go.name == "leave"){
			
				Screen_QH.Instance.Mission_Pass = true;
				Main.Instance.Main_BackToMenu();
            
		}else if(go.name == "laststep_equip"){

			go.name = "laststep_leave";
			nextWaveEnemy.name = "buycoin";
			
			ItemPlayForwardEffect2();
			CoinPanelPlayForwardEffect2();
			
		}else if(go.name == "laststep_leave"){


			ChangeItem._instance.changeBoxItem();
			
			backBnLabel.text = "离开战场";
			nextWaveEnemy.name = "equip";
			backNewPanel_bn.name = "leave";
			settlementLabel.gameObject.SetActive(true);
			ItemPlayForwardEffect4();
			SettleMentForwardEffect();
		}

    }

	void buyCoin(GameObject go){
		// Shows a fixed message, then adds one to ReBorn_Coin in the game data and refreshes the
		// count label.
		string a = "购买成功,花费15金条";
		BuyCoinEffect(a);
		Main.Instance.Main_Gamedata.gameData.ReBorn_Coin++;
		coinNumLabel.text = "当前拥有复活币" + Main.Instance.Main_Gamedata.gameData.ReBorn_Coin + "个";
		
	}
	
	public void BuyCoinEffect(string label){
		warn.gameObject.SetActive(true);
		warn.GetComponent<UILabel>().text = label;
		// Both tweens are reset before playing, so a second purchase restarts the message's slide
		// and fade from the beginning.
		warn.GetComponent<TweenPosition>().ResetToBeginning();
		warn.GetComponent<TweenAlpha>().ResetToBeginning();
		warn.GetComponent<TweenPosition>().PlayForward();
		warn.GetComponent<TweenAlpha>().PlayForward();
	}
	
	
	/// <summary>
	/// The item panel slides in to x 81 from the right here (555), and from the left in Effect2
	/// (-555). Effects 3 and 4 slide it out to the left and right while fading to 0. Each effect
	/// resets before setting from and to, so a replay starts at the new from.
	/// </summary>
	void ItemPlayForwardEffect(){
		equipItemALP.ResetToBeginning();
		equipItemPOS.ResetToBeginning();
		
		equipItemALP.from = 0;
		equipItemALP.to = 1;
		equipItemPOS.from = new Vector3(555,-188,-697);
		equipItemPOS.to = new Vector3(81,-188,-697);
		
		equipItemALP.PlayForward();
		equipItemPOS.PlayForward();
		
	}
	
	void ItemPlayForwardEffect2(){
		equipItemALP.ResetToBeginning();
		equipItemPOS.ResetToBeginning();
		
		equipItemALP.from = 0;
		equipItemALP.to = 1;
		equipItemPOS.from = new Vector3(-555,-188,-697);
		equipItemPOS.to = new Vector3(81,-188,-697);
		
		equipItemALP.PlayForward();
		equipItemPOS.PlayForward();
		
	}
	
	void ItemPlayForwardEffect3(){
		equipItemALP.ResetToBeginning();
		equipItemPOS.ResetToBeginning();
		
		equipItemALP.from = 1;
		equipItemALP.to = 0;
		equipItemPOS.from = new Vector3(81,-188,-697);
		equipItemPOS.to = new Vector3(-555,-188,-697);
		
		equipItemALP.PlayForward();
		equipItemPOS.PlayForward();
		
	}
	
	void ItemPlayForwardEffect4(){
		equipItemALP.ResetToBeginning();
		equipItemPOS.ResetToBeginning();
		
		equipItemALP.from = 1;
		equipItemALP.to = 0;
		equipItemPOS.from = new Vector3(81,-188,-697);
		equipItemPOS.to = new Vector3(555,-188,-697);
		
		equipItemALP.PlayForward();
		equipItemPOS.PlayForward();
		
	}
	
	
	/// <summary>
	/// The coin panel slides in from x 800 to 81. Effect2 sends it back right to 800 for the back
	/// step, and Effect3 sends it on to -800 when battle starts.
	/// </summary>
	void CoinPanelPlayForwardEffect(){
		coinPanelALP.ResetToBeginning();
		coinPanelPos.ResetToBeginning();
		
		coinPanelALP.from = 0;
		coinPanelALP.to = 1;
		coinPanelPos.from = new Vector3(800,-163,0);
		coinPanelPos.to = new Vector3(81,-163,0);
		
		coinPanelALP.PlayForward();
		coinPanelPos.PlayForward();
		
	}
	
	void CoinPanelPlayForwardEffect2(){
		coinPanelALP.ResetToBeginning();
		coinPanelPos.ResetToBeginning();
		
		coinPanelALP.from = 1;
		coinPanelALP.to = 0;
		coinPanelPos.from = new Vector3(81,-163,0);
		coinPanelPos.to = new Vector3(800,-163,0);
		
		coinPanelALP.PlayForward();
		coinPanelPos.PlayForward();
		
	}
	
	void CoinPanelPlayForwardEffect3(){
		coinPanelALP.ResetToBeginning();
		coinPanelPos.ResetToBeginning();
		
		coinPanelALP.from = 1;
		coinPanelALP.to = 0;
		coinPanelPos.from = new Vector3(81,-163,0);
		coinPanelPos.to = new Vector3(-800,-163,0);
		
		coinPanelALP.PlayForward();
		coinPanelPos.PlayForward();
		
	}
	
	void SettleMentForwardEffect(){
		
		settleMentALP.ResetToBeginning();
		settleMentPOS.ResetToBeginning();
		settleMentSCAL.ResetToBeginning();

		settleMentSCAL.from = new Vector3(2,2,2);
		settleMentSCAL.to = new Vector3(1,1,1);

		settleMentALP.from = 0;
		settleMentALP.to = 1;
		settleMentPOS.from = new Vector3(-1000,-145,0);
		settleMentPOS.to = new Vector3(-385,-145,0);
		
		settleMentALP.PlayForward();
		settleMentPOS.PlayForward();
		settleMentSCAL.PlayForward();
		
	}
	
	/// <summary>
	/// Reverse of SettleMentForwardEffect: the label fades out, grows to double size and slides
	/// back to x -1000.
	/// </summary>
	void SettleMentForwardEffect2(){
		settleMentALP.ResetToBeginning();
		settleMentPOS.ResetToBeginning();
		settleMentSCAL.ResetToBeginning();

		settleMentSCAL.from = new Vector3(1,1,1);
		settleMentSCAL.to = new Vector3(2,2,2);
		
		
		settleMentALP.from = 1;
		settleMentALP.to = 0;
		settleMentPOS.from = new Vector3(-385,-145,0);
		settleMentPOS.to = new Vector3(-1000,-145,0);
		
		settleMentALP.PlayForward();
		settleMentPOS.PlayForward();
		settleMentSCAL.PlayForward();
	}

	IEnumerator delyCloseSettlementPanel(){
		// WaitForSeconds counts scaled time, so this wait only ends while Time.timeScale is above
		// zero.
		yield return new WaitForSeconds(0.3f);
		continue_Servival();
	}
}
