// Stands in for the game's server: one player's record as the server keeps it in memory.
using System.Collections.Generic;

public class Account
{
	public int UserId;
	public string UserName;
	public string Password;
	public string NickName = "无昵称";
	public int SignNum;            // today's reward of the seven-day sign-in, 0..6
	public long SignDay;           // ms since 1970 of the last sign-in
	public int SignDays;           // sign-ins in all
	public int SurviveBest = 1;    // highest survival stage open
	public int SurviveNum;         // survival runs on the day of SurviveDay
	public long SurviveDay;
	public int Stamina = 100;
	public long StaminaTime;       // ms since 1970 the regeneration counts from
	public int ReviveCoins;
	public int Medal;
	public int Money;
	public int Gold;
	public int BoughtGold;
	public List<AccountTank> Tanks = new List<AccountTank>();
	public int[] Items = new int[10];             // bag count of prop id i + 1
	public List<int> Stars = new List<int>();     // stars of story missions 1..n, n = missions cleared
	public int[] TreasureOpened = new int[6];     // boxes taken in chapter i + 1, taken in order
	public int Session;
	public int Mission;            // story mission started by 12/1, 0 when none
	public int SurviveStage;       // survival stage the open run started at (11/1), 0 when none
	public int SurviveWaves;       // waves of the open run paid by 11/2
	public int Event;              // event started by 15/1, 0 when none
	public int BattleTank;         // tank record of the battle started last
	public int[] Loaded = new int[4];             // prop ids 20/2 loaded into the tank (0 none), used up at the start
}

public class AccountTank
{
	public int Id;
	public int TankId;             // tank kind + 1
	public int Grade = 1;
	public int Exp;
	public bool Unlocked;
	public int[] Bars = { -2, -2, -2, -2 };      // item slots: 0 open, -2 closed (sent as -1 when buyable)
}
