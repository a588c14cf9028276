/*
 * Shows a guide panel at the start and end of a wave stage and drives other singletons from its
 * button step. Awake registers the instance and takes the fade tween from child "BJ1". Start shows
 * the panel and hides the joystick only for mission 10001. openGuider stores the mode, sets the
 * text and replays the fade. nextStep then acts on that stored mode and hides the panel.
 */
using UnityEngine;

public class Servival_Guider : MonoBehaviour {
	/** 单例. */
	public static Servival_Guider _instance;
	public GameObject next_Button;
	public GameObject thisGameObject;
	public UILabel girlTalkLabel;
	public TweenAlpha girlAlpha;
	/// <summary>
	/// 0 means the stage-start message and 1 means the stage-end message; nextStep branches on this
	/// value.
	/// </summary>
	public int startRoEnd;
	
	public void Awake(){
		_instance=this;
		if(thisGameObject==null){
			thisGameObject=gameObject;
		}
		girlAlpha=transform.FindChild("BJ1").GetComponent<TweenAlpha>();
	}

	void Start () {
		if(Challenge.Instance.Challenge_MinMission==10001){
			thisGameObject.SetActive(true);
			CreateEnemyController2._instance.joystick.SetActive(false);
		}else{
			thisGameObject.SetActive(false);
		}
	}
	
	public void openGuider(int i){
		startRoEnd=i;
		thisGameObject.SetActive(true);
		// Rewinding before PlayForward lets the fade play again each time the panel opens.
		girlAlpha.ResetToBeginning();
		if(i==0){
			girlTalkLabel.text="该阶段生成三波敌人，在指定的时间内击破全部的敌人即可过关！";
			CreateEnemyController2._instance.time_total=44f;
			CreateEnemyController2._instance.time=0f;
		}else if(i==1){
			Item.Instance.transform.localScale=new Vector3(0f, 0f, 0f);
			WarTime.Instance.guitext.gameObject.SetActive(false);
			girlAlpha.delay=2f;
			girlTalkLabel.text="该阶段通过,接下来为你结算战斗奖励！";
		}
		girlAlpha.PlayForward();	
	}
	
	public void nextStep(){
		if(startRoEnd==0){
			CreateEnemyController2._instance.joystick.SetActive(true);
			Touch0.Instance.initYG();
			Challenge.Instance.openHpBar();
			// Before the first phase, this resets the war timer to 180 seconds and clears the
			// kill, death and time counters.
			WarTime.Instance.WarTime_time1=180f;
			WarTime.Instance.guitext.gameObject.SetActive(true);
			WarTime.Instance.gameObject.SetActive(true);
			WarTime.Instance.guiText.color=new Color(1,1,1,1);
			CreateEnemyController2._instance.once=1;
			CreateEnemyController2._instance.isStartPhase=true;
			CreateEnemyController2._instance.timeUse=0;
			CreateEnemyController2._instance.killsCount=0;
			CreateEnemyController2._instance.selfDieCount=0;
			CreateEnemyController2._instance.createEnemyIntervalTime=15f;
			CreateEnemyController2._instance.nextPhase();
		}else if(startRoEnd==1){
			ExitGame.Instance.settlementCloseOther();
			ExitGame.Instance.settlement();
			CreateEnemyController2._instance.wavesTotal=3;
		}
		// For any other startRoEnd value, this is the only effect.
		thisGameObject.SetActive(false);
	}
}
