/*
 * Gives menu scripts read and write access to the saved player data held by the GameDataManager
 * that is found by tag. Every getter calls Load before reading, and every setter calls Load,
 * changes one field and then calls Save, so no value is cached in this component between calls.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Menu_GameData : MonoBehaviour {

	public GameDataManager Menu_gamedata;
	
	// Use this for initialization
	void Start () {
		// Start needs an object tagged GameDataManager in the scene; without it gdm is null and
		// the next line throws.
		GameObject gdm = GameObject.FindGameObjectWithTag ("GameDataManager");
		Menu_gamedata = gdm.GetComponent<GameDataManager> (); 
		Menu_gamedata.Load ();
		Debug.Log ("" + PlayerTankLVGet (0));
	}

	public int UserMoneyLoad(){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.User_Money;
	}
	
	public void UserMoneyChange(int money){
		Menu_gamedata.Load ();
		// money is a signed delta, so a negative value subtracts from the stored amount;
		// UserGoldChange and BagItemChange work the same way.
		Menu_gamedata.gameData.User_Money += money;
		Menu_gamedata.Save ();
	}
	
	public int UserGoldLoad(){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.User_Gold;
	}
	
	public void UserGoldChange(int gold){
		Menu_gamedata.Load ();
		Menu_gamedata.gameData.User_Gold += gold;
		Menu_gamedata.Save ();
	}
	
	public int BagItemNumLoad(int No){
		Menu_gamedata.Load ();
		// No must be a valid index into User_Bag_Box_Num; the other indexed getters and setters
		// need the same for their arrays.
		return Menu_gamedata.gameData.User_Bag_Box_Num [No];
	}
	
	public void BagItemChange(int No, int change){
		Menu_gamedata.Load ();
		Menu_gamedata.gameData.User_Bag_Box_Num [No] += change;
		Menu_gamedata.Save ();
	}
	
	public int CarryItemLoad(int No){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.User_Bag_Box[No];
	}

	public void CarryItemSet(int No, int item){
		Menu_gamedata.Load ();
		Menu_gamedata.gameData.User_Bag_Box [No] = item;
		Menu_gamedata.Save ();
	}
	
	public int PlayerTankGet(){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.Player_Tank_Kind;
	}
	
	public void PlayerTankSet(int kind){
		Menu_gamedata.Load ();
		Menu_gamedata.gameData.Player_Tank_Kind = kind;
		Menu_gamedata.Save ();
	}
	
	public int PlayerTankLVGet(int No){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.Player_Tank_Level [No];
	}

	public bool GameResultGet(){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.Result_0;
	}
	
	public int ChallengeMission(){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.Data_Challenge_Mission;
	}
	
	public int MaxChallengeMission(){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.Data_Challenge_Mission_Max;
	}
	
	public bool NewCahllengeMission(){
		Menu_gamedata.Load ();
		return Menu_gamedata.gameData.Data_Challenge_Mission_New;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
