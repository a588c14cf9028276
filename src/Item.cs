/*
 * Runs four on-screen item slots whose contents are stored in Item_Box. On Start it loads the
 * saved bag through GameDataManager, translates each saved code into a slot code, clears those
 * saved entries and saves again. Clicking a slot, or pressing 1–4, empties the slot: a code of 6
 * goes straight to the player tank through UseItem, and any other nonzero code calls a plane
 * through TX_Manage and starts a shared 10-second cooldown. While cooling down, Update disables
 * all four button colliders and drains the cooldown sprites. Every change to a slot ends with
 * Item_BMP_Set, which refreshes the slot sprites.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	public static Item Instance;
	public GameObject[] Item_Button=new GameObject[4];
	public UISprite[] Item_texture=new UISprite[4];
	public UISprite[] Item_cold_texture=new UISprite[4];
	public int Item_Num;
	private float coldTime=10;
	private bool isCold;
	/// <summary>
	/// Slot codes: 0 means empty, 6 is applied directly to the tank, and any other nonzero value
	/// calls a plane.
	/// </summary>
	public int[] Item_Box=new int[4];
	private int num_0;
	public int num_1;
	
	public GameDataManager Item_GameData;
	
	private void Awake(){
		Instance=this;
	}
	/// <summary>
	/// The clicked slot is cleared whatever it held. Only the plane branch restarts the cooldown,
	/// so using a code-6 item never locks the other buttons.
	/// </summary>
	private void Item_Button_Call(GameObject backButton){
		if(backButton==Item_Button[0]){
			if(Item_Box[0]==6){
				UseItem(0);
			}else if(Item_Box[0]!=0){
				coldTime=10;
				TX_Manage.Instance.CallPlane(Item_Box[0]);  //调用道具所需飞机                         
				isCold=true;
			}
			Item_Box[0]=0;
		}else if(backButton==Item_Button[1]){
			if(Item_Box[1]==6){
				UseItem(1);
			}else if(Item_Box[1]!=0){
				coldTime=10;
				TX_Manage.Instance.CallPlane(Item_Box[1]); //调用道具所需飞机
				isCold=true;
			}
			Item_Box[1]=0;
		}else if(backButton==Item_Button[2]){
			if(Item_Box[2]==6){
				UseItem(2);
			}else if(Item_Box[2]!=0){
				coldTime=10;
				TX_Manage.Instance.CallPlane(Item_Box[2]); //调用道具所需飞机
				isCold=true;
			}
			Item_Box[2]=0;
		}else if(backButton==Item_Button[3]){
			if(Item_Box[3]==6){
				UseItem(3);
			}else if(Item_Box[3]!=0){
				coldTime=10;
				TX_Manage.Instance.CallPlane(Item_Box[3]);  //调用道具所需飞机
				isCold=true;
			}
			Item_Box[3]=0;
		}
		Item_BMP_Set();
	}
	void Start () {
		for(int i=0;i<4;i++){
			UIEventListener.Get(Item_Button[i]).onClick=Item_Button_Call;
			Item_cold_texture[i].fillAmount=0;
		}
		// num_0 keeps the inspector value of Item_Num before the saved bag count replaces it.
		num_0=Item_Num;
		GameObject gameDataManager = GameObject.FindGameObjectWithTag("GameDataManager");
		Item_GameData = gameDataManager.GetComponent<GameDataManager>();
		Item_GameData.Load ();
		Item_Num=Item_GameData.gameData.User_Bag_Num;
		if(Challenge.Instance.Challenge_MinMission==0){   //如果玩家未通关第一关，则没有道具
			Item_Num=0;
		}
		// Saved codes are remapped, not copied: 4 becomes 5, 5 and 6 both become 6, and 7–10
		// become 11, 12, 13 and 15. An unlisted code leaves the slot as it was. Each saved entry
		// read here is zeroed and then saved, so loaded items are taken out of the bag.
		for(int i=0;i<Item_Num;i++){
			switch(Item_GameData.gameData.User_Bag_Box[i]){
			case 1:
				Item_Box[i]=1;
				break;
			case 2:
				Item_Box[i]=2;
				break;
			case 3:
				Item_Box[i]=3;
				break;
			case 4:
				Item_Box[i]=5;
				break;
			case 5:
				Item_Box[i]=6;
				break;
			case 6:
				Item_Box[i]=6;
				break;
			case 7:
				Item_Box[i]=11;
				break;
			case 8:
				Item_Box[i]=12;
				break;
			case 9:
				Item_Box[i]=13;
				break;
			case 10:
				Item_Box[i]=15;
				break;
			}
			Item_GameData.gameData.User_Bag_Box[i]=0;
		}
		Item_GameData.Save ();
		Item_BMP_Set();
	}
	/// <summary>
	/// The sprite name is the slot code as text, except that 7 is shown as "6". Empty slots get a
	/// null sprite name.
	/// </summary>
	private void Item_BMP_Set(){
		for(int i=0;i<4;i++){
			if(Item_Box[i]!=0){
				if(Item_texture[i]){
					if(Item_Box[i]==7){
						Item_texture[i].spriteName="6";
					}else{
						Item_texture[i].spriteName=""+Item_Box[i];
					}
				}
			}else{
				Item_texture[i].spriteName=null;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		//点击键盘‘1.2.3.4’按键时  可以直接调用对应道具
		if(Input.GetKeyDown(KeyCode.Alpha1)){  //道具A按键
			// Keyboard shortcuts act like clicking the matching button, and are ignored while
			// the buttons are cooling down.
			if(!isCold){
				Item_Button_Call(Item_Button[0]);  //调用道具所需飞机  
			}
		}else if(Input.GetKeyDown(KeyCode.Alpha2)){         //道具B按键
			if(!isCold){
				Item_Button_Call(Item_Button[1]); //调用道具所需飞机
			}
		}else if(Input.GetKeyDown(KeyCode.Alpha3)){         //道具C按键
			if(!isCold){
				Item_Button_Call(Item_Button[2]); //调用道具所需飞机
			}
		}else if(Input.GetKeyDown(KeyCode.Alpha4)){         //道具D按键
			if(!isCold){
				Item_Button_Call(Item_Button[3]);  //调用道具所需飞机
			}
		}

		// The colliders are switched every frame, so clicks are blocked for the whole cooldown
		// while the keys are blocked by the isCold checks above.
		if(isCold){
			if(coldTime>0){
				coldTime-=Time.deltaTime;
				itemCold();
			}
			for(int i=0;i<4;i++){
				Item_Button[i].GetComponent<BoxCollider>().enabled=false;
			}
		}else{
			for(int i=0;i<4;i++){
				Item_Button[i].GetComponent<BoxCollider>().enabled=true;
			}
		}
		// When the countdown reaches zero isCold is cleared. coldTime stays at or below zero until
		// the next plane call sets it back to 10.
		if(coldTime<=0){
			isCold=false;
		}
	}
	//获得道具（五种功能道具）
	public void GetItem(int x){
		Debug.Log("GetItem"+x);
		if(Item_Box[0]==0){
			Item_Box[0]=x;
		}else if(Item_Box[1]==0){
			Item_Box[1]=x;
		}else if(Item_Box[2]==0){
			Item_Box[2]=x;
		}else if(Item_Box[3]==0){
			Item_Box[3]=x;
		}else{
			Item_Box[0]=x;
		}
		Item_BMP_Set();
	}
	public void ChangeItem(int x, int num){
		Item_Box[num]=x;
		Item_BMP_Set();
	}
	/// <summary>
	/// A code of 6 is rewritten to 7 before it is sent to the tank. The slot still holds 7 until
	/// Item_Button_Call clears it.
	/// </summary>
	public void UseItem(int x){       //使用道具
		if(Item_Box[x]!=0){
			if(Item_Box[x]==6){  //道具“大号炸弹”时
				Item_Box[x]=7;
			}
			Main.Instance.Main_Player_Tank0.GetBox(Item_Box[x]);
		}
	}
	public void itemCold(){
		// The fill is the remaining fraction of 10 s: 7.5 s left gives 0.75. Empty slots keep
		// their last fill.
		if(Item_Box[0]!=0){
			Item_cold_texture[0].fillAmount=coldTime/10;
		}
		if(Item_Box[1]!=0){
			Item_cold_texture[1].fillAmount=coldTime/10;
		}
		if(Item_Box[2]!=0){
			Item_cold_texture[2].fillAmount=coldTime/10;
		}
		if(Item_Box[3]!=0){
			Item_cold_texture[3].fillAmount=coldTime/10;
		}
	}
}
