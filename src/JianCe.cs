/*
 * Runs a 10-second benchmark. Update adds 0.111 per rendered frame and FixedUpdate adds 1 per
 * physics step; the score is 100 times their ratio, capped at 100.
 */
using UnityEngine;

public class JianCe : MonoBehaviour {
	
	float X_number;		//经过时间数
	float Y_number;		//帧数	
	float Z_number;
	float t=10f;
	bool Jc=true;
	
	//-------------------------------------------//
	//游戏开始或者复位	
	void Start () {
	
	}
	
	//-------------------------------------------//
	//每帧执行函数
	void Update () {
		if(t>=0){
		X_number+=0.111f;
		}
		t-=Time.deltaTime;
	}
		
	//-------------------------------------------//
	void FixedUpdate () {
		if(t>=0){
	 	Y_number+=1;
		}
	}
	
	//-------------------------------------------//
	//游戏GUI
	void OnGUI(){
		if(t>=0){
			GUI.Label(new Rect(10,10,Screen.width,Screen.height),"检测中...");
			// The cast truncates, so the last second of the countdown shows 0.
			GUI.Label(new Rect(10,30,Screen.width,Screen.height),"倒计时"+(int)t);
		}
		else{
			// At 60 frames and 50 physics steps per second, X grows 6.66 and Y 50 per second,
			// giving about 13 points; a score of 100 needs roughly 450 frames per second.
			GUI.Label(new Rect(10,10,Screen.width,Screen.height),"检测分数为："+Mathf.Min(100,(int)(100*X_number/Y_number))+"分");
		}
	}
}
