/*
 * Shows a loading screen. Start stretches the layout to the screen's aspect ratio, shows a random
 * tip and begins loading the scene named by Screen_QH.Instance.loadName in the background, with
 * activation held back. Update advances a smoothed progress value that drives the width of the
 * bar, and once that value has stayed at 1 for a second it lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Load : MonoBehaviour {
	private AsyncOperation async;
	public float progress = 0;
	public UISprite Load_Tiao;
	public UILabel T1;
	public UILabel TS0;
	public UILabel TS1;
	private float w;
	private float h;
	private float bl;
	private float time;
	private float time1;

	void Start () {
		w = Screen.width;
		h = Screen.height;
		bl = w / h;
		// The x scale is the aspect ratio over 1.6, so a 16:10 screen keeps a scale of 1 and a
		// 16:9 screen gets about 1.11.
		transform.localScale = new Vector3 (bl/1.6f, 1, 1);
		TS_Set ();
		StartCoroutine(loadScene());
		// A coroutine runs up to its first yield inside StartCoroutine, so async is already
		// assigned when this line runs.
		async.allowSceneActivation = false;
		System.GC.Collect();
	}
	IEnumerator loadScene() {
		async = Application.LoadLevelAsync(Screen_QH.Instance.loadName);
		yield return async;


	}
	void Update(){
		// The shown value rises by at most 0.5 per second and stays no more than 0.1 above the
		// real load progress, which stops at 0.9 while activation is held back, so 1 is reached
		// only when loading is done.
		progress = Mathf.Min(progress + 0.5f*Time.deltaTime, async.progress + 0.1f, 1f);
		// The bar's right anchor goes from -190 at progress 0 to 205 at 1; at 0.5 it is 7 after
		// truncation.
		Load_Tiao.rightAnchor.absolute = (int)(-190 + 395 * progress);
		if (progress >= 1) {
			T1.text = "加载完成";
			time += Time.deltaTime;
		}
		else{
			T1.text = "加载中";
		}
		// About one second after the bar fills, the new scene is allowed to activate.
		if(time >= 1)
		{
			async.allowSceneActivation = true;
		}
	}

	void TS_Set()
	{
		string ts = string.Empty;
		// Random.Range with integer bounds excludes the upper bound, so type is between 1 and 14.
		int type = Random.Range (1, 15);
		TS0.text = "游戏提示";
		switch(type)
		{
		case 1:ts = "■穿甲弹:击中目标后不会被抵消\n■会继续对目标身后的敌人造成伤害\n■同时具有可击穿防护罩和建筑物的特性";break;
		case 2:ts = "■火箭弹:每次散射出三发火箭弹\n■火箭弹不会被建筑抵消\n■可穿透建筑或沿建筑改变运动轨迹";break;
		case 3:ts = "■火焰弹:短时间内喷射大量高伤害火焰\n■BOSS坦克的克星，但射程最短\n■利用建筑的拐角近距离歼灭敌人！";break;
		case 4:ts = "■榴弹炮:榴弹炮的射速和射程都较小\n■榴弹炮在与其他物体接触时或到达射程时会爆炸\n■爆炸会产生大范围的二次伤害！";break;
		case 5:ts = "■加速:移动速度逐渐上升到最大值\n■加速效果持续一段时间后消失";break;
		case 6:ts = "■防护罩:除了穿甲弹不会受到任何伤害\n■使用该道具物品会获得持续10秒的防护罩\n■另外复活的单位会获得持续2秒的小型防护罩";break;
		case 7:ts = "■速射:一定时间内射速上升且不消耗弹药\n■射速最大值与弹药种类有关\n■即便是基础弹药，在速射的作用下也会获得强大的破坏力";break;
		case 8:ts = "■维修:瞬间回复到最大生命值\n■把握使用该道具的时机";break;
		case 9:ts = "■雷达:使视野变的更宽阔\n■可以看见更远的敌人\n■在敌人的视野之外将它击毁！";break;
		case 10:ts = "■轰炸:呼叫三架友军轰炸机\n■轰炸会以你的周边区域进行轰炸\n■轰炸的杀伤力等同于你的攻击力";break;
		case 11:ts = "■防护门:随机的开启或关闭\n■虽然会干扰你的移动\n■但有时也会救你一命";break;
		case 12:ts = "■汽油桶:场景中有很多汽油桶\n■被子弹击中会爆炸\n■爆炸伤害和爆炸来源取决于击中它的坦克";break;
		case 13:ts = "■无论是哪种游戏模式\n■任何的坦克被击毁都可能掉落道具\n■挑战模式中品级越高的坦克越有可能掉落道具";break;
		case 14:ts = "■特殊弹药用尽后会替换为普通弹药\n■使用不同武器箱会覆盖原有弹药\n■使用相同武器箱则会获得叠加数量的弹药";break;
		case 15:ts = "■特殊弹药用尽后会替换为普通弹药\n■使用不同武器箱会覆盖原有弹药\n■使用相同武器箱则会获得叠加数量的弹药";break;
		}
		TS1.text = ts;
	}
	void OnGUI(){
	}
}
