/*
 * Stores per-unit settings and, in Start, gives units numbered 101 to 114 a display name; any
 * other number leaves Enemy0_name as it was set, and the other fields are only stored here.
 */
using UnityEngine;

public class Enemy0 : MonoBehaviour {
	public int Enemy0_tank_kind;
	public string Enemy0_name;
    public int Enemy0_level;
	public int Enemy0_ZY;
	public int Enemy0_No;
	public int Enemy0_Tank_Kind;
	public int Enemy0_Tank_Life;
	public int Enemy0_Tank_Power;
	public float Enemy0_Tank_Speed;
	public int Enemy0_Tank_Buttle;
	public bool Enemy0_Tank_BOSS;
	
	// Use this for initialization
	void Start () {
	// Numbers come in pairs for each structure: odd ones get the 友軍 prefix and even ones the 敵軍
	// prefix.
	switch(Enemy0_No)
		{
	case 101:Enemy0_name="【友軍】防禦炮塔";
			break;
		case 102:Enemy0_name="【敵軍】防禦炮塔";
			break;
		case 103:Enemy0_name="【友軍】地道";
			break;
		case 104:Enemy0_name="【敵軍】地道";
			break;
		case 105:Enemy0_name="【友軍】防護門";
			break;
		case 106:Enemy0_name="【敵軍】防護門";
			break;
		case 107:Enemy0_name="【友軍】維修工廠";
			break;
		case 108:Enemy0_name="【敵軍】維修工廠";
			break;
		case 109:Enemy0_name="【友軍】雷達";
			break;
		case 110:Enemy0_name="【敵軍】雷達";
			break;
		case 111:Enemy0_name="【友軍】坦克車間";
			break;
		case 112:Enemy0_name="【敵軍】坦克車間";
			break;
		case 113:Enemy0_name="【友軍】總指揮部";
			break;
		case 114:Enemy0_name="【敵軍】總指揮部";
			break;
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
