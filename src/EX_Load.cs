/*
 * Builds ten stat holders from the EXCELREADER: EX_Load_Start fills the EX_sj prefab from each row
 * 1 to 10 and instantiates it, each copy then parents itself here and registers in EX_SJ0, and
 * Get_EX_SJ finds a copy by name.
 */
using UnityEngine;

public class EX_Load : MonoBehaviour {
	public static EX_Load Instance;
	public EXCELREADER EX_load_ex;
	public EX_ShuJu EX_sj;
	public int EX_Load_Num;
	public EX_ShuJu[] EX_SJ0=new EX_ShuJu[10];
	// Use this for initialization
	void Awake(){
		Instance=this;
		}
	void Start () {
		// EX_Load_Start should run after this, which fixes the row count at 10 over any inspector
		// value.
		EX_Load_Num=10;
	}
	public EX_ShuJu Get_EX_SJ(int x)
	{
		// Instantiate appends (Clone) to the name; a missing child makes FindChild return null and
		// GetComponent throw.
		EX_ShuJu E_SJ=transform.FindChild("EX_SHUJU_"+x+"(Clone)").GetComponent<EX_ShuJu>();
		return E_SJ;
		}
	public void EX_Load_Start()
	{
		if(EX_load_ex.enabled)
		{
			for(int i=1;i<EX_Load_Num+1;i++)
			{
				EX_sj.EX_SJ_Parent=this.transform;
				EX_sj.name="EX_SHUJU_"+i;
				EX_sj.EX_SJ_ID=i;//ID的值
				EX_sj.EX_SJ_Name=EX_load_ex.EX_GetName(i);
				EX_sj.EX_SJ_Life_Basic=EX_load_ex.EX_Life_Basic(i);
				EX_sj.EX_SJ_Att_Basic=EX_load_ex.EX_Att_Basic(i);
				EX_sj.EX_SJ_Def_Basic=EX_load_ex.EX_Def_Basic(i);
				EX_sj.EX_SJ_ShootTime_Basic=EX_load_ex.EX_ShootTime_Basic(i);
				EX_sj.EX_SJ_Speed_Move_Basic=EX_load_ex.EX_Speed_Move_Basic(i);
				EX_sj.EX_SJ_Speed_Rotation_Basic=EX_load_ex.EX_Speed_Rotation_Basic(i);
				EX_sj.EX_SJ_ShootFar_Basic=EX_load_ex.EX_ShootFar_Basic(i);
				EX_sj.EX_SJ_QH_Life=EX_load_ex.EX_QH_Life(i);
				EX_sj.EX_SJ_QH_Att=EX_load_ex.EX_QH_Att(i);
				EX_sj.EX_SJ_QH_Speed=EX_load_ex.EX_QH_Speed(i);
				EX_sj.EX_SJ_LV_Life=EX_load_ex.EX_LV_Life(i);
				EX_sj.EX_SJ_LV_Att=EX_load_ex.EX_LV_Att(i);
				EX_sj.EX_SJ_LV_Def=EX_load_ex.EX_LV_Def(i);
				Instantiate(EX_sj,EX_sj.transform.position,EX_sj.transform.rotation);

				}
			}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
