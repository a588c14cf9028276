/*
 * Holds one row of tank stats; Start parents it under EX_SJ_Parent and stores it in EX_Load's
 * EX_SJ0, and the getters add level and upgrade bonuses linearly to the base values.
 */
using UnityEngine;

public class EX_ShuJu : MonoBehaviour {
	public Transform EX_SJ_Parent;
	public int EX_SJ_ID;
	public string EX_SJ_Name;
	public int EX_SJ_Life_Basic;
	public int EX_SJ_Att_Basic;
	public int EX_SJ_Def_Basic;
	public int EX_SJ_ShootTime_Basic;
	public int EX_SJ_Speed_Move_Basic;
	public int EX_SJ_Speed_Rotation_Basic;
	public int EX_SJ_ShootFar_Basic;
	public int EX_SJ_QH_Life;
	public int EX_SJ_QH_Att;
	public int EX_SJ_QH_Speed;
	public int EX_SJ_LV_Life;
	public int EX_SJ_LV_Att;
	public int EX_SJ_LV_Def;
	// Use this for initialization
	void Start () {
		transform.parent=EX_SJ_Parent;
		EX_Load.Instance.EX_SJ0[EX_SJ_ID-1]=transform.GetComponent<EX_ShuJu>();
		}
	public int EX_SJ_GetLife(int lv,int qh)
	{
		int life;
		life=EX_SJ_Life_Basic;
		// Base 100, lv 3 with LV_Life 10, qh 2 with QH_Life 5 gives 100 + 30 + 10 = 140.
		life=life+lv*EX_SJ_LV_Life+qh*EX_SJ_QH_Life;
		return life;
		}
	public int EX_SJ_GetAtt(int lv,int qh)
	{
		int att;
		att=EX_SJ_Att_Basic;
		att=att+lv*EX_SJ_LV_Att+qh*EX_SJ_QH_Att;
		return att;
		}
	public int EX_SJ_GetDef(int lv,int qh)
	{
		int def;
		def=EX_SJ_Def_Basic;
		// Defense grows with level only; qh is ignored.
		def=def+lv*EX_SJ_LV_Def;
		return def;
		}
	public int EX_SJ_GetSpeed(int lv,int qh)
	{
		int speed;
		speed=EX_SJ_Speed_Move_Basic;
		// Speed grows with qh only; lv is ignored.
		speed=speed+qh*EX_SJ_QH_Speed;
		return speed;
		}
	// Update is called once per frame
	void Update () {
	
	}
}
