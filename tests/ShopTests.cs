// The menu's server jobs played through the menu against the server stand-in (shops, unlocks, the starts of
// a story mission, a survival run and a timed event, the chapter boxes); each start ends where the game asks
// Screen_QH for the battle. Then the refusals.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : ServerTest
{
	const string User = "tanker7";

	/// <summary>Waits until every request sent has its reply handled, and the frame after it.</summary>
	static void Replied()
	{
		Assert.True(WaitFor(Idle));
		EngineHost.Step();
	}

	/// <summary>A returning player: registered once, the server's account seeded, then the game closed and started
	/// again (the save and the server stay) and logged in from the account the save holds; the title tapped, so the
	/// main menu shows.</summary>
	NewPanel Player(Action<Account> seed)
	{
		Register(User);
		Assert.True(WaitFor(Idle));
		var account = server.FindAccount(User);
		account.NickName = "雷狼K7少校";
		seed(account);

		EngineHost.Reset();
		var save = new GameDataManager();
		save.Load();
		save.gameData.NewPlayer_Present_Get = true;
		save.gameData.UI_Learn_Pass = -1;
		save.Save();
		var panel = OpenMenu();
		Click(Net_Login.Instance.Logon_Button1);
		Assert.True(WaitFor(() => MessageManager.Instance.Login0 && Idle()));
		Click(panel.Panel1_Button1);
		EngineHost.Run(2f);
		return panel;
	}

	[Fact]
	public void Item_shop_sells_for_money_and_the_currency_shop_for_gold_on_the_server()
	{
		var panel = Player(a => { a.Money = 5000; a.Gold = 30; a.Stamina = 50; });
		var account = server.FindAccount(User);
		Click(NewUI_MainMenu.Instance.GotoNewShop_Button);
		Click(panel.Shop_Box_Button[1]);
		Assert.Equal("速射", panel.Shop_Buy_Title.text);
		Click(panel.Shop_Buy);
		Replied();
		Assert.Equal(3300, account.Money);
		Assert.Equal(1, account.Items[1]);
		var saved = Stored();
		Assert.Equal(3300, saved.User_Money);
		Assert.Equal(1, saved.User_Bag_Box_Num[1]);
		Assert.Equal("3300", panel.Money_label.text);

		// Currency shop: stamina, revive coins and money for gold, at the prices of the server's list.
		Click(panel.BuyBuyBuy_Button[0]);
		Assert.Equal("购买行动力/复活币", panel.BuyBuyBuy_Title.text);
		Assert.Equal("10金条", panel.BuyBuyBuy_Cost[4].text);
		Click(panel.BuyBuyBuy_BuyButton[4]);
		Replied();
		Click(panel.BuyBuyBuy_BuyButton[0]);
		Replied();
		Click(panel.BuyBuyBuy_Close_Button);
		Click(panel.BuyBuyBuy_Button[3]);
		Assert.Equal("购买钞票", panel.BuyBuyBuy_Title.text);
		Click(panel.BuyBuyBuy_BuyButton[0]);
		Replied();
		Assert.Equal(5, account.Gold);
		Assert.Equal(1, account.ReviveCoins);
		Assert.Equal(4300, account.Money);
		saved = Stored();
		Assert.Equal(5, saved.User_Gold);
		Assert.Equal(1, saved.ReBorn_Coin);
		Assert.Equal(4300, saved.User_Money);
		Assert.Equal(60, account.Stamina);
		Assert.Equal(60, saved.Mission_Life);
		Assert.Equal("5", panel.Gold_label.text);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Item_slot_and_tank_bought_in_the_garage_unlock_on_the_server_and_in_the_save()
	{
		var panel = Player(a => { a.Money = 1500; a.Gold = 150; a.Stars.AddRange(Enumerable.Repeat(1, 20)); a.Tanks[9].Grade = 5; });
		var account = server.FindAccount(User);
		var garage = NewUI_Tank.Instance;
		Click(NewUI_MainMenu.Instance.MainMenu_TankButton);
		Assert.Equal(10, panel.NewPanel_Tank);

		// The first item slot of the starting tank: 1000 money.
		Click(garage.NewUI_Tank_Button[0]);
		Assert.True(panel.Tank_Bar_Buy_PNG[0].activeSelf);
		Click(panel.Panel12_Tank_Box[0]);
		Assert.Equal("消耗钞票:1000", panel.Tank_Bar_Buy_TS_Label.text);
		Click(panel.Tank_Bar_Buy_Button_QR);
		Replied();
		Assert.Equal(0, account.Tanks[9].Bars[0]);
		Assert.Equal(500, account.Money);
		Assert.Equal(500, Stored().User_Money);
		Assert.Equal(0, MessageManager.Instance.Get_user_tank_there(10).bar1);
		Assert.False(panel.Tank_Bar_Buy_PNG[0].activeSelf);
		// At level 5 the second slot is for sale at once, as the server sells it.
		Click(panel.Panel12_Tank_Box[1]);
		Assert.Equal("消耗钞票:5000", panel.Tank_Bar_Buy_TS_Label.text);

		// Tank 9, open after mission 20, costs 100 gold.
		Click(garage.NewUI_TankLeft);
		EngineHost.Run(1.5f);
		Assert.Equal(9, panel.NewPanel_Tank);
		Assert.True(panel.Now_Choose_Tank_Lock);
		Assert.Equal("消耗[FF9911]金条[-]：[FF9911]100[-]", panel.Tank_OpenLock_Text4.text);
		Click(panel.Tank_OpenLock);
		Click(panel.Tank_OpenLock_QR);
		Replied();
		Assert.True(account.Tanks[8].Unlocked);
		Assert.Equal(50, account.Gold);
		var saved = Stored();
		Assert.Equal(1, saved.Player_Tank_LockOpen[9]);
		Assert.Equal(50, saved.User_Gold);
		Assert.False(panel.Now_Choose_Tank_Lock);
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>The battle was asked for: Screen_QH goes through the loading scene to "Fight PVP 0".</summary>
	static void AssertBattleAsked()
	{
		Assert.Equal("Fight PVP 0", Screen_QH.Instance.loadName);
		Assert.Contains("Load", EngineHost.LoadedScenes);
	}

	[Fact]
	public void Story_mission_start_equips_the_items_takes_a_stamina_point_and_asks_for_the_battle()
	{
		var panel = Player(a => { a.Stars.Add(3); a.Items[0] = 2; a.Tanks[9].Bars[0] = 0; });
		var account = server.FindAccount(User);
		Click(NewUI_MainMenu.Instance.MainMenu_TankButton);
		Click(NewUI_Tank.Instance.NewUI_Tank_Button[0]);
		Click(panel.Panel12_Bag_Box[0]);
		Click(NewUI_Tank.Instance.NewUI_BackButton);
		Click(NewUI_MainMenu.Instance.MainMenu_MainButton[0]);
		Click(MissionBoxManager.Instance.mmc.kh_mission[0].kh_mission_button[1].gameObject);
		Assert.Equal(17, panel.NewPanel_ZT);

		Click(panel.Panel17_Button1[5]);
		Replied();
		Assert.Equal(2, account.Mission);
		Assert.Equal(1, account.Items[0]);
		Assert.Equal(99, account.Stamina);
		var saved = Stored();
		Assert.Equal(99, saved.Mission_Life);
		Assert.Equal(2, saved.Data_Challenge_MinMission);
		Assert.Equal(new[] { 1, 0, 0, 0 }, saved.User_Bag_Box.Take(4));
		AssertBattleAsked();
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Survival_start_charges_the_day_s_fuel_cost_and_asks_for_the_survival_battle()
	{
		var panel = Player(a => { a.SurviveNum = 1; a.SurviveDay = (long)(server.Now - DateTime.UnixEpoch).TotalMilliseconds; });
		var account = server.FindAccount(User);
		var survive = NewUI_Survive.Instance;
		Click(NewUI_MainMenu.Instance.MainMenu_MainButton[1]);
		Click(survive.Suivive_Button[0]);
		Assert.True(survive.Suivive_BreakOut.gameObject.activeSelf);
		Assert.Equal("所需消耗燃料：25点", survive.Label_Cost.text);

		Click(survive.Suivive_BreakOut_PVPButton);
		Replied();
		Assert.Equal(1, account.SurviveStage);
		Assert.Equal(75, account.Stamina);
		Assert.Equal(2, account.SurviveNum);
		var saved = Stored();
		Assert.Equal(10001, saved.Data_Challenge_MinMission);
		Assert.Equal(75, saved.Mission_Life);
		Assert.Equal(2, saved.Survive_Num);
		AssertBattleAsked();
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>Sets the server's clock to the given time of the day in UTC+8, the client's local time.</summary>
	void ClockAt(int hour, int minute)
	{
		var now = DateTime.UtcNow;
		server.Clock = now.Date.AddHours(hour - 8).AddMinutes(minute) - now;
	}

	[Fact]
	public void Open_oil_event_counts_down_on_the_main_menu_and_its_start_asks_for_the_oil_raid()
	{
		ClockAt(11, 0);
		var panel = Player(a => { });
		var account = server.FindAccount(User);
		var main = NewUI_MainMenu.Instance;
		EngineHost.Run(1.5f);
		Assert.Equal("开放中", main.ColTime_Time_Name.text);
		Assert.Matches("^02:5[89]:[0-5][0-9]$", main.ColTime_Time_Label.text);
		Assert.True(main.ColTime_PVP_Button.gameObject.activeSelf);
		Assert.True(main.MainMenu_Acticity_Light.gameObject.activeSelf);
		Assert.Equal("资源战_石油", main.MainMenu_Acticity.spriteName);

		Click(main.MainMenu_HuoDongButton);
		EngineHost.Run(0.5f);
		Assert.Equal(1f, main.MainMenu_Acticity.alpha);
		Assert.Equal("开始时间 10:00", main.ColTime_Time_Start.text);
		Assert.Equal("结束时间 14:00", main.ColTime_Time_End.text);
		Assert.Equal("50", main.ColTime_Gold_MaxNum_Label.text);

		Click(main.MainMenu_Acticity_QR);
		Replied();
		Assert.Equal(1, account.Event);
		Assert.Equal(10003, Stored().Data_Challenge_MinMission);
		AssertBattleAsked();
		// The raid's takings as War_UI reports the oil rob's (15/2): the fuel stops at 100 on the server.
		Assert.True(WaitFor(() => Main.Instance && Main.Instance.Main_Camera, 15f));
		MessageManager.Instance.ADD_ColTime_Gold(1, 0, 5);
		MessageManager.Instance.ColTime_WarEnd();
		Assert.True(WaitFor(() => account.Event == 0));
		Assert.Equal(100, account.Stamina);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Chapter_boxes_open_at_their_stars_and_their_rewards_go_into_the_save_and_the_server()
	{
		var panel = Player(a => a.Stars.AddRange(Enumerable.Repeat(3, 20)));
		var account = server.FindAccount(User);
		var boxes = MissionBoxManager.Instance;
		Click(NewUI_MainMenu.Instance.MainMenu_MainButton[0]);
		Assert.Equal("60/60", boxes.All_Star.text);

		Click(boxes.MB_Box1_Button);
		Assert.True(boxes.BoxOpen_Sprite.gameObject.activeSelf);
		Assert.Equal("EP.01  关卡宝箱【[FF9911]20星[-]】", boxes.Title_Label.text);
		Assert.Equal("Icon4", boxes.Gold_BMP[0].spriteName);
		Assert.Equal("1", boxes.Item_BMP[1].spriteName);
		Assert.Equal(new[] { "×500", "×2" }, boxes.Num_Label.Take(2).Select(l => l.text));
		Assert.True(boxes.BoxOpen_Button_Label[0].gameObject.activeSelf);
		Click(boxes.BoxOpen_Button);
		Replied();
		Assert.Contains("已领取该关卡宝箱奖励", panel.Message_Text.Select(l => l.text));
		Assert.False(boxes.boxopen0);
		foreach (var box in new[] { boxes.MB_Box2_Button, boxes.MB_Box3_Button })
		{
			Click(box);
			Click(boxes.BoxOpen_Button);
			Replied();
		}
		Assert.Equal(3, account.TreasureOpened[0]);
		Assert.Equal(new[] { 70, 120, 2, 500, 1000, 2 }, new[] { account.Gold, account.Stamina, account.ReviveCoins, account.Money, account.Medal, account.Items[0] });
		var saved = Stored();
		Assert.Equal(new[] { 70, 120, 2, 500, 1000, 2 }, new[] { saved.User_Gold, saved.Mission_Life, saved.ReBorn_Coin, saved.User_Money, saved.User_Medal, saved.User_Bag_Box_Num[0] });

		// Taken once; chapter 2 has no stars, so its first box does not open.
		Click(boxes.MB_Box1_Button);
		Assert.True(boxes.BoxOpen_Button_Label[1].gameObject.activeSelf);
		var fan = boxes.mmc.GetComponent<ButtonBreakOut>();
		Click(fan.This_Button);
		EngineHost.Run(2f);
		Click(fan.Child_Button[1]);
		Assert.Equal("0/60", boxes.All_Star.text);
		Click(boxes.MB_Box1_Button);
		Assert.True(boxes.BoxOpen_Button_Label[2].gameObject.activeSelf);
		Click(boxes.BoxOpen_Button);
		Assert.True(Idle());
		Assert.Equal(0, account.TreasureOpened[1]);
		Assert.Equal(500, Stored().User_Money);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void After_the_oil_event_the_menu_counts_down_to_the_gold_event_and_hides_the_start()
	{
		ClockAt(15, 0);
		Player(a => { });
		var main = NewUI_MainMenu.Instance;
		EngineHost.Run(1.5f);
		Assert.Equal("即将开放", main.ColTime_Time_Name.text);
		Assert.Matches("^03:59:5[0-9]$", main.ColTime_Time_Label.text);
		Assert.Equal("资源战_黄金", main.MainMenu_Acticity.spriteName);
		Assert.Equal("开始时间 19:00", main.ColTime_Time_Start.text);
		Assert.Equal("20", main.ColTime_Gold_MaxNum_Label.text);
		Assert.False(main.ColTime_PVP_Button.gameObject.activeSelf);
		Assert.False(main.MainMenu_Acticity_Light.gameObject.activeSelf);
	}

	[Fact]
	public void Shops_refuse_what_the_money_or_gold_does_not_cover_and_the_not_enough_dialog_gives_the_buttons_back()
	{
		var panel = Player(a => a.Money = 2000);
		var account = server.FindAccount(User);
		Click(NewUI_MainMenu.Instance.GotoNewShop_Button);

		// The save holds more money than the server: the client sends the purchase, the server refuses it.
		account.Money = 100;
		Click(panel.Shop_Buy);
		Replied();
		Assert.Equal(100, account.Money);
		Assert.Equal(0, account.Items[0]);
		Assert.Equal(2000, Stored().User_Money);
		Assert.Equal(0, Stored().User_Bag_Box_Num[0]);

		// Too little money for a bomb (2200): the "not enough money" dialog blocks the menu's buttons until it closes.
		Click(panel.Shop_Box_Button[4]);
		Click(panel.Shop_Buy);
		Assert.Contains("购买失败，钞票数量不足", panel.Message_Text.Select(l => l.text));
		Assert.Equal("钞票不足!\n进入钞票购买页面?", panel.GotoBuyBuyBuy_Label.text);
		Assert.Equal(Vector3.zero, panel.GotoBuyBuyBuy_Transform.localPosition);
		Assert.True(Idle());
		Click(panel.Shop_Box_Button[1]);
		Assert.Equal("轰炸", panel.Shop_Buy_Title.text);
		Assert.False(panel.KH_Collider1.enabled);
		Click(panel.GotoBuyBuyBuy_Back);
		Assert.True(panel.KH_Collider1.enabled && panel.KH_Collider2.enabled);
		Click(panel.Shop_Box_Button[1]);
		Assert.Equal("速射", panel.Shop_Buy_Title.text);

		// No gold: the currency shop sends nothing and opens the "not enough gold" dialog.
		Click(panel.BuyBuyBuy_Button[0]);
		Click(panel.BuyBuyBuy_BuyButton[4]);
		Assert.Equal("金条不足!\n进入金条购买页面?", panel.GotoBuyBuyBuy_Label.text);
		Assert.True(Idle());
		Assert.Equal(0, account.ReviveCoins);
		Assert.Equal(2000, Stored().User_Money);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Unlocks_the_price_does_not_cover_open_the_not_enough_dialog_and_unlock_nothing()
	{
		var panel = Player(a => { a.Money = 500; a.Gold = 50; a.Stars.AddRange(Enumerable.Repeat(1, 20)); });
		var account = server.FindAccount(User);
		var garage = NewUI_Tank.Instance;
		Click(NewUI_MainMenu.Instance.MainMenu_TankButton);
		Click(garage.NewUI_TankLeft);
		EngineHost.Run(1.5f);
		Click(panel.Tank_OpenLock);
		Click(panel.Tank_OpenLock_QR);
		Assert.Contains("购买失败，金条数量不足", panel.Message_Text.Select(l => l.text));
		Assert.Equal("金条不足!\n进入金条购买页面?", panel.GotoBuyBuyBuy_Label.text);
		Assert.True(Idle());
		Assert.False(account.Tanks[8].Unlocked);
		Assert.Equal(0, Stored().Player_Tank_LockOpen[9]);
		Click(panel.GotoBuyBuyBuy_Back);
		Click(garage.NewUI_BackButton);
		EngineHost.Run(2f);
		Assert.Equal(10, panel.NewPanel_Tank);

		// The slot bought from the garage page of the tab bar (page 12): its dialog gives the page's buttons back.
		Click(panel.Panel2_Button1[2]);
		EngineHost.Run(2f);
		Assert.Equal(12, panel.NewPanel_ZT);
		Click(panel.Panel12_Tank_Box[0]);
		Click(panel.Tank_Bar_Buy_Button_QR);
		Assert.Equal("钞票不足!\n进入钞票购买页面?", panel.GotoBuyBuyBuy_Label.text);
		Assert.True(Idle());
		Assert.Equal(-2, account.Tanks[9].Bars[0]);
		Assert.Equal(500, Stored().User_Money);
		Click(panel.GotoBuyBuyBuy_Back);
		Click(panel.Tank_Bar_Buy_Button_Back);
		Assert.False(panel.Tank_Bar_Buy_Transform.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Starts_the_server_refuses_show_why_open_the_stamina_shop_and_use_no_items()
	{
		ClockAt(11, 0);
		var panel = Player(a => { a.Stamina = 4; a.Items[0] = 2; a.Tanks[9].Bars[0] = 0; });
		var account = server.FindAccount(User);
		var main = NewUI_MainMenu.Instance;
		Click(main.MainMenu_TankButton);
		Click(NewUI_Tank.Instance.NewUI_Tank_Button[0]);
		Click(panel.Panel12_Bag_Box[0]);
		Click(NewUI_Tank.Instance.NewUI_BackButton);

		// Timed event: open on the menu's clock, not yet open on the server's (set back: no stamina regenerates);
		// nothing happens.
		EngineHost.Run(1.5f);
		Assert.Equal("开放中", main.ColTime_Time_Name.text);
		ClockAt(9, 0);
		Click(main.MainMenu_Acticity_QR);
		Replied();

		// Survival: 11/1 needs the day's fuel cost.
		Click(main.MainMenu_MainButton[1]);
		Click(NewUI_Survive.Instance.Suivive_Button[0]);
		Click(NewUI_Survive.Instance.Suivive_BreakOut_PVPButton);
		Replied();
		Assert.Contains("行动力不足！无法进入战斗！", panel.Message_Text.Select(l => l.text));
		Assert.Equal("体力不足!\n进入体力购买页面?", panel.GotoBuyBuyBuy_Label.text);
		Click(panel.GotoBuyBuyBuy_Back);
		Click(NewUI_Survive.Instance.Suivive_Back_Button);

		// Story mission: 12/1 needs five points; the dialog leads to the stamina shop.
		Click(main.MainMenu_MainButton[0]);
		Click(MissionBoxManager.Instance.mmc.kh_mission[0].kh_mission_button[0].gameObject);
		Click(panel.Panel17_Button1[5]);
		Replied();
		Assert.Contains("行动力不足5点！无法进入战斗！", panel.Message_Text.Select(l => l.text));
		Assert.Equal("体力不足!\n进入体力购买页面?", panel.GotoBuyBuyBuy_Label.text);
		Click(panel.GotoBuyBuyBuy_QR);
		Assert.Equal(Vector3.zero, panel.BuyBuyBuy_Transform.localPosition);
		Assert.Equal("购买行动力/复活币", panel.BuyBuyBuy_Title.text);

		Assert.True(string.IsNullOrEmpty(Screen_QH.Instance.loadName));
		Assert.DoesNotContain("Load", EngineHost.LoadedScenes);
		Assert.Equal(new[] { 4, 0, 0, 0 }, new[] { account.Stamina, account.Mission, account.SurviveStage, account.Event });
		Assert.Equal(0, account.SurviveNum);
		Assert.Equal(2, account.Items[0]);
		Assert.Equal(0, Stored().Survive_Num);
		Assert.Empty(EngineHost.Exceptions);
	}
}
