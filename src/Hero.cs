/*
 * Animates a sprite sheet by stepping the material's texture offset through four columns, each
 * held for Hero_time1 seconds, on the row picked by Hero_direction.
 */
using UnityEngine;

public class Hero : MonoBehaviour {
	
	public int Hero_direction;//大于0的为方向数
	public float Hero_time;//播放的时间段
	public float Hero_time1;//设置总体时间

	//-------------------------------------//
	void Start () {
	
	}

	//-------------------------------------//
	void Update () {
		//play1
		Hero_time+=Time.deltaTime;
		// With Hero_time1=0.1 and Hero_direction=2, at 0.15 s the second branch applies and the
		// offset is (0.5,0.5); rows and columns are quarters of the texture.
		if(Hero_time>=0*Hero_time1&&Hero_time<1*Hero_time1){
			renderer.material.mainTextureOffset=new Vector2(0.25f,Hero_direction*0.25f);
		}
		else if(Hero_time>=1*Hero_time1&&Hero_time<2*Hero_time1){
			renderer.material.mainTextureOffset=new Vector2(0.50f,Hero_direction*0.25f);
		}
		else if(Hero_time>=2*Hero_time1&&Hero_time<3*Hero_time1){
			renderer.material.mainTextureOffset=new Vector2(0.75f,Hero_direction*0.25f);
		}
		else if(Hero_time>=3*Hero_time1&&Hero_time<4*Hero_time1){
			renderer.material.mainTextureOffset=new Vector2(1.00f,Hero_direction*0.25f);
		}
		else if(Hero_time>=4*Hero_time1){
			// Once four periods have passed the timer resets without setting an offset, so that
			// frame keeps the last column.
			Hero_time=0;
		}
	}
}
