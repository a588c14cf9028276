/*
 * Keeps user, room, map and message values as public fields on one component, exposed through the
 * static Instance set in Awake; nothing in the class reads or changes them afterward.
 */
using UnityEngine;


public class Data : MonoBehaviour {
	/// <summary>
	/// Refers to the last Data to run Awake, so with two in a scene the later one wins.
	/// </summary>
	public static Data Instance;
	public bool Data_Main;
	
	public bool Data_Message;
	public bool Main_Message;
	public int Message_x;
	public string Message_player1;
	public string Message_player2;
	public int Message_kill;
	public int Message_score;
	public int Date_DJ_Player_Kind;
	public bool Date_Adminer;
	public int Data_Num_AI;
	public int Data_Num_Player;
	public int Data_Num_Tank;
	public int Data_User_id;
	public string Data_User_name;
	public int Data_User_money;
	public int Data_User_gold;
	public int Data_User_competence;
	public int Data_User_place_num;
	public int Data_Room_id;
	public string Data_Room_name;
	public string Data_Room_getMap;
	public int Data_Room_num_myai;
    /// <summary>
    /// As a byte it holds 0 to 255 only.
    /// </summary>
    public byte Data_Room_Tank_Num;
	public int Data_Map_id;
	public string Data_Map_name;
	public int Data_Map_length;
	public int Data_Map_width;
	public int Data_Map_weather1;
	public int Data_Map_weather2;
	public int Data_Map_weather3;
	public string Data_Map_icon;
	public string Data_Map_img;
	public string Data_Map_des;
    int pj1 = 11;
	// Use this for initialization
	void Awake () {
		Instance = this;
		}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
    }
}
