/*
 * Holds per-layout mission goals and dialogue strings set in the inspector, and on start registers
 * its spawn-point child with NewBornManage.
 */
using UnityEngine;

public class Map_RW : MonoBehaviour {

	public int Map_Mission_Big;
	public int Map_Mission_Min;
	public float Map_RW_Time;
	public int Map_RW_Home;
	public int Map_RW_Kill_Enemy;
	public int Map_RW_Kill_Build;
	public int Map_RW_Kill_Other;
	public int Map_RW_Kill_Other_Kind;
	public int Map_RW_Kill_Boss;
	public int Map_RW_Kill_Boss_Kind;
	public int Map_RW_GetBox;
	public int Map_RW_GetBox_Kind;

	public string Girl_talk_text1;
	public string Girl_talk_text2;
	public string Girl_talk_win;
	public string Girl_talk_false;
	public Transform NewBornS;

	// Use this for initialization
	void Start () {
		// The layout needs a child named A_NewBornS; otherwise FindChild yields null and this line
		// throws.
		NewBornS = transform.FindChild ("A_NewBornS").transform;
		NewBornManage.Instance.NewBorn_Place_Get (NewBornS);
	}

	// Update is called once per frame
	void Update () {
	
	}

}
