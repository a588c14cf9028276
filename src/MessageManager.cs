/*
 * Keeps the client's copy of the player's account, tanks, items, missions, treasure boxes, shop
 * prices and timed activities, and exchanges them with the game server. Each request method builds
 * a NetProtocol with a command pair, writes its arguments, registers this object as listener and
 * sends it. netResult then switches on cmdMain and cmdSub and reads the reply in the same field
 * order the server wrote. Several requests keep context in fields (purchase, chosen tank and
 * mission, battle kind, unlock type, fight result) because the reply handler reads it back. A
 * successful login reply runs GetUser, which rebuilds every collection, mirrors it into NewPanel's
 * saved game data and then fires the shop, treasure and activity requests. The activity list then
 * drives a once-per-second clock in Update.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Norlerel;

public class MessageManager : MonoBehaviour, NetListener
{
		/// <summary>
		/// Singleton reference set in Awake; the reply handlers and other scripts reach the manager
		/// through it.
		/// </summary>
		public static MessageManager Instance;
	
	[HideInInspector]
	public NetProtocol np_second = new NetProtocol ();

	/// <summary>
	/// Analytics account handle, replaced in GetUser by one keyed on the user id; GetTankLV reports
	/// levels through it.
	/// </summary>
	[HideInInspector]
	public TDGAAccount account = new TDGAAccount ();
	
	/// <summary>
	/// Static, so it is shared by all instances; most requests send its user_id as the third
	/// NetProtocol argument.
	/// </summary>
	[HideInInspector]
	public static User net_User = new User();
	/// <summary>
	/// Owned tanks keyed 0 to user_tank_l-1 in the order GetUser read them; lookups by tank type
	/// scan exactly those keys, so the keys must stay contiguous.
	/// </summary>
	public Dictionary<int, User_Tank> net_UserTank = new Dictionary<int, User_Tank>();
	/// <summary>
	/// Bag items keyed by read order; UserTank_AddProp treats a slot value n as key n-1.
	/// </summary>
	public Dictionary<int, User_Item> net_UserItem = new Dictionary<int, User_Item>();
	public Dictionary<int, User_Item> net_UserItemUsed = new Dictionary<int, User_Item>();
	/// <summary>
	/// Cleared mission records keyed by read order; a fight-end reply with a positive result
	/// appends at key mission_l.
	/// </summary>
	public Dictionary<int, User_Mission> net_UserMission = new Dictionary<int, User_Mission>();
	

	/// <summary>
	/// User treasure entries from reply 29/0, keyed by read order; reply 14/1 increments getnum on
	/// one of them.
	/// </summary>
	public Dictionary<int, UserColTreasure> net_UserColTreasure = new Dictionary<int, UserColTreasure>();
	
	/// <summary>
	/// Treasure-box definitions from reply 14/0, each parent holding its boxes and each box its
	/// reward entries.
	/// </summary>
	public Dictionary<int, MissionBox_Parent> MissionBox_Parent_s = new Dictionary<int, MissionBox_Parent>();
	
	
	
	/// <summary>
	/// Timed activities from reply 15/0, keyed 0 to find_coltime_l-1; Update and Find_ColTime index
	/// it with find_coltime_choose.
	/// </summary>
	public Dictionary<int, ColTime> ColTime_s = new Dictionary<int, ColTime>();
	
	/// <summary>
	/// Set by User_Login1. It changes how login replies are shown, makes User_Logon reuse
	/// ZD_password, and skips the nickname and sign-in steps in GetUser.
	/// </summary>
	[HideInInspector]
	public bool ZD_Login = false;
	
	/// <summary>
	/// Set when a login reply succeeds while ZD_Login is true.
	/// </summary>
	[HideInInspector]
	public bool ZD_Login_suc = false;
	string ZD_id;
	string ZD_password;
	
	/// <summary>
	/// Shop amounts for kinds 1 to 4, paired index by index with the Price_ arrays and filled by
	/// GetShopAllSuc. Capacity is 10 entries for each of kinds 1 to 3 and 20 for kind 4.
	/// </summary>
	[HideInInspector]
	public int[] Num_Money = new int[10];
	
	[HideInInspector]
	public int[] Num_Life = new int[10];
	
	[HideInInspector]
	public int[] Num_Corn = new int[10];
	
	[HideInInspector]
	public int[] Num_Item = new int[20];

	[HideInInspector]
	public int Learn_ZT = 0;


	/// <summary>
	/// Kept so GetUser can save the credentials into the local game data after a successful reply.
	/// </summary>
	string player_id;
	string player_password;

	/// <summary>
	/// Count of mission records; set by GetUser and used as the next key when a won fight adds a
	/// record.
	/// </summary>
	int mission_l = 0;
	public bool Login0 = false;
	
	/// <summary>
	/// Number of tanks read by GetUser; the tank lookups only scan keys below it.
	/// </summary>
	[HideInInspector]
	public int user_tank_l = 0;

	/// <summary>
	/// Highest tank grade seen; GetUser only raises it, and GetTankLV reports a level to analytics
	/// only when it is above this value.
	/// </summary>
	[HideInInspector]
	public int Max_TankLevel = 0;

	/// <summary>
	/// Purchase context kept by netShop for Shop_Suc, since the purchase reply carries only a
	/// result code.
	/// </summary>
	int Shop_kind;
	int Shop_num;
	int Shop_cost;
	
	[HideInInspector]
	public int[] Price_Money = new int[10];

	/// <summary>
	/// Write cursor into Price_Money and Num_Money; p_l, p_c and p_i do the same for the other
	/// kinds, and all restart at 0 for each shop reply.
	/// </summary>
	int p_m = 0;

	[HideInInspector]
	public int[] Price_Life = new int[10];

	int p_l = 0;

	[HideInInspector]
	public int[] Price_Corn = new int[10];

	int p_c = 0;

	[HideInInspector]
	public int[] Price_Item = new int[20];

	int p_i = 0;
	
	/// <summary>
	/// Local clock of the server's time of day, seeded by Send_CanSign and advanced by Update;
	/// Net_Time is the same moment in seconds since midnight.
	/// </summary>
	float Net_Time_Hour;
	float Net_Time_Min;
	float Net_Time_Second;
	float Net_Time;
	
	/// <summary>
	/// Panel index of the chosen tank, which is tank_id minus 1; the equip and fight-end replies
	/// read it back.
	/// </summary>
	[HideInInspector]
	public int choose_tank_id;

	/// <summary>
	/// Result byte kept by Send_FightEnd; SetTankExp treats 0 as lost and 1 or more as won.
	/// </summary>
	int mission_result;

	[HideInInspector]
	public int choose_mission;

	/// <summary>
	/// Battle kind ("Normal", "Survive" or "ColTime") that decides which start request follows a
	/// successful equip reply.
	/// </summary>
	[HideInInspector]
	public string PVP_kind;
	
	/// <summary>
	/// Unlock kind kept by Send_LockUnlock_Buy; reply 3/2 opens the tank unlock for 0 and the bar
	/// unlock for anything else.
	/// </summary>
	byte lockUnlick_type;
	
	/// <summary>
	/// Step counter for Colive_WarEndS, running from 0 to 5.
	/// </summary>
	int ws = 0;
	/// <summary>
	/// Rewards gathered in a timed-activity battle by ADD_ColTime_Gold and sent by ColTime_WarEnd;
	/// no is the next key into its End_ColTime_Get_s.
	/// </summary>
	ColTime ColTime_WarEnd_coltime = new ColTime ();
	int no = 0;
	
	void Awake(){
		
		Instance = this;
	}
	
	bool s1;
	
/// <summary>
/// 用户登录
/// </summary>
/// <param name="username">Username.</param>
/// <param name="password">Password.</param>
	public void User_Login1(string username, string password){
		// Marks the login as a ZD login and keeps the credentials so the success reply can display
		// them and User_Logon can reuse the password; User_Login2 sends the request.
		ZD_Login = true;
		ZD_id = username;
		ZD_password = password;
		User_Login2(username,password);
	}
	/// <summary>
	/// Sends command pair 2/0 with the two strings, and netResult handles the reply under case 2,
	/// sub 0. The credentials are kept for GetUser to save locally.
	/// </summary>
	public void User_Login2(string username, string password){
		player_id = username;
		player_password = password;
		
    	// Shows the wait indicator; the matching reply branch calls Wait_End.
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(2,0,0);//创建一个协议，协议包包含了信息

        np.content.writeUTF(username);//写入内容
		np.content.writeUTF(password);//写入内容
		// The listener must be set before sending so the reply reaches netResult.
		np.setNetListener(this);//等待服务器的响应
		
		NetManager.sendProtocol(np);//发送协议
	}
	
/// <summary>
/// 用户注册
/// </summary>
/// <param name="username">Username.</param>
/// <param name="password">Password.</param>
	public void User_Logon(string username, string password){
		// Sends command pair 2/1. netResult handles reply codes 0 (success), 2 (no such user) and
		// 3 (wrong password); any other code leaves the wait indicator on.
		player_id = username;
		// On a ZD login the stored password replaces the argument, both on the wire and in what
		// GetUser later saves.
		if(ZD_Login)
		{
			password = ZD_password;
		}
		player_password = password;
		
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(2,1,0);//创建一个协议，协议包包含了信息
        np.content.writeUTF(username);//写入内容
		np.content.writeUTF(password);//写入内容
		np.setNetListener(this);//等待服务器的响应
		
		NetManager.sendProtocol(np);//发送协议
	}
	
/// <summary>
/// 坦克匹配
/// </summary>
/// <returns>坦克</returns>
/// <param name="newpanel_tank">Newpanel tank.</param>
	public User_Tank Get_user_tank_there(int newpanel_tank){
		
		// Linear scan over the user_tank_l keys for tank_id equal to the zero-based panel index
		// plus one; for example, panel 2 matches tank_id 3. With no match a new User_Tank is
		// returned that is not stored in net_UserTank, so changes made to it are not kept.
		User_Tank p = new User_Tank();
		for(int i = 0; i < user_tank_l; i++){
			if(net_UserTank[i].tank_id == newpanel_tank +1){
				return net_UserTank[i];
			}
		}
		return p;
	}
	
/// <summary>
/// 用户匹配
/// </summary>
/// <param name="newpanel_tank">Newpanel tank.</param>
	public int Get_user_tank_there_No(int newpanel_tank){
		// Same scan, but returns the dictionary key, and 1 when no tank matches.
		for(int i = 0; i < user_tank_l;i ++){
			if(net_UserTank[i].tank_id == newpanel_tank +1){
				return i;
			}
		}
		return 1;
	}
	
/// <summary>
/// 获取用户信息
/// </summary>
/// <param name="np">Np.</param>
	public void GetUser(NetProtocol np){
		// Every collection is cleared first because the loops below Add keys from 0, which would
		// throw on keys left from an earlier login. Setting time_0 false stops Update until the
		// activity reply arrives again.
		net_UserTank.Clear();
		net_UserItem.Clear();
		net_UserItemUsed.Clear();
		net_UserMission.Clear();
		net_UserColTreasure.Clear();
		MissionBox_Parent_s.Clear();
		ColTime_s.Clear();
		time_0 = false;
		
		// Saves the credentials from the login call so the next session can reuse them.
		NewPanel.Instance.NewPanel_GameData.gameData.Player_ID = player_id;
		NewPanel.Instance.NewPanel_GameData.gameData.Player_password = player_password;
		NewPanel.Instance.NewPanel_GameData.Save();
		
	    Debug.Log("**********获取用户信息！**********");
	
		// Fields must be read in exactly this order and type, matching the server's write order;
		// one mismatch shifts every later read in this packet.
		net_User.user_id = np.content.readInt();
		net_User.player_name = np.content.readUTF();
		net_User.Sign_Num = np.content.readInt();
		net_User.Sign_Day = np.content.readLong();
	
		net_User.Live_MaxMission = np.content.readInt();
		net_User.Live_Num = np.content.readInt();
		net_User.Live_Day = np.content.readLong();
	
		net_User.user_life = np.content.readInt();
		net_User.user_life_time = np.content.readLong();
		net_User.user_net_time = np.content.readLong();
		net_User.user_reborn_coin = np.content.readInt();
		net_User.user_medal = np.content.readInt();
		net_User.user_money = np.content.readInt();
		net_User.user_gold = np.content.readInt();
		
		net_User.buy_golds = np.content.readInt();
		net_User.sign_days = np.content.readInt();
	
		Debug.Log("用户ID:" + net_User.user_id);
		// The analytics account is keyed by the numeric user id as text.
		account = TDGAAccount.SetAccount(net_User.user_id.ToString());
		account.SetAccountType(AccountType.ANONYMOUS);
		
		Debug.Log("生存关卡:" + net_User.Live_MaxMission);
		Debug.Log("生存记录:" + net_User.Live_Num);
		Debug.Log("生存日期:" + net_User.Live_Day);
		
		user_tank_l = np.content.readInt();
		
		// Lock flags for all 20 tank slots are cleared, then set again below only for tanks whose
		// state is 0.
		for (int i = 0; i < 20; i++){
			NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_LockOpen[i] = 0;
		}
		
		for (int i = 0; i < user_tank_l; i++){
			
			User_Tank ut = new User_Tank();
			
			ut.id = np.content.readInt();
			
			ut.tank_id = np.content.readInt();
			
			ut.grade = np.content.readInt();
			if(Max_TankLevel < ut.grade)
			{
				Max_TankLevel = ut.grade;
			}
			ut.exp = np.content.readInt();
			
			byte ut_state = np.content.readByte();
			// Reinterprets the byte as signed: 0 to 127 stay as they are and 128 to 255 become
			// -128 to -1, so 255 gives -1.
			ut.state = ut_state >127?(ut_state -256):ut_state;
			
			ut.bar1 = np.content.readInt();
			ut.bar2 = np.content.readInt();
			ut.bar3 = np.content.readInt();
			ut.bar4 = np.content.readInt();
	
			// barnum counts leading zero bars in order bar1 to bar4 and stops at the first nonzero
			// one. For example, bars 0, 0, 5, 0 give 2, because the bar4 check needs barnum to be
			// 3.
			ut.barnum = 0;
	
			if (ut.bar1 == 0 && ut.barnum == 0)
			{
				ut.barnum++;
			}
			if (ut.bar2 == 0 && ut.barnum == 1)
			{
				ut.barnum++;
			}
			if (ut.bar3 == 0 && ut.barnum == 2)
			{
				ut.barnum++;
			}
			if (ut.bar4 == 0 && ut.barnum == 3)
			{
				ut.barnum++;
			}
			
			
			net_UserTank.Add(i,ut);
			
			// A state-0 tank is written into the saved arrays at slot tank_id-1, so tank_id must
			// be in 1 to 20.
			if (ut.state == 0)
			{
				NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_LockOpen[ut.tank_id - 1] = 1;
				// When the panel shows slot 0 or 1, it moves to this tank's slot as soon as a tank
				// with tank_id above 1 is read.
				if (NewPanel.Instance.NewPanel_Tank == 0 &&
					ut.tank_id > 1)
				{
					NewPanel.Instance.NewPanel_Tank = ut.tank_id - 1;
					NewPanel.Instance.Tank_Show(NewPanel.Instance.NewPanel_Tank);
				}
				if (NewPanel.Instance.NewPanel_Tank == 1 &&
					ut.tank_id > 1)
				{
					NewPanel.Instance.NewPanel_Tank = ut.tank_id - 1;
					NewPanel.Instance.Tank_Show(NewPanel.Instance.NewPanel_Tank);
				}
				NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Level[ut.tank_id - 1] = ut.grade;
				NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_ID[ut.tank_id - 1] = ut.id;
				NewPanel.Instance.NewPanel_GameData.gameData.Player_Tank_Exp[ut.tank_id - 1] = ut.exp;
				NewPanel.Instance.NewPanel_GameData.Save();
			}
	
		}
		
		
		Debug.Log("**********获取用户道具信息！**********");
		// Item count, followed by that many id, prop_id and amount triples.
		int num = np.content.readInt();
	
		Debug.Log("用户道具长度：" + num);
	
		for (int i = 0; i < num; i++){
			User_Item ui = new User_Item();
			
			ui.id = np.content.readInt();
			
			ui.prop_id = np.content.readInt();
	
			ui.prop_num = np.content.readInt();
	
			net_UserItem.Add(i, ui);
			
			// prop_id above 10 maps to chip slot prop_id-11, otherwise to box slot prop_id-1; for
			// example, 12 goes to chip slot 1 and 3 goes to box slot 2.
			if (ui.prop_id > 10)
			{
				NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Chip_Num[ui.prop_id - 11] = ui.prop_num;
			}
			else
			{
				NewPanel.Instance.NewPanel_GameData.gameData.User_Bag_Box_Num[ui.prop_id - 1] = ui.prop_num;
			}
			NewPanel.Instance.NewPanel_GameData.Save();
			NewPanel.Instance.Bag_Box_Num_Set();
	
		}
	
		Debug.Log("**********获取用户关卡信息！**********");
		int num_mission = np.content.readInt();
	
		mission_l = num_mission;
	
		// Progress is derived from the record count: with 7 records the chapter maximum is
		// (7+1)/5+1 = 2 and the stage maximum is 8.
		NewPanel.Instance.NewPanel_GameData.gameData.Data_Challenge_Mission_Max = (num_mission + 1) / 5 + 1;
	    NewPanel.Instance.NewPanel_GameData.gameData.Data_Challenge_MinMission_Max = num_mission + 1;
	
		Debug.Log("用户关卡长度：" + num_mission);
	
		// Fills all 120 star slots: the first num_mission slots come from records read from the
		// packet, and the rest are zeroed.
		for (int i = 0; i < 120; i++){
			if (i < num_mission){
				User_Mission um = new User_Mission();
			
				um.id = np.content.readInt();
			
				um.mission_id = np.content.readInt();
			
				um.mission_star = np.content.readByte();
			
				net_UserMission.Add(i, um);
	
				NewPanel.Instance.NewPanel_GameData.gameData.Mission_Result_Star[i] = um.mission_star;
			}
			else
			{
				NewPanel.Instance.NewPanel_GameData.gameData.Mission_Result_Star[i] = 0;
			}
		}
		
		for (int i = 0; i < 20; i++)
		{
			// Refreshes the 20 mission buttons on the page at max_mission-1 so they show the stars
			// just stored.
			MissionBoxManager.Instance.mmc.kh_mission[MissionBoxManager.Instance.mmc.max_mission - 1].kh_mission_button[i].SetBMP();
		}
	
	
		
		
		NewPanel.Instance.NewPanel_GameData.gameData.PlayerName = net_User.player_name;
		NewPanel.Instance.NewPanel_GameData.gameData.Survive_MaxMission = net_User.Live_MaxMission;
	    NewPanel.Instance.NewPanel_GameData.gameData.Survive_Num = net_User.Live_Num;
		NewPanel.Instance.NewPanel_GameData.gameData.Mission_Life = net_User.user_life;
		// Seconds left of a 900-second countdown, from two millisecond timestamps; a 300000 ms gap
		// leaves 900 - 300 = 600.
		NewPanel.Instance.NewPanel_GameData.gameData.Mission_Life_time = 900f - (net_User.user_net_time - net_User.user_life_time) / 1000f;
		NewPanel.Instance.NewPanel_GameData.gameData.ReBorn_Coin = net_User.user_reborn_coin;
		NewPanel.Instance.NewPanel_GameData.gameData.User_Medal = net_User.user_medal;
		NewPanel.Instance.NewPanel_GameData.gameData.User_Money = net_User.user_money;
		NewPanel.Instance.NewPanel_GameData.gameData.User_Gold = net_User.user_gold;
		NewPanel.Instance.NewPanel_GameData.Save();
	
		NewPanel.Instance.LoadMessage();
	    Login0 = true;
		
		// On a non-ZD login, a default name brings the name panel on screen, and any other name
		// goes to the sign-in check. A ZD login does neither.
		if (net_User.player_name == "无昵称" && ZD_Login == false)
		{
			NewPanel.Instance.SetPlayerName_Transform.localPosition = new Vector3(0, 0, 0);
		}
		else if (ZD_Login == false)
		{
			Send_CanSign();
		}
		
		// Fires four follow-up requests; only the two treasure requests show the wait indicator.
		GetShopAll();
		
		User_ColTrs_GetAll();
		
		ColTrs_GetAll();

		
		CloTime_GetAll();
		
	}
	
	public void GetUserMessage()
	{
		OpenLockManage.Instance.All_Check();
	}
	
	/// <summary>
	/// Keeps kind, amount and cost for Shop_Suc and sends only the shop entry id as command pair
	/// 17/1.
	/// </summary>
	public void netShop(int id, int shop_kind, int shop_num, int shop_cost){
		Shop_kind = shop_kind;
		Shop_num = shop_num;
		Shop_cost = shop_cost;
		
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(17,1,net_User.user_id);
		np.content.writeInt(id);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
/// <summary>
/// 商店购买获取信息
/// </summary>
	public void Shop_Suc(){
		// Kinds of 100 or more are applied locally. 1001 passes Shop_num to GetMissionLife, 1002
		// adds it to ReBorn_Coin and 1004 adds it to money. Any such kind then deducts Shop_cost
		// from gold, so a cost of 30 on 500 gold leaves 470. Smaller kinds go to Shop_Buy_Win.
		if (Shop_kind >= 100)
		{
			switch(Shop_kind)
			{
			case 1001:
				NewPanel.Instance.SetMessage("购买成功，获得体力" + Shop_num + "点");
				NewPanel.Instance.GetMissionLife(Shop_num);
				break;
			case 1002:
				NewPanel.Instance.SetMessage("购买成功，获得复活币" + Shop_num + "点");
				NewPanel.Instance.NewPanel_GameData.gameData.ReBorn_Coin = NewPanel.Instance.NewPanel_GameData.gameData.ReBorn_Coin + Shop_num;
				NewPanel.Instance.NewPanel_GameData.Save();
				NewPanel.Instance.Reborn_Coin_label.text = "" + NewPanel.Instance.NewPanel_GameData.gameData.ReBorn_Coin;
				break;
			case 1004:
				NewPanel.Instance.SetMessage("购买成功，获得钞票" + Shop_num + "点");
				NewPanel.Instance.NewPanel_GameData.gameData.User_Money = NewPanel.Instance.NewPanel_GameData.gameData.User_Money + Shop_num;
				NewPanel.Instance.NewPanel_GameData.Save();
				NewPanel.Instance.Money = NewPanel.Instance.NewPanel_GameData.gameData.User_Money;
				NewPanel.Instance.Money_label.text = "" + NewPanel.Instance.NewPanel_GameData.gameData.User_Money;
				break;
			}
			
			NewPanel.Instance.Gold = NewPanel.Instance.Gold - Shop_cost;
			NewPanel.Instance.NewPanel_GameData.gameData.User_Gold = NewPanel.Instance.NewPanel_GameData.gameData.User_Gold - Shop_cost;
			NewPanel.Instance.NewPanel_GameData.Save();
			NewPanel.Instance.Gold = NewPanel.Instance.NewPanel_GameData.gameData.User_Gold;
			NewPanel.Instance.Gold_label.text = "" + NewPanel.Instance.NewPanel_GameData.gameData.User_Gold;
		}
		else
		{
			NewPanel.Instance.Shop_Buy_Win();
		}
		
	}
	
/// <summary>
/// 获取商店信息
/// </summary>
	public void GetShopAll(){
		
	    // Requests the whole shop list as command pair 17/0, and the reply goes to GetShopAllSuc.
	    // No wait indicator is started, and that reply branch ends none.
	    NetProtocol np = new NetProtocol(17,0,net_User.user_id);
		np.content.writeByte(0);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
	
	
/// <summary>
/// 设置用户昵称
/// </summary>
/// <param name="name">Name.</param>
	public void SetPlayerName(string name){
		
    	Net_wait.Instance.Wait_Start();
		
	    // Command pair 2/3. On result 0, netResult stores the name from SetPlayerName_Label, not
	    // this argument, and then runs Send_CanSign.
	    NetProtocol np = new NetProtocol(2,3,net_User.user_id);
		np.content.writeUTF(name);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
	
	
/// <summary>
/// Gets the shop all suc.
/// </summary>
/// <param name="np">Np.</param>
	public void GetShopAllSuc(NetProtocol np){
		// The cursors restart so a repeated shop reply overwrites the arrays from index 0.
		p_m = p_l = p_c = p_i = 0;
		int length = np.content.readInt();
		// Each entry is read in full even when parts are unused, to keep the stream aligned. Kinds
		// 1 to 3 store the gold price, kind 4 stores the money price, and other kinds are dropped.
		for (int i = 0; i < length; i++){
			
			int id = np.content.readInt();
			string shop_name = np.content.readUTF();
			int shop_kind = np.content.readInt();
			int smallkind = np.content.readInt();
			int shop_num = np.content.readInt();
			int shop_cost_gold = np.content.readInt();
			int shop_cost_money = np.content.readInt();
			string content = np.content.readUTF();
			
			
			switch(shop_kind)
			{
			case 1:
				Price_Money[p_m] = shop_cost_gold;
				Num_Money[p_m] = shop_num;
				p_m = p_m + 1;
				break;
			case 2:
				Price_Life[p_l] = shop_cost_gold;
				Num_Life[p_l] = shop_num;
				p_l = p_l + 1;
				break;
			case 3:
				Price_Corn[p_c] = shop_cost_gold;
				Num_Corn[p_c] = shop_num;
				p_c = p_c + 1;
				break;
			case 4:
				Price_Item[p_i] = shop_cost_money;
				Num_Item[p_i] = shop_num;
				p_i = p_i + 1;
				break;
			}
			
		}
	}
	
	
	
	
	/// <summary>
/// 时间转化
/// </summary>
/// <returns>The data time.</returns>
/// <param name="time">Time.</param>
		public DateTime LongToDataTime(long time)
		{
		   long t = time; 
		   // The argument is milliseconds since the Unix epoch, one millisecond is 10,000 ticks,
		   // and 8 hours are added; 0 gives 1970-01-01 08:00:00 and 3600000 gives 09:00:00.
		   DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
		   long lTime = dt.Ticks + t * 10000;
		   DateTime dtResult = new DateTime(lTime).AddHours(8);
		
		   return dtResult;
		}
	
/// <summary>
/// 是否签到
/// </summary>
	public void Send_CanSign(){
		DateTime dt = LongToDataTime(net_User.user_net_time);
		// Seeds the clock fields that Update advances once per second.
		Net_Time_Hour = dt.Hour;
		Net_Time_Min = dt.Minute;
		Net_Time_Second = dt.Second;
		Debug.Log("服务器时间：" + dt);
	
		DateTime dt1 = LongToDataTime(net_User.Sign_Day);
		Debug.Log("记录时间：" + dt1);
		
		// Compares only the calendar date: when the last sign date differs from the server's date,
		// the sign panel opens with Sign_Num.
		if(dt.Year == dt1.Year &&
			dt.Month == dt1.Month &&
			dt.Day == dt1.Day)
		{
			
		}
		else
		{
			NewPanel.Instance.newui_sign.Sign_Start(net_User.Sign_Num);
			NewPanel.Instance.newui_sign.transform.gameObject.SetActive(true);
			NewPanel.Instance.newui_sign.transform.localScale = new Vector3(1f,1f,1f);
		}
	}
	
/// <summary>
/// 我要签到
/// </summary>
	public void Send_Sign(){
    	Net_wait.Instance.Wait_Start();
	    // Command pair 13/0; the reply calls NewUI_Sign.Sign_Result whatever result it carries.
	    NetProtocol np = new NetProtocol(13,0,net_User.user_id);
		np.content.writeByte(0);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
	
	
	
	
	
	
/// <summary>
/// 用户装配信息上报
/// </summary>
	public void UserTank_AddProp(int tank_id, int box1, int box2, int box3, int box4){
		
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(20,2,net_User.user_id);
		
		// Command pair 20/2. The first int is the server id of the tank found for choose_tank_id,
		// which Send_FightBegin0 sets before calling this.
		np.content.writeInt(Get_user_tank_there(choose_tank_id).id);
		// A nonzero box value is a 1-based key into net_UserItem and is replaced by that item's
		// server id, while 0 stays 0; box2 = 3 sends net_UserItem[2].id.
		if (box1 != 0)
		{
			box1 = net_UserItem[box1 - 1].id;
		}
		if (box2 != 0)
		{
			box2 = net_UserItem[box2 - 1].id;
		}
		if (box3 != 0)
		{
			box3 = net_UserItem[box3 - 1].id;
		}
		if (box4 != 0)
		{
			box4 = net_UserItem[box4 - 1].id;
		}
		np.content.writeInt(box1);
		np.content.writeInt(box2);
		np.content.writeInt(box3);
		np.content.writeInt(box4);
		
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
	
	
/// <summary>
/// 关卡战斗开始
/// </summary>
/// <param name="m">M.</param>
/// <param name="t">T.</param>
	public void Send_FightBegin0(string pvp_kind, int m, int t, int box1, int box2, int box3, int box4){
		// Stores the battle kind, mission and tank, then sends the equip request. The actual start
		// request is sent from the 20/2 reply, which reads these fields, so they must be set
		// first.
		PVP_kind = pvp_kind;
		int mission_no = m;
		choose_tank_id = t;
		choose_mission = m;
		int tank_id = Get_user_tank_there(t).id;
		
		UserTank_AddProp(tank_id, box1, box2, box3, box4);
	}
	/// <summary>
	/// Command pair 12/1 with the mission number and the tank's server id; reply 12/1 either opens
	/// the buy page or switches scene.
	/// </summary>
	public void Send_FightBegin(int m, int t){
		
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(12,1,net_User.user_id);
		
		int mission_no = m;
		choose_tank_id = t;
		choose_mission = m;
		int tank_id = Get_user_tank_there(t).id;
		Debug.Log("发送关卡:" + mission_no);
		Debug.Log("发送坦克:" + tank_id);
		np.content.writeInt(mission_no);
		np.content.writeInt(tank_id);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
	
	
/// <summary>
/// 关卡战斗结束
/// </summary>
/// <param name="result">Result.</param>
/// <param name="life">Life.</param>
/// <param name="corn">Corn.</param>
/// <param name="medal">Medal.</param>
/// <param name="money">Money.</param>
/// <param name="gold">Gold.</param>
	public void Send_FightEnd(byte result, int life, int corn, int medal, int money, int gold){
		
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(12,2,net_User.user_id);
		// mission_result is kept for SetTankExp, which runs when the 12/2 reply arrives.
		mission_result = result;
		// Wire order is result, life, corn, gold, money, medal, then a 0, which differs from the
		// parameter order.
		np.content.writeByte(result);
		np.content.writeInt(life);
		np.content.writeInt(corn);
		np.content.writeInt(gold);
		np.content.writeInt(money);
		np.content.writeInt(medal);
		np.content.writeInt(0);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
		
/// <summary>
/// 坦克装配操作
/// </summary>
	public void Send_LockGetAll(){
    	Net_wait.Instance.Wait_Start();
	    // Command pair 3/0; the reply branch only logs its result and length.
	    NetProtocol np = new NetProtocol(3,0,net_User.user_id);
		np.content.writeByte(0);
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
	public void Send_LockUnlock(byte type, int user_tank_id, byte bar_index){
		Debug.Log("解锁发送！" + user_tank_id);
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(3,1,net_User.user_id);
		
		np.content.writeByte(type);
		// user_tank_id is used directly as a net_UserTank key here, whereas Send_LockUnlock_Buy
		// treats it as a panel index through Get_user_tank_there.
		np.content.writeInt(net_UserTank[user_tank_id].id);
		np.content.writeByte(bar_index);
		Debug.Log("解锁类型：" + type);
		Debug.Log("解锁ID：" + net_UserTank[user_tank_id].id);
		Debug.Log("解锁位置：" + bar_index);
		
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
	public void Send_LockUnlock_Buy(byte type, int user_tank_id, byte bar_index){
    	Net_wait.Instance.Wait_Start();
		
		// Read back by reply 3/2 to pick which unlock to open.
		lockUnlick_type = type;
		
	    NetProtocol np = new NetProtocol(3,2,net_User.user_id);
		
		np.content.writeByte(type);
		np.content.writeInt(Get_user_tank_there(user_tank_id).id);
		np.content.writeByte(bar_index);
		Debug.Log("解锁类型：" + type);
		Debug.Log("解锁ID：" + Get_user_tank_there(user_tank_id).id);
		Debug.Log("解锁位置：" + bar_index);
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
	
/// <summary>
/// 用户关卡宝箱获取
/// </summary>
	public void User_ColTrs_GetAll(){
    	Net_wait.Instance.Wait_Start();
	    // Command pair 29/0; the reply fills net_UserColTreasure only when its result is 0.
	    NetProtocol np = new NetProtocol(29,0,net_User.user_id);
		np.content.writeByte(0);
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
	
/// <summary>
/// 关卡宝箱
/// </summary>
	public void ColTrs_GetAll(){
    	Net_wait.Instance.Wait_Start();
	    // Command pair 14/0; the reply builds MissionBox_Parent_s with its nested boxes and
	    // rewards.
	    NetProtocol np = new NetProtocol(14,0,net_User.user_id);
		np.content.writeByte(0);
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
	public void ColTrs_Open(int coltrs_id, int colbox_id){
    	Net_wait.Instance.Wait_Start();
	    // Command pair 14/1. On success the reply increments getnum of the net_UserColTreasure
	    // entry at max_mission-1.
	    NetProtocol np = new NetProtocol(14,1,net_User.user_id);
		Debug.Log("领取关卡宝箱关卡ID" + coltrs_id);
		Debug.Log("领取关卡宝箱宝箱ID" + colbox_id);
		np.content.writeInt(coltrs_id);
		np.content.writeInt(colbox_id);
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
/// <summary>
/// 用户生存关卡获取
/// </summary>
	public void Colive_GetAll(){
    	Net_wait.Instance.Wait_Start();
	    // Command pair 11/0; the reply branch only logs its result.
	    NetProtocol np = new NetProtocol(11,0,net_User.user_id);
		np.content.writeInt(0);
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
	
/// <summary>
/// 生存关卡战斗开始
/// </summary>
/// <param name="m">M.</param>
/// <param name="t">T.</param>
	public void Colive_WarStart(int m, int t){
    	Net_wait.Instance.Wait_Start();
	    // Command pair 11/1. A 0 reply clears UI_0 and opens the survive battle, and any other
	    // reply shows the low-energy message.
	    NetProtocol np = new NetProtocol(11,1,net_User.user_id);
		
		int mission_no = m;
		choose_tank_id = t;
		choose_mission = m;
		int tank_id = Get_user_tank_there(t).id;
		Debug.Log("发送关卡:" + mission_no);
		Debug.Log("发送坦克:" + tank_id);
		np.content.writeInt(mission_no);
		np.content.writeInt(tank_id);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}

	
	/// <summary>
	/// Runs only after an activity list has arrived (time_0). About once per second of frame time
	/// it advances the clock one second, re-selects the activity, and shows a countdown: the time
	/// to the end while inside the window, otherwise the time to the start.
	/// </summary>
	void Update() {
		if(time_0)
		{
			time0 = time0 + Time.deltaTime;
			if(time0 >= 1){
				// Resetting to 0 discards any accumulated time above one second.
				time0 = 0;
				Net_Time_Second = Net_Time_Second + 1;
				// Net_Time is computed before the carry, but a second of 60 still equals the next
				// minute: 10:59:60 gives 39600, the same as 11:00:00.
				Net_Time = Net_Time_Hour * 3600 + Net_Time_Min * 60 + Net_Time_Second;
				
				Find_ColTime();
				
					if (Net_Time_Second >= 60)
					{
						Net_Time_Second = 0;
						Net_Time_Min = Net_Time_Min + 1;
						if (Net_Time_Min >= 60)
						{
							Net_Time_Min = 0;
							Net_Time_Hour = Net_Time_Hour + 1;
							// Hours wrap at 24 while Net_Time stays a same-day value; Find_ColTime
							// handles a day's end by shifting activity times by 86400.
							if (Net_Time_Hour >= 24)
							{
								Net_Time_Hour = 0;
							}
						}
					}
					s1 = false;
					if (ColTime_s[find_coltime_choose].real_time_start <= Net_Time &&
						ColTime_s[find_coltime_choose].real_time_end >= Net_Time)
					{
						
						// Splits the remaining seconds into hours, minutes and seconds; 3725 gives
						// 1, 2 and 5, shown as 01:02:05.
						coltime_time = ColTime_s[find_coltime_choose].real_time_end - Net_Time;
						coltime_time_hour = (int)(coltime_time / 3600);
						coltime_time_min = (int)((coltime_time - 3600 * coltime_time_hour) / 60);
						coltime_time_second = (int)(coltime_time - 3600 * coltime_time_hour - 60 * coltime_time_min);
						if (coltime_time_hour < 10)
						{
							str_coltime_time_hour = "0" + coltime_time_hour;	
						}
						else{
							str_coltime_time_hour = "" + coltime_time_hour;	
						}
						
						if (coltime_time_min < 10)
						{
							str_coltime_time_min = "0" + coltime_time_min;	
						}
						else{
							str_coltime_time_min = "" + coltime_time_min;	
						}
						
						if (coltime_time_second < 10)
						{
							str_coltime_time_second = "0" + coltime_time_second;	
						}
						else{
							str_coltime_time_second = "" + coltime_time_second;	
						}
						
						// UI_0 gates every main-menu update; battle-entry replies clear it.
						if (UI_0)
						{
							NewUI_MainMenu.Instance.ColTime_Time_Name.text = "开放中";
							NewUI_MainMenu.Instance.ColTime_Time_Label.text = "" + str_coltime_time_hour + ":" + str_coltime_time_min + ":" + str_coltime_time_second;
							
							if (NewUI_MainMenu.Instance.MainMenu_Acticity.alpha <= 0)
							{
								NewUI_MainMenu.Instance.MainMenu_Acticity_Light.gameObject.SetActive(true);
							}
							NewUI_MainMenu.Instance.ColTime_PVP_Button.gameObject.SetActive(true);
						}
					}
					else
					{
						// Outside the window the countdown runs to the activity's start instead.
						coltime_time = ColTime_s[find_coltime_choose].real_time_start - Net_Time;
						coltime_time_hour = (int)(coltime_time / 3600);
						coltime_time_min = (int)((coltime_time - 3600 * coltime_time_hour) / 60);
						coltime_time_second = (int)(coltime_time - 3600 * coltime_time_hour - 60 * coltime_time_min);
						if (coltime_time_hour < 10)
						{
							str_coltime_time_hour = "0" + coltime_time_hour;	
						}
						else{
							str_coltime_time_hour = "" + coltime_time_hour;	
						}
						
						if (coltime_time_min < 10)
						{
							str_coltime_time_min = "0" + coltime_time_min;	
						}
						else{
							str_coltime_time_min = "" + coltime_time_min;	
						}
						
						if (coltime_time_second < 10)
						{
							str_coltime_time_second = "0" + coltime_time_second;	
						}
						else{
							str_coltime_time_second = "" + coltime_time_second;	
						}
						
						if (UI_0)
						{
							NewUI_MainMenu.Instance.ColTime_Time_Name.text = "即将开放";
							NewUI_MainMenu.Instance.ColTime_Time_Label.text = "" + str_coltime_time_hour + ":" + str_coltime_time_min + ":" + str_coltime_time_second;
							NewUI_MainMenu.Instance.MainMenu_Acticity_Light.gameObject.SetActive(false);
							NewUI_MainMenu.Instance.ColTime_PVP_Button.gameObject.SetActive(false);
						}
					}
				
			}
		}

	}
	
	
	/// <summary>
	/// Frame time accumulated toward the next one-second tick in Update.
	/// </summary>
	float time0;

	
/// <summary>
/// While true, Update writes to the main menu, and a 12/1 success takes the path that deducts one
/// life instead of the first-mission setup path.
/// </summary>
public bool UI_0 = false;


float coltime_time;
string str_coltime_time;
int coltime_time_hour;
int coltime_time_min;
int coltime_time_second;
string str_coltime_time_hour;
string str_coltime_time_min;
string str_coltime_time_second;

	/// <summary>
	/// Number of activities read by reply 15/0, and the bound of the scan in Find_ColTime.
	/// </summary>
	int find_coltime_l = 0;
	
	public int find_coltime_choose = 0;
	
	/// <summary>
	/// Enables the clock in Update; set by reply 15/0 and cleared by GetUser.
	/// </summary>
	bool time_0 = false;
	
	/// <summary>
	/// Set when Find_ColTime finds no activity whose end has not yet passed.
	/// </summary>
	bool newday = false;
	
		public string Acticity_Kind;
	
/// <summary>
/// Chooses, among activities whose end has not passed, the one with the smallest start, with ties
/// going to the later index because the test is &lt;=. At 13:00, with A at 12:00–14:00 and B at
/// 20:00–21:00, A is chosen; from 14:00:01, B is.
/// </summary>
void Find_ColTime(){
		find_coltime_choose = 0;
		float real_time_start = 3600 * 24;
		for (int i = 0; i < find_coltime_l; i++)
		{
			if (Net_Time > ColTime_s[i].real_time_end)
			{
			}
			else
			{
				if (ColTime_s[i].real_time_start <= real_time_start)
				{
					find_coltime_choose = i;
					real_time_start = ColTime_s[find_coltime_choose].real_time_start;
				}
			}
			newday = false;
		}
		
		// If nothing qualified, activity 0 is taken, and its start and end are moved to tomorrow
		// by adding 86400 when below it, so they compare as future times.
		if (real_time_start == 3600 * 24)
		{
			find_coltime_choose = 0;
			newday = true;
			if (ColTime_s[find_coltime_choose].real_time_start < real_time_start)
			{
				ColTime_s[find_coltime_choose].real_time_start = ColTime_s[find_coltime_choose].real_time_start + real_time_start;
			}
			if (ColTime_s[find_coltime_choose].real_time_end < real_time_start)
			{
				ColTime_s[find_coltime_choose].real_time_end = ColTime_s[find_coltime_choose].real_time_end + real_time_start;
			}
		}
		int Get_Kind = 0;
		Acticity_Kind = string.Empty;
		// Activity id 1 shows one sprite and reward type 1, and id 2 shows another and type 0;
		// other ids leave Get_Kind at 0 and the sprite unchanged.
		if  (ColTime_s[find_coltime_choose].id == 1)
		{
			NewUI_MainMenu.Instance.MainMenu_Acticity.spriteName = "资源战_石油";
			Acticity_Kind = "石油";
			Get_Kind = 1;
		}
		else if (ColTime_s[find_coltime_choose].id == 2)
		{
			NewUI_MainMenu.Instance.MainMenu_Acticity.spriteName = "资源战_黄金";
			Acticity_Kind = "黄金";
			Get_Kind = 0;
		}
		
		NewUI_MainMenu.Instance.ColTime_Time_Start.text = "开始时间 " + ColTime_s[find_coltime_choose].time_start;
		NewUI_MainMenu.Instance.ColTime_Time_End.text = "结束时间 " + ColTime_s[find_coltime_choose].time_end;
		
		// Shows maxnum of the reward entries of that type; when there are several, the last one
		// wins.
		for(int i = 0; i < ColTime_s[find_coltime_choose].length; i ++)
		{
			if (ColTime_s[find_coltime_choose].ColTime_Get_s[i].type == Get_Kind)
			{
				NewUI_MainMenu.Instance.ColTime_Gold_MaxNum_Label.text = "" + ColTime_s[find_coltime_choose].ColTime_Get_s[i].maxnum;
			}
		}
		
	}


/// <summary>
/// 生存关卡战斗结束
/// </summary>
/// <param name="survive_max_mission">Survive max mission.</param>
/// <param name="survive_min_mission">Survive min mission.</param>
	public void Colive_WarEnd(int survive_max_mission, int survive_min_mission){
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(11,2,net_User.user_id);
		
		Debug.Log("生存关卡战斗结束");
		
		Debug.Log("生存关卡大" + survive_max_mission);
		Debug.Log("生存关卡小" + survive_min_mission);
		
	    // The local best survive record is updated before sending whenever the new value is at
	    // least the stored one.
	    if ( survive_max_mission >= Main.Instance.Main_Gamedata.gameData.Survive_MaxMission)
	    {
			Main.Instance.Main_Gamedata.gameData.Survive_MaxMission = survive_max_mission;
			Main.Instance.Main_Gamedata.Save();
	    }
		
		np.content.writeInt(survive_max_mission);
		np.content.writeInt(survive_min_mission);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
	
	/// <summary>
	/// Steps through ws. The first call sends five end reports (1 to 5 with 3, 3, 3, 3, 2) and sets
	/// ws to 1. Each later call sends one report for 2, 3, 4 and then 5, advancing ws, and from ws
	/// 5 it does nothing.
	/// </summary>
	public void Colive_WarEndS(){
		if (ws == 0)
		{
			ws = 1;
			Instance.Colive_WarEnd(1, 3);
			Instance.Colive_WarEnd(2, 3);
			Instance.Colive_WarEnd(3, 3);
			Instance.Colive_WarEnd(4, 3);
			Instance.Colive_WarEnd(5, 2);
		}
		else if (ws == 1)
		{
			ws = 2;
			Colive_WarEnd(2, 3);
		}
		else if (ws == 2)
		{
			ws = 3;
			Colive_WarEnd(3, 3);
		}
		else if (ws == 3)
		{
			ws = 4;
			Colive_WarEnd(4, 3);
		}
		else if (ws == 4)
		{
			ws = 5;
			Colive_WarEnd(5, 2);
		}
		
	}
	
/// <summary>
/// 获取用户生存关卡
/// </summary>
	public void User_Colive_GetAll(){
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(22,0,net_User.user_id);
		np.content.writeInt(0);
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
	
	
	/// <summary>
/// 活动关卡获取
/// </summary>
	public void CloTime_GetAll(){
	    // Command pair 15/0 with no wait indicator; the reply fills ColTime_s and starts the
	    // clock.
	    NetProtocol np = new NetProtocol(15,0,net_User.user_id);
		np.content.writeByte(0);
	    np.setNetListener(this); //把自己（MsgManager）传进去
	    NetManager.sendProtocol(np);
	}
	
/// <summary>
/// 活动关卡开始
/// </summary>
/// <param name="m">M.</param>
/// <param name="t">T.</param>
	public void ColTime_WarStart(int m, int t){
		// m is overwritten, so the activity sent is always the one Find_ColTime chose, and its id
		// rather than its key goes on the wire.
		m = find_coltime_choose;
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(15,1,net_User.user_id);
		
		int mission_no = m;
		choose_tank_id = t;
		
		// Starts a fresh reward collection for this battle, remembering the activity id for
		// ColTime_WarEnd.
		ColTime_WarEnd_coltime = new ColTime();
		ColTime_WarEnd_coltime.id = ColTime_s[mission_no].id;
		
		mission_no = ColTime_s[mission_no].id;
		
		int tank_id = Get_user_tank_there(t).id;
		Debug.Log("发送活动关卡:" + mission_no);
		Debug.Log("发送活动坦克:" + tank_id);
		np.content.writeInt(mission_no);
		np.content.writeInt(tank_id);
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
	}
		
/// <summary>
/// 活动关卡结束
/// </summary>
	public void ColTime_WarEnd(){
    	Net_wait.Instance.Wait_Start();
	    NetProtocol np = new NetProtocol(15,2,net_User.user_id);
		
		// Sends the id and entry count, then for each entry a byte type and ints for item id and
		// amount.
		np.content.writeInt(ColTime_WarEnd_coltime.id);
		np.content.writeInt(ColTime_WarEnd_coltime.end_length);
		for (int i = 0; i < ColTime_WarEnd_coltime.end_length ; i++)
		{
			np.content.writeByte((byte)ColTime_WarEnd_coltime.End_ColTime_Get_s[i].type);
			np.content.writeInt(ColTime_WarEnd_coltime.End_ColTime_Get_s[i].it_id);
			np.content.writeInt(ColTime_WarEnd_coltime.End_ColTime_Get_s[i].maxnum);
		}
		np.setNetListener(this); //把自己（MsgManager）传进去
		NetManager.sendProtocol(np);
		
		
		// Resets the collection and key counter so the next battle starts with no rewards.
		ColTime_WarEnd_coltime = new ColTime();
		
		no = 0;
	}
	
	
	/// <summary>
	/// For each configured reward of the same type, caps num at its maxnum and adds it to the local
	/// saved value for that type: 0 gold, 1 life, 2 ReBorn_Coin, 3 money, 4 medals. Passing 800
	/// with a maxnum of 500 adds 500.
	/// </summary>
	public void ADD_ColTime_Gold(int type, int it_id, int num)
	{
		for (int i = 0; i < ColTime_s[find_coltime_choose].length; i ++)
		{
			if (ColTime_s[find_coltime_choose].ColTime_Get_s[i].type == type)
			{
				num = Mathf.Min(num, ColTime_s[find_coltime_choose].ColTime_Get_s[i].maxnum);
				
				
				switch(type)
				{
				case 0:
					Main.Instance.Main_Gamedata.gameData.User_Gold = Main.Instance.Main_Gamedata.gameData.User_Gold + num;
					Main.Instance.Main_Gamedata.Save();
					break;
				case 1:
					Main.Instance.Main_Gamedata.gameData.Mission_Life = Main.Instance.Main_Gamedata.gameData.Mission_Life + num;
					Main.Instance.Main_Gamedata.Save();
					break;
				case 2:
					Main.Instance.Main_Gamedata.gameData.ReBorn_Coin = Main.Instance.Main_Gamedata.gameData.ReBorn_Coin + num;
					Main.Instance.Main_Gamedata.Save();
					break;
				case 3:
					Main.Instance.Main_Gamedata.gameData.User_Money = Main.Instance.Main_Gamedata.gameData.User_Money + num;
					Main.Instance.Main_Gamedata.Save();
					break;
				case 4:
					Main.Instance.Main_Gamedata.gameData.User_Medal = Main.Instance.Main_Gamedata.gameData.User_Medal + num;
					Main.Instance.Main_Gamedata.Save();
					break;
				}
			}
		}
		// The amount is recorded under key no for ColTime_WarEnd even when no configured type
		// matched, in which case num stays uncapped and nothing is added locally.
		ColTime_Get cg = new ColTime_Get ();
		
		cg.type = type;
		cg.it_id = it_id;
		cg.maxnum = num;
		
		ColTime_WarEnd_coltime.End_ColTime_Get_s.Add(no, cg);
		no ++;
		ColTime_WarEnd_coltime.end_length = no;
	}
	
	
/// <summary>
/// 反馈结果处理
/// </summary>
/// <param name="np">Np.</param>
	public void netResult(NetProtocol np){
		int result;

		// Each branch must read the reply fields in the server's order; most branches call
		// Wait_End to close the indicator the request started.
		switch(np.cmdMain){

		case 2:
		
			switch(np.cmdSub){
				case 0:

					result = np.content.readInt();
					// On result 0, a normal login removes the login object, while a ZD login
					// switches to the logon panel and shows the id and password. Both then load
					// the account through GetUser from the same packet.
					if(result == 0)
					{
						Net_wait.Instance.Wait_End();
						Net_Login.Instance.login_Error.text = "登录成功！";
						Net_Login.Instance.login_Error.color = new Color(1, 0, 0, 1);
						if (ZD_Login == false)
						{
							Destroy(Net_Login.Instance.gameObject);
						}
						else
						{
							Net_Login.Instance.login_transform.gameObject.SetActive(false);
							Net_Login.Instance.logon_transform.gameObject.SetActive(true);
							ZD_Login_suc = true;
							
							Net_Login.Instance.logon_input1.value = "" + ZD_id + "(游客账号)";
							Net_Login.Instance.Password.text = "" + ZD_password + "(游客密码，仅显示一次)";
						}
						GetUser(np);
					}
					else
					{
						Net_wait.Instance.Wait_End();
						Net_Login.Instance.login_Error.text = "注册失败！该用户名已存在！";
						Net_Login.Instance.login_Error.color = new Color(1, 0, 0, 1);
					}
				break;
				
				case 1:
					result = np.content.readInt();
					
					// Result 0 removes the login object and loads the account; results 2 and 3
					// show their error text.
					if(result == 0){
						Net_wait.Instance.Wait_End();
						Net_Login.Instance.logon_Error.text = "登录成功！";
						Net_Login.Instance.logon_Error.color = new Color(1, 0, 0, 1);
						Destroy(Net_Login.Instance.gameObject);
						GetUser(np);
					}else if (result == 2){
						Net_wait.Instance.Wait_End();
						Net_Login.Instance.logon_Error.text = "登录失败！该用户不存在！";
						Net_Login.Instance.logon_Error.color = new Color(1, 0, 0, 1);
					}else if (result == 3){
						Net_wait.Instance.Wait_End();
						Net_Login.Instance.logon_Error.text = "登录失败！用户密码错误！";
						Net_Login.Instance.logon_Error.color = new Color(1, 0, 0, 1);
					}
					
				break;
				
				case 3:
					result = np.content.readInt();
					// Result 0 hides the name panel by moving it off screen, saves the label's
					// name and continues to the sign-in check.
					if (result == 0)
					{
						Net_wait.Instance.Wait_End();
						NewPanel.Instance.SetPlayerName_Transform.transform.localPosition = new Vector3(10000, 0, 0);
						NewPanel.Instance.NewPlayer_Present_Open = false;
						NewPanel.Instance.NewPanel_GameData.gameData.PlayerName = NewPanel.Instance.SetPlayerName_Label.text;
						NewPanel.Instance.NewPanel_GameData.Save();
						NewPanel.Instance.Player_Name_Label.text = "" + NewPanel.Instance.NewPanel_GameData.gameData.PlayerName;
						Instance.Send_CanSign();
					}
					else
					{
						Net_wait.Instance.Wait_End();
						NewPanel.Instance.SetPlayerName_Error_Label.text = "该昵称已存在！";
						NewPanel.Instance.SetPlayerName_Error_Label.color = new Color(1, 0, 0, 1);
					}
				
				break;
				
				// Sub 6 with result 0 loads the account through GetUser, the same way a login
				// does.
				case 6:
					result = np.content.readInt();

					if(result == 0){
						Net_wait.Instance.Wait_End();
						GetUser(np);
						
					}
					else
					{
						Net_wait.Instance.Wait_End();
					}
					
				break;
				
			}
			
		break;
		
		case 17:
			
			switch(np.cmdSub){
				case 0:
					// GetShopAll starts no wait indicator, so this branch ends none.
					GetShopAllSuc(np);
				break;
				
				case 1:
					
					result = np.content.readInt();
					if(result == 0){
						Net_wait.Instance.Wait_End();
						Shop_Suc();
					}else{
						Net_wait.Instance.Wait_End();
					}
					break;
				
			}
			
		break;
		
		
		case 20:
		
    		switch(np.cmdSub){
				case 2:
					
					result = np.content.readInt();
					Debug.Log("装填道具结果" + result);
					if(result == 0){
						// Sends the start request for the stored PVP_kind while leaving the wait
						// indicator on for it. An unknown kind sends nothing but still records the
						// mission begin.
						if (PVP_kind == "Normal")
						{
							Send_FightBegin(choose_mission,choose_tank_id);
						}
						else if (PVP_kind == "Survive")
						{
							Colive_WarStart(choose_mission,choose_tank_id);
						}
						else if (PVP_kind == "ColTime")
						{
							ColTime_WarStart(choose_mission,choose_tank_id);
						}
					 // The analytics mission name joins the kind and mission, for example
					 // "Normal_4".
					 TDGAMission.OnBegin(PVP_kind + "_" + choose_mission);
					}
					else
					{
						Net_wait.Instance.Wait_End();
						NewPanel.Instance.SetMessage("装填道具失败！");
					}
				break;
			}
		
		break;
		
		case 12:
    		switch(np.cmdSub){
				case 1:
					result = np.content.readInt();
	
					Debug.Log("进入战斗结果" + result);
					// A nonzero result means the fight was refused; the buy page opens with
					// argument 1.
					if(result != 0){
						Net_wait.Instance.Wait_End();
						NewPanel.Instance.SetMessage("行动力不足5点！无法进入战斗！");
						NewPanel.Instance.GotoBuyBuyBuy(1);
					}else{
						Net_wait.Instance.Wait_End();
						// With UI_0 false, the saved data is set to chapter 1, stage 1 with the
						// lesson flag before the scene switch; otherwise one life is deducted
						// locally.
						if (UI_0 == false)
						{
							Main.Instance.Main_Gamedata.Load();
							Main.Instance.Main_Gamedata.gameData.Data_Challenge_Mission = 1;
							Main.Instance.Main_Gamedata.gameData.Data_Challenge_MinMission = 1;
							Main.Instance.Main_Gamedata.gameData.Player_Learn_Pass = true;
							Debug.Log("以教程形式进入第一关");
							Main.Instance.Main_Gamedata.Save();
							Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
						}
						else
						{
							UI_0 = false;
							NewPanel.Instance.NewPanel_GameData.gameData.Mission_Life = NewPanel.Instance.NewPanel_GameData.gameData.Mission_Life - 1;
							NewPanel.Instance.NewPanel_GameData.Save();
							Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
						}
					}
					
					break;
					
				case 2:
					result = np.content.readInt();
					Debug.Log("战斗结束结果" + result);
					// Any non-negative result applies tank experience. A positive result is the
					// server id of a new mission record, appended at key mission_l with zero
					// stars.
					if(result >= 0){
						Net_wait.Instance.Wait_End();
						SetTankExp(choose_tank_id,choose_mission);
						if(result == 0){
							
						}else{
							int now_id = result;
							int now_mission = mission_l;
							byte now_star = 0;
							
							User_Mission um = new User_Mission();
							um.id = now_id;
							um.mission_id = now_mission;
							um.mission_star = now_star;
							
							net_UserMission.Add(mission_l, um);
							mission_l++;
						}
					}else{
						Net_wait.Instance.Wait_End();
					}
				break;
			}
		break;
		
		
		case 3:
			
			switch(np.cmdSub){
				case 0:
				
					Net_wait.Instance.Wait_End();
				
					int result0 = np.content.readInt();
				
					Debug.Log("获取全部解锁结果：" + result0);

					// This local shadows the mission_l field, so the field is unchanged.
					int mission_l = np.content.readInt();

					Debug.Log("全部解锁长度：" + mission_l);

					break;
					
				case 1:
	
					Net_wait.Instance.Wait_End();
					result = np.content.readInt();
					Debug.Log("解锁结果：" + result);
				break;
				
				case 2:
					Net_wait.Instance.Wait_End();
					
					int result1 = np.content.readInt();
					
					Debug.Log("解锁购买结果：" + result1);
					if (result1 == 0)
					{
						if (lockUnlick_type == 0)
						{
							NewPanel.Instance.Tank_UnLock_Buy();
						}
						else
						{
							NewPanel.Instance.TankBar_UnLock_Buy();
						}
					}
				break;
			}
			
		break;
		
		
		
		case 13:
			
			switch(np.cmdSub){
				case 0:
					result = np.content.readInt();
					
					Net_wait.Instance.Wait_End();
					NewUI_Sign.Instance.Sign_Result();
					break;
				
			}
			
		break;
		
		
		case 29:
			switch(np.cmdSub){
				case 0:
					Net_wait.Instance.Wait_End();
					int resultsl = np.content.readInt();
					Debug.Log("获取用户宝箱结果：" + resultsl);
					
					if(resultsl == 0){
						int length = np.content.readInt();
						Debug.Log("获取用户宝箱长度：" + length);
						for (int i = 0; i < length; i++){
							UserColTreasure uct = new UserColTreasure();
							uct.id = np.content.readInt();
							uct.treasure_id = np.content.readInt();
							uct.getnum = np.content.readByte();
							net_UserColTreasure.Add(i, uct);
						}
					}
					break;
				
			}
		break;
		
		
		case 14:
			
			switch(np.cmdSub){
				case 0:
					Net_wait.Instance.Wait_End();
					int length1 = np.content.readInt();
					Debug.Log("======================================================================================================================");
					Debug.Log("获取宝箱长度：" + length1);
					for (int i = 0; i < length1; i ++)
					{
						
						MissionBox_Parent mbp = new MissionBox_Parent();
						mbp.id = np.content.readInt();
						mbp.Name = np.content.readUTF();
						mbp.Des = np.content.readUTF();
						mbp.first_id = np.content.readInt();
						mbp.last_id = np.content.readInt();
						mbp.length = np.content.readInt();
						
						for (int j = 0; j < mbp.length; j ++)
						{
							MissionBox mb = new MissionBox();
						    mb.id = np.content.readInt();
						    mb.F_id = np.content.readInt();
						    mb.Star = np.content.readInt();
						    mb.length = np.content.readInt();
							
							for (int k = 0; k < mb.length; k ++)
							{
								
								MissionBox_Gold mg = new MissionBox_Gold();
								
							    mg.id = np.content.readInt();
							    mg.box_id = np.content.readInt();
							    mg.type = np.content.readInt();
							    mg.It_id = np.content.readInt();
							    mg.num = np.content.readInt();
								
								mb.MissionBox_Gold_s.Add(k, mg);
							}
							
							mbp.MissionBox_s.Add(j, mb);
						}
						
						MissionBox_Parent_s.Add(i, mbp);
					}
					
					break;
				
				case 1:
					Net_wait.Instance.Wait_End();
					int result1 = np.content.readInt();
					Debug.Log("获取用户宝箱结果：" + result1);
					if(result1 == 0){
						
						MissionBoxManager.Instance.boxopen0 = false;
						// Counts one more claim on the treasure entry of the current mission page
						// before the reward is shown.
						Instance.net_UserColTreasure[MissionBoxManager.Instance.mmc.max_mission - 1].getnum++;
						
						MissionBoxManager.Instance.GetBox_Gold(0,0);
						NewPanel.Instance.SetMessage("已领取该关卡宝箱奖励");
					}
					break;
				
			}
			
		break;
		
		
		
		
		case 22:
			switch(np.cmdSub){
				case 0:
					result = np.content.readInt();
					Debug.Log("获取全部用户生存关卡结果：" + result);
					Net_wait.Instance.Wait_End();
					break;
				
			}
			
		break;
		
		case 11:
			switch(np.cmdSub){
				case 0:
						result = np.content.readInt();
						Debug.Log("获取全部生存关卡结果：" + result);
						Net_wait.Instance.Wait_End();
						
					break;
				
				case 1:
					result = np.content.readInt();
					Debug.Log("进入生存关卡：" + result);
					if (result == 0)
					{
						UI_0 = false;
						NewUI_Survive.Instance.GoTo_PVP_Survive();
					}
					else
					{
						Net_wait.Instance.Wait_End();
						NewPanel.Instance.SetMessage("行动力不足！无法进入战斗！");
						NewPanel.Instance.GotoBuyBuyBuy(1);
					}
					break;
				
				
				case 2:
					Net_wait.Instance.Wait_End();
					int result1 = np.content.readInt();
					Debug.Log("结束生存关卡：" + result1);
					int money = np.content.readInt();
					int exp = np.content.readInt();
					int level = np.content.readInt();
					int length1 = np.content.readInt();
					
					Debug.Log("生存关卡结束：金钱" + money);
					Debug.Log("生存关卡结束：经验" + exp);
					Debug.Log("生存关卡结束：等级" + level);
					Debug.Log("生存关卡结束：长度" + length1);
					
					// Only the money from the survive-end reply is applied locally; experience,
					// level and length are just logged.
					Main.Instance.Main_Gamedata.gameData.User_Money = Main.Instance.Main_Gamedata.gameData.User_Money + money;
					Main.Instance.Main_Gamedata.Save();
					
					Debug.Log("用户当前金钱：" + Main.Instance.Main_Gamedata.gameData.User_Money);
					
					break;
				
			}
			
		break;
		
		
		case 15:
			switch(np.cmdSub){
				case 0:
						int result0 = np.content.readInt();
						// find_coltime_l bounds the Find_ColTime scan, so it must match the number
						// of entries added below.
						find_coltime_l = result0;

					Debug.Log("============================================活动关卡长度：" + result0);
					
					for (int i = 0; i < result0; i++)
					{
						ColTime ct = new ColTime();
						ct.id = np.content.readInt();
						ct.name = np.content.readUTF();
						ct.des = np.content.readUTF();
						ct.type = np.content.readInt();
						ct.num = np.content.readInt();
						ct.time_start = np.content.readUTF();
						// Times arrive as "HH:MM" text, or "0" to leave the default; "09:30" gives
						// 3600*9 + 60*30 = 34200.
						if (ct.time_start != "0")
						{
							ct.real_time_start = 3600 * int.Parse(ct.time_start.Substring(0, 2)) + 60 * int.Parse(ct.time_start.Substring(3, 2));
						}
						ct.time_end = np.content.readUTF();
						if (ct.time_end != "0")
						{
							ct.real_time_end = 3600 * int.Parse(ct.time_end.Substring(0, 2)) + 60 * int.Parse(ct.time_end.Substring(3, 2));
						}
						ct.time_duration = np.content.readInt();
						
						int length = np.content.readInt();
						ct.length = length;
						// time_0 is set inside the loop, so an empty list leaves Update idle.
						time_0 = true;
						for (int j = 0; j < length; j ++)
						{
							ColTime_Get cg = new ColTime_Get();
							cg.id = np.content.readInt();
							cg.type = np.content.readInt();
							cg.it_id = np.content.readInt();
							cg.maxnum = np.content.readInt();
							ct.ColTime_Get_s.Add(j, cg);
						}
						
						ColTime_s.Add(i, ct);
					}
					
					break;
				
				case 1:
					
						Net_wait.Instance.Wait_End();
					int result1 = np.content.readInt();
					Debug.Log("进入活动关卡结果：" + result1);
					if (result1 == 0)
					{
						UI_0 = false;
						NewPanel.Instance.RobBattleBattle();
					}
					break;
				
				case 2:
						Net_wait.Instance.Wait_End();
					int result2 = np.content.readInt();
					Debug.Log("结束活动关卡结果：" + result2);
					break;
				
			}
			
		break;
		}
	}

	
	/// <summary>
	/// A "win" gives 200 + 30 per mission number, so mission 4 gives 320, while "lost" or any other
	/// text gives 0.
	/// </summary>
	public int GetMissionExp(string result, int mission_no){
		int mission_exp = 0;
		if(result == "lost"){
		}else if(result == "win"){
			mission_exp = 200 + 30*mission_no;
		}
		return mission_exp;
	}
	
	/// <summary>
	/// tank_id is the panel index, used both for the lookup and as the index into the saved tank
	/// arrays. After adding experience it recomputes the level, and a rise updates grade and
	/// triggers the level-up effect and flag.
	/// </summary>
	public void SetTankExp(int tank_id, int mission_no){
		
		if (mission_result == 0)
		{
			Get_user_tank_there(tank_id).exp = Get_user_tank_there(tank_id).exp + GetMissionExp("lost",mission_no);
		}
		else if (mission_result >= 1)
		{
			Get_user_tank_there(tank_id).exp = Get_user_tank_there(tank_id).exp + GetMissionExp("win",mission_no);
		}
		
		int tank_lv = GetTankLV(Get_user_tank_there(tank_id).exp);
		Main.Instance.Main_Gamedata.gameData.Player_Tank_Exp[tank_id] = Get_user_tank_there(tank_id).exp;
		Main.Instance.Main_Gamedata.gameData.Player_Tank_Level[tank_id] = tank_lv;
		Main.Instance.Main_Gamedata.Save();
		if (tank_lv > Get_user_tank_there(tank_id).grade)
		{
		  Get_user_tank_there(tank_id).grade = tank_lv;
		  TX_Manage.Instance.PS_TankLVUP_Set();
		  Screen_QH.Instance.Player_LVUP = true;
		}
		
	}
	
/// <summary>
/// 更新游戏经验
/// </summary>
	public int GetTankLV(int exp){
		// Counts the levels from 2 up whose cumulative need, GetTankExp(i), exp reaches. Exp 400
		// passes 150 and 380 but not 720, giving 3. A result above Max_TankLevel goes to the
		// analytics account, and exp that covers level 99 returns 99.
		int lv = 1;
		int x = 150;
		int res = 0;
		for (int i = 2; i < 100; i ++)
		{
			if (i > 2)
			{
				x = x + (i - 2) * 30 + 50;
			}
			
			res = res + x;
			res = GetTankExp(i);
			if (exp >= res)
			{
				lv++;
			}
			else
			{
				if (lv > Max_TankLevel)
				{
				    account.SetLevel(lv);
				}
				return lv;
			}
		}

		return lv;
		
	}
/// <summary>
/// 获取游戏经验
/// </summary>
/// <returns>The tank ex.</returns>
/// <param name="lv">Lv.</param>
	public int GetTankExp(int lv){
		// Cumulative experience needed for lv: 0 at level 1 or below, 150 at level 2, and each
		// further step costs (i-1)*30+50 more than the last. Level 3 needs 150+230 = 380, and
		// level 4 adds 340 for 720.
		int x = 150;
		int rs = 0;
		
		if(lv <= 1){
			rs = 0;
		}else{
			rs = rs + x;
			if(lv > 2){
				for(int i = 2; i < lv; i ++){
					x = x + (i - 1) * 30 + 50;
					rs = rs + x;
				}
				
			}
		}
	
		Debug.Log("升到" + lv + "等级累计所需经验：" + rs);
		
		return rs;
	}
	
	void Start(){
		Debug.Log("~~~~~~~!!!!!");
		// Starts the analytics session when the component starts; OnDisable ends it.
		TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID","001");
	}
	void OnDisable(){
		Debug.Log("~~~~~~~????");
		TalkingDataGA.OnEnd();
	}
}
