using UnityEngine;


public class Player1_0 : MonoBehaviour 
{
	public string Player1_0_Tag;
	public int Player1_0_ID;
	public string Player1_Name;
	public int Player1_ZY;
	public int Player1_No;
	public int Player1_Life;//生命
	public int Player1_Att;//攻击力
	
	// Use this for initialization
	void Start () 
	{
		// Name built from the ID, for example ID 3 gives "Player_Tank_3"; Player1_No is always
		// reset to 1 here.
		transform.name = "Player_Tank_"+Player1_0_ID;
		Player1_No = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
