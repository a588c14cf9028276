/*
 * Singleton message label. The public methods set a text plus either a blink count in San_num or
 * the ts2 fade flag, and Update animates the label's alpha from those.
 */
using UnityEngine;

public class Boss_TS1 : MonoBehaviour {
	
	public static Boss_TS1 Instance;
	public UILabel Text1;
	private float time1 = 2;
	
	private int San_num ;
	private bool ts2;
	void Awake () {
		Instance = this ;
	}
	void Start () {
		Text1.text = "";
		time1 = 2;
	}
	
	void Update () {
		if ( Text1.text != "" ){
			if ( ts2 == false ){
				// time1 doubles as alpha. It falls from 2 at 1.8 per second and reaches 0.1 after
				// about 1.06 s, then restarts while San_num is above 0, so a count of 2 gives two
				// restarts.
				time1 -= 1.8f * Time.deltaTime;
				if ( time1 <= 0.1f && San_num > 0 ){
					time1 = 2;
					San_num -- ;
				}
				Text1.color = new Color ( Text1.color.r , Text1.color.g , Text1.color.b , time1 );
			}
			else{
				Text1.color = new Color ( Text1.color.r , Text1.color.g , Text1.color.b , Text1.color.a - 0.15f * Time.deltaTime );
			}
		}
	}
	public void Player_Build_TS1(){
		// Acts only below 80000, so it does not replace a message that set San_num to 90000.
		if ( San_num < 80000 ){
			Text1.text = "指挥部受到攻击！请及时救援！";
			San_num = 2;
		}
	}
	public void Player_Build_TS2(){
		Text1.text = "指挥部即将摧毁！请火速救援！";
		San_num = 90000;
	}
	public void Player_Build_TS3(){
		Text1.text = "指挥部被摧毁！任务失败！";
		ts2 = true;
		Text1.color = new Color ( Text1.color.r , Text1.color.g , Text1.color.b , 1 );
	}
	public void Enemy1_Build_TS1(){
		Text1.text = "全力摧毁敌方指挥部！";
		San_num = 90000;
	}
	public void Boss_TS_Set1(){
		Text1.text = "前往目标区域决战BOSS";
		San_num = 90000;
	}
	public void Boss_TS_Set2(){
		Text1.text = "歼灭敌军BOSS获得胜利";
		ts2 = true;
		Text1.color = new Color ( Text1.color.r , Text1.color.g , Text1.color.b , 1 );
	}
}
