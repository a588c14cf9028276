/*
 * Spins an item icon under IM_Parent, using the material picked by IM_kind. Once at least one
 * second has passed and the yaw is past 265°, it switches to rising 3 units/s, growing 2 scale
 * units/s and fading its _TintColor alpha by 3 per second. It destroys itself when the alpha
 * reaches 0, which takes about a third of a second from full alpha.
 */
using UnityEngine;

public class Item_Message : MonoBehaviour {
	public Transform IM_Parent;  //父控件
	public float IM_time1;  //时间控件

	public bool IM_UP_0 = false;  //是否开始放大&加速变透明
	public int IM_kind;       //道具种类
	
	public Material[] IM_material;  //道具贴图
	
	private Transform this_transform;

	public float x;
	private float scale_size;
	
	void Start () {
		this_transform = transform;  //道具位置
		this_transform.parent = IM_Parent;
		IM_time1 = 1;
		this.renderer.material = IM_material[IM_kind];
		scale_size = this_transform.localScale.x;  //子控件大小
	}
	

	void Update () {
		x = this_transform.eulerAngles.y;  // 子控件角度
		IM_time1 -= Time.deltaTime;  //子控件消失时间减少
		if(!IM_UP_0){
			// Both conditions must hold, so the spin always ends in the same yaw range. At 500°/s
			// one turn takes 0.72 s, so the icon waits at most one extra turn after the timer runs
			// out.
			if(IM_time1<=0 && x>265){
				IM_UP_0 = true;
			}else{
				this_transform.Rotate(0,500*Time.deltaTime,0);  //子控件旋转
			}
		}else{
			scale_size += 2*Time.deltaTime;
			this_transform.transform.position = new Vector3(this_transform.transform.position.x,this_transform.transform.position.y + 3 *Time.deltaTime,
			                                                this_transform.transform.position.z);
			this_transform.transform.localScale = new Vector3(scale_size,scale_size,scale_size);
			this.renderer.material.SetColor("_TintColor",new Color(renderer.material.GetColor("_TintColor").r,renderer.material.GetColor("_TintColor").g
			                                                       ,renderer.material.GetColor("_TintColor").b,renderer.material.GetColor("_TintColor").a-3*Time.deltaTime));
			if(renderer.material.GetColor("_TintColor").a <= 0){
				Destroy(this.gameObject);  //子控件消失
			}
		}
	}
}
