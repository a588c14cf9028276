/*
 * Tunes a ground particle effect by terrain. Update applies the emission rate, speed and colour
 * target for the current PS_tu_kind, and Water-tagged triggers switch the kind between 0 and 3.
 * PS_Water_Quan reads the same kind to drive its own emission.
 */
using UnityEngine;

public class PS_Tu : MonoBehaviour {
	
	public ParticleSystem PS_tu;	//初始化
	public int PS_tu_kind;	//引用此数值
	public Color color0,color1,color2,color3;	//修改颜色
	public float color_speed;	//修改速度



	
	//-----------------------------------//
	void Start () {
		// Start overrides any inspector values of PS_tu, the four colours and color_speed.
		PS_tu=transform.gameObject.GetComponent<ParticleSystem>();
		color0.r=111/255f;color0.g=89/255f;color0.b=57/255f;color0.a=228/255f;//陆地
		color1.r=111/255f;color1.g=89/255f;color1.b=57/255f;color1.a=228/255f;//沼泽
		color2.r=111/255f;color2.g=89/255f;color2.b=57/255f;color2.a=228/255f;
		color3.r=197/255f;color3.g=189/255f;color3.b=255/255f;color3.a=228/255f;//海
		
		color_speed=0.05f;	
	}
	
	//-----------------------------------//
	void Update () {
		//地形不同,参数不同
		switch(PS_tu_kind){
		// Only kinds 0 and 3 have cases; any other value leaves the particle system as it is.
		case 0:
			PS_tu.emissionRate=50f;
			PS_tu.startSpeed=0.3f;//修改数值
			// MoveTowards shifts each channel by at most color_speed per frame, not per second;
			// moving blue from about 0.22 to 1 takes 16 frames at 0.05.
			PS_tu.startColor=new Color(Mathf.MoveTowards(PS_tu.startColor.r,color0.r,color_speed),Mathf.MoveTowards(PS_tu.startColor.g,color0.g,color_speed),Mathf.MoveTowards(PS_tu.startColor.b,color0.b,color_speed),Mathf.MoveTowards(PS_tu.startColor.a,color0.a,color_speed));
			break;
		case 3:
			PS_tu.emissionRate=80f;
			PS_tu.startSpeed=1.9f;//修改数值
			PS_tu.startColor=new Color(Mathf.MoveTowards(PS_tu.startColor.r,color3.r,color_speed),Mathf.MoveTowards(PS_tu.startColor.g,color3.g,color_speed),Mathf.MoveTowards(PS_tu.startColor.b,color3.b,color_speed),Mathf.MoveTowards(PS_tu.startColor.a,color3.a,color_speed));
			//修改颜色
			break;
		}		
	}
	//-----------------------------------//
	void OnTriggerEnter(Collider other){
		if(other.tag.CompareTo("Water")==0){				
			// Entering a Water-tagged trigger selects the sea settings; leaving one returns to
			// kind 0.
			PS_tu_kind=3;
		}
	}
	//-----------------------------------//
	void OnTriggerExit(Collider other){
		if(other.tag.CompareTo("Water")==0){				
			PS_tu_kind=0;
		}
	}
}
