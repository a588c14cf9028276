/*
 * Draws a reload bar and status text for Main's player tank. Progress is 1 minus the remaining
 * fire time over fire_time_max, clamped to 0 through 1.
 */
using UnityEngine;

public class ReLoading : MonoBehaviour 
{
	public GUITexture ReLoading0;
	public GUITexture ReLoading1;

    public GUIText ReLoading_Text;

	public  float Reloading_100;

	//装填完成时显示光效
    public GUITexture Reloading_Guang;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		// A zero maximum skips the division and keeps the previous progress.
		if(Main.Instance.Main_Player_Tank0.fire_time_max!=0)
        {
            Reloading_100 = Mathf.Min(1, Mathf.Max(0, 1 - Main.Instance.Main_Player_Tank0.tank_firetime / Main.Instance.Main_Player_Tank0.fire_time_max));
        }
        if(Reloading_100>=1)
            Reloading_Guang.color = new Color(1, 1, 1, 0.5f);
        else
            Reloading_Guang.color = new Color(1, 1, 1, 0);

        if (Reloading_100 >= 1)
        {
            ReLoading_Text.text = "装填完成";
        }
        else
        {
            ReLoading_Text.text = "装填弹药中";
        }

        // Width is 0.78 times progress and the centre moves by 0.39 times progress minus 0.39. At
        // 0.5 the width is 0.39 and the centre is -0.195, so the left edge stays at -0.39.
        ReLoading1.transform.localScale = new Vector3(0.78f * Reloading_100,
            ReLoading1.transform.localScale.y, ReLoading1.transform.localScale.z);
        ReLoading1.transform.localPosition = new Vector3(0.39f*Reloading_100 - 0.39f,
            ReLoading1.transform.localPosition.y, ReLoading1.transform.localPosition.z);
    }
}
