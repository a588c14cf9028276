// The menu without the server, started from the example's menu scene; then the rules and mended slips the
// menu rests on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests open the menu without a server. Where a profile is needed, LogIn writes what the
/// profile load would leave.
/// </summary>
public class MenuTests : MenuTest
{
	/// <summary>
	/// These are the local positions a screen takes when it is open and when it is put away to the
	/// left. The main menu, the survival screen and the garage all use them.
	/// </summary>
	static readonly Vector3 Shown = new Vector3(0, 0, 700), Aside = new Vector3(-5000, 0, 700);

	[Fact]
	public void Menu_scene_opens_from_the_logo_and_runs_clean()
	{
		// This is the only test here that starts at the Logo scene. It waits up to 30 s for
		// "NewPanel" to load, then 5 s more, and then checks the login panel and the first tank
		// row's name.
		GameScenes.RegisterAll();
		EngineHost.StartScene("Logo");
		Assert.True(EngineHost.RunUntil(() => EngineHost.LoadedScenes.Contains("NewPanel"), 30f));
		EngineHost.Run(5f);
		Assert.Empty(EngineHost.Exceptions);
		Assert.True(Net_Login.Instance.logon_transform.gameObject.activeSelf);
		Assert.Equal(GameDictionary.Instance.GD_GD_A0[0].PlayerTankData_Name, NewPanel.Instance.TankUP11_Text[0].text);
	}

	[Fact]
	public void Title_opens_the_main_menu_whose_screens_open_and_close()
	{
		// The name comes from the save that Returning wrote. The main menu starts aside and opens
		// on the title click, and 2 s later the menu state is 11.
		Returning();
		var panel = OpenMenu();
		var main = NewUI_MainMenu.Instance;
		Assert.Equal("雷狼K7少校", panel.Player_Name_Label.text);
		Assert.Equal(Aside, main.transform.localPosition);

		Click(panel.Panel1_Button1);
		Assert.Equal(Shown, main.transform.localPosition);
		EngineHost.Run(2f);
		Assert.Equal(11, panel.NewPanel_ZT);

		// Each screen swaps places with the main menu and swaps back on its back button. The
		// activity panel fades over half a second instead of moving.
		Click(main.MainMenu_MainButton[1]);
		Assert.Equal(Shown, NewUI_Survive.Instance.transform.localPosition);
		Assert.Equal(Aside, main.transform.localPosition);
		Click(NewUI_Survive.Instance.Suivive_Back_Button);
		Assert.Equal(Shown, main.transform.localPosition);
		Assert.Equal(Aside, NewUI_Survive.Instance.transform.localPosition);

		Click(main.MainMenu_HuoDongButton);
		EngineHost.Run(0.5f);
		Assert.Equal(1f, main.MainMenu_Acticity.alpha);
		Click(main.MainMenu_Acticity_Back);
		EngineHost.Run(0.5f);
		Assert.Equal(0f, main.MainMenu_Acticity.alpha);

		Click(main.GotoNewShop_Button);
		Assert.Equal(new Vector3(0, -50, 700), main.NewShop_Transform.localPosition);
		Click(main.NewShop_BackButton);
		Assert.Equal(new Vector3(-10000, 0, 0), main.NewShop_Transform.localPosition);

		Click(main.MainMenu_MainButton[0]);
		Assert.Equal(new Vector3(0, -65, 700), panel.KH_transform.localPosition);
		Assert.Equal(Aside, main.transform.localPosition);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Chapter_select_fans_out_and_each_map_shows_its_stars_and_locks()
	{
		// Stars are set on missions 1, 2 and 21, and missions up to 23 are open. On the first map,
		// mission 3 is open but has no star, and the total counts only that map: 3 + 1 = 4 of 20 ×
		// 3 = 60.
		Returning(d =>
		{
			d.Data_Challenge_MinMission_Max = 23;
			d.Mission_Result_Star[0] = 3;
			d.Mission_Result_Star[1] = 1;
			d.Mission_Result_Star[20] = 2;
		});
		var panel = OpenMenu();
		Click(panel.Panel1_Button1);
		Click(NewUI_MainMenu.Instance.MainMenu_MainButton[0]);
		var change = MissionBoxManager.Instance.mmc;
		var map = change.kh_mission[0].kh_mission_button;
		Assert.Equal(new[] { "关卡星3", "关卡星1", "关卡星0" }, map.Take(3).Select(b => b.GetComponent<UISprite>().spriteName));
		Assert.Equal("关卡星0", map[19].GetComponent<UISprite>().spriteName);
		Assert.Equal("4/60", MissionBoxManager.Instance.All_Star.text);

		// After 2 s the fan has spread, every child takes taps, and child 5 rests at y = -360.
		var fan = change.GetComponent<ButtonBreakOut>();
		Click(fan.This_Button);
		EngineHost.Run(2f);
		Assert.All(fan.Child_Button, b => Assert.True(b.GetComponent<BoxCollider>().enabled));
		Assert.Equal(-360f, fan.Child_Button[5].transform.localPosition.y, 0);
		Assert.Equal(1f, fan.Child_Button[5].GetComponent<UISprite>().alpha, 1);

		// Picking the second map folds the fan and turns its colliders off. The map opens with
		// missions 21 to 24: 21 has its 2 stars, 22 and 23 are open with none, and 24 is beyond
		// the maximum of 23, so it shows locked. The total becomes 2/60.
		Click(fan.Child_Button[1]);
		Assert.All(fan.Child_Button, b => Assert.False(b.GetComponent<BoxCollider>().enabled));
		Assert.False(change.kh_mission[0].gameObject.activeSelf);
		Assert.True(change.kh_mission[1].gameObject.activeSelf);
		Assert.Equal("02", change.label_no.text);
		Assert.Equal("卡昂", change.label_name.text);
		map = change.kh_mission[1].kh_mission_button;
		Assert.Equal(5, map[0].Mission_Big);
		Assert.Equal(new[] { "关卡星2", "关卡星0", "关卡星0", "关卡锁" }, map.Take(4).Select(b => b.GetComponent<UISprite>().spriteName));
		Assert.Equal("2/60", MissionBoxManager.Instance.All_Star.text);
		EngineHost.Run(2f);
		Assert.Equal(0f, fan.Child_Button[5].transform.localPosition.y, 0);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Back_from_a_mission_the_menu_keeps_the_session_and_opens_the_mission_map()
	{
		// The loaded battle scene destroys the menu, as Assert.False(panel) shows.
		Returning();
		var panel = OpenMenu();
		EngineHost.RegisterScene("Fight PVP 0", () => new GameObject("Battle"));
		var session = MessageManager.Instance;
		session.PVP_kind = "Normal";
		Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
		Assert.True(EngineHost.RunUntil(() => GameObject.Find("Battle") != null, 5f));
		Assert.False(panel);

		// What Main does at the end of a battle.
		Screen_QH.Instance.Mission_Pass = true;
		Screen_QH.Instance.Screen_QH_0("NewPanel");
		UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Data"));
		Assert.True(EngineHost.RunUntil(() => NewPanel.Instance && NewPanel.Instance != panel, 5f));
		EngineHost.Step(2);
		Assert.Same(session, MessageManager.Instance);
		Assert.False(Net_Login.Instance);
		Assert.Equal(new Vector3(0, -65, 700), NewPanel.Instance.KH_transform.localPosition);
		Assert.Equal(Aside, NewUI_MainMenu.Instance.transform.localPosition);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Garage_arrows_step_through_the_tanks_and_show_model_and_stats()
	{
		Returning();
		var panel = OpenMenu();
		// Grade 1 and one open slot on tank 10. LogIn unlocks only tank 10, so the next tank shows
		// as locked.
		LogIn(panel, 1, 0, -2, -2, -2);
		Click(panel.Panel1_Button1);
		Click(NewUI_MainMenu.Instance.MainMenu_TankButton);
		var garage = NewUI_Tank.Instance;
		var rows = GameDictionary.Instance.GD_GD_A0;
		Assert.Equal(Shown, garage.transform.localPosition);
		Assert.Equal(rows[10].PlayerTankData_Name, garage.Tank_Name.text);
		Assert.Equal("火力：", garage.NewUI_TankMeg[3].text);
		Assert.Equal("" + rows[10].PlayerTankData_Basicattack, garage.NewUI_TankMeg_Text[3].text);
		// The first stat is the base attack times 5.2, truncated by the int cast.
		Assert.Equal("" + (int)(rows[10].PlayerTankData_Basicattack * 5.2f), garage.NewUI_TankMeg_Text[0].text);

		// The right arrow moves to tank 11, whose model is named "Tank12". One model is kept under
		// Tank_Show1 at scale 0.4.
		Click(garage.NewUI_TankRight);
		EngineHost.Run(1.5f);
		Assert.Equal(11, panel.NewPanel_Tank);
		Assert.Equal(rows[11].PlayerTankData_Name, panel.TankUP11_Text[0].text);
		Assert.Equal(rows[11].PlayerTankData_Name, garage.Tank_Name.text);
		Assert.Equal("" + rows[11].PlayerTankData_Basiclife, garage.NewUI_TankMeg_Text[4].text);
		Assert.Equal(1, panel.Tank_Show1.childCount);
		var model = panel.Tank_Show1.GetChild(0);
		Assert.Equal("Tank12(Clone)", model.name);
		Assert.NotNull(model.GetChild(0).GetChild(0).GetComponent<BoxCollider>());
		Assert.Equal(0.4f, model.localScale.x, 3);
		Assert.Equal("Tank12(Clone)", garage.NewUI_Tank_Show2.GetChild(0).name);
		Assert.True(panel.Now_Choose_Tank_Lock);

		// A row marked "UnUsed" is skipped.
		rows[12].Tank_UnLock_kind = "UnUsed";
		Click(garage.NewUI_TankRight);
		Assert.Equal(13, panel.NewPanel_Tank);
		EngineHost.Step();
		Assert.Equal("Tank14(Clone)", panel.Tank_Show1.GetChild(0).name);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Items_move_from_the_bag_into_free_tank_slots_and_back_and_are_saved()
	{
		// Three of the first bag item and one of the item counted at index 6 are in the bag. Grade
		// 5 gives two open slots, one buyable slot and one locked slot.
		Returning(d => { d.User_Bag_Box_Num[0] = 3; d.User_Bag_Box_Num[6] = 1; });
		var panel = OpenMenu();
		LogIn(panel, 5, 0, 0, -1, -2);
		Click(panel.Panel1_Button1);
		Click(NewUI_MainMenu.Instance.MainMenu_TankButton);
		Click(NewUI_Tank.Instance.NewUI_Tank_Button[0]);
		Assert.True(NewUI_Tank.Instance.Item_Transform.gameObject.activeSelf);

		// The two taps fill both open tank slots with items 1 and 7. The counts drop from 3 to 2
		// and from 1 to 0, and the changes are saved at once.
		Click(panel.Panel12_Bag_Box[0]);
		Click(panel.Panel12_Bag_Box[5]);
		var saved = Stored();
		Assert.Equal(new[] { 1, 7, 0, 0 }, saved.User_Bag_Box.Take(4));
		Assert.Equal(2, saved.User_Bag_Box_Num[0]);
		Assert.Equal(0, saved.User_Bag_Box_Num[6]);
		Assert.Equal("2", panel.Bag_Box_Num[0].text);
		Assert.Equal("11", panel.Tank_Box_BMP[1].spriteName);

		// Both open slots are full; the buyable and the locked slot take nothing.
		Click(panel.Panel12_Bag_Box[0]);
		Assert.Equal("携带道具已满！", panel.Message_Text[0].text);
		Click(panel.Panel12_Tank_Box[3]);
		Assert.Equal("坦克等级达到20级后解锁", panel.Tank_Bar_Lock_TS_Label.text);
		Assert.Equal(new[] { 1, 7, 0, 0 }, Stored().User_Bag_Box.Take(4));

		// Taking item 1 back empties the slot on screen right away, but the file shows it, with
		// the count back at 3, only after ten seconds of running.
		Click(panel.Panel12_Tank_Box[0]);
		Assert.Equal(0, panel.tank_box[0]);
		EngineHost.Run(10f);
		saved = Stored();
		Assert.Equal(new[] { 0, 7, 0, 0 }, saved.User_Bag_Box.Take(4));
		Assert.Equal(3, saved.User_Bag_Box_Num[0]);

		Click(NewUI_Tank.Instance.NewUI_BackButton);
		// On the main menu the empty open slot, the filled slot, and both the buyable and the
		// locked slot each get their own label, with the buyable and locked slots sharing one.
		var labels = NewUI_MainMenu.Instance.ItemBmp_label.Select(l => l.text);
		Assert.Equal(new[] { "未装填", "穿甲弹", "锁定中", "锁定中" }, labels);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Four_random_helpers_and_the_chosen_one_is_saved()
	{
		// Every tank is given level 1, so each helper offered is level 1. On opening, the first
		// helper's name is saved, and the name tables' object is already gone.
		Returning(d => { for (int i = 0; i < 20; i++) d.Player_Tank_Level[i] = 1; });
		var panel = OpenMenu();
		var names = panel.Help_Tank_Name_Text.Select(l => l.text).ToArray();
		Assert.All(names, n => Assert.InRange(n.Length, 3, 12));
		Assert.False(GD_Name.Instance);
		Assert.Equal(names[0], Stored().Helper_Name);

		Click(panel.Help_Tank_Button[2]);
		Assert.Equal(new[] { false, false, true, false }, panel.Help_Tank_Choose.Select(c => c.enabled));
		var saved = Stored();
		// The helper's icon names 2, 6 and 11 map to saved kinds 1, 2 and 4. The saved life is
		// that kind's base life.
		int kind = new[] { "2", "6", "11" }.ToList().IndexOf(panel.Help_Tank_BMP[2].spriteName);
		Assert.Equal(new[] { 1, 2, 4 }[kind], saved.Helper_Kind);
		Assert.Equal(names[2], saved.Helper_Name);
		Assert.Equal(1, saved.Helper_Level);
		Assert.Equal("Lv 1", panel.Help_Tank_Level_Text[2].text);
		Assert.Equal(GameDictionary.Instance.GD_GD_A0[saved.Helper_Kind].PlayerTankData_Basiclife, saved.Helper_Life);

		// The random commander name still comes from the name tables after their object is gone.
		Click(panel.SJPlayerName_Button);
		Assert.InRange(panel.SetPlayerName_Label.text.Length, 3, 8);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Mission_list_difficulty_and_detail_with_rewards_and_star_conditions()
	{
		// Missions up to 3 are open. The ready-made Screen_QH reporting a passed mission sends the
		// menu to the mission list (state 14), and the menu clears the flag.
		Returning(d => d.Data_Challenge_MinMission_Max = 3);
		new GameObject("Screen_QH") { tag = "Screen_QH" }.AddComponent<Screen_QH>().Mission_Pass = true;
		var panel = OpenMenu();
		Assert.True(EngineHost.RunUntil(() => panel.NewPanel_ZT == 14, 5f));
		Assert.False(Screen_QH.Instance.Mission_Pass);
		Assert.Equal("一.孤军奋战", panel.MissionA_Title.text);
		EngineHost.Run(2f);
		Click(panel.Panel14_Button1_Right);
		EngineHost.Run(3f);
		Assert.Equal("二.黎明之战", panel.MissionB_Title.text);
		Assert.Equal("2-1", panel.MissionB_mission_num[0].text);
		Assert.All(panel.MissionB_Lock, l => Assert.True(l.gameObject.activeSelf));

		// Back to chapter 1: its card comes in from the left and ends at a yaw just under 360.
		Click(panel.Panel14_Button2_Left);
		EngineHost.Run(3f);
		Assert.Equal("一.孤军奋战", panel.MissionA_Title.text);
		Assert.Equal("1-2", panel.MissionA_mission_num[1].text);
		// Missions 4 and 5 lie beyond the maximum of 3, so they show locks, keep no star and
		// ignore taps.
		Assert.Equal(new[] { false, false, false, true, true }, panel.MissionA_Lock.Select(l => l.gameObject.activeSelf));
		Assert.False(panel.MissionA_Star[9].gameObject.activeSelf);
		Assert.False(panel.Panel15_Button1[3].GetComponent<BoxCollider>().enabled);
		Assert.True(panel.NewPanel_Transform[8].eulerAngles.y > 350f);

		// On hard, mission 1-2 pays 1.5 times the reward, truncated, and twice the money. Opening
		// its detail saves mission 2.
		Click(panel.Panel14_Button1_Hard2);
		Assert.Equal(1, Screen_QH.Instance.Mission_Hard);
		Assert.All(panel.Mission_Hard_Label, l => Assert.Equal("困难", l.text));
		Click(panel.Panel15_Button1[1]);
		Assert.Equal(17, panel.NewPanel_ZT);
		Assert.Equal("Mission 1-2(困难)", panel.Mission0_Text1.text);
		var row = GameDictionary.Instance.GD_GD_C0[1];
		Assert.Equal("" + (int)(row.Maps_Reward * 1.5f), panel.Mission0_Thing_Num[0].text);
		Assert.Equal("" + row.Maps_Money * 2, panel.Mission0_Thing_Num[1].text);
		Assert.Equal(2, Stored().Data_Challenge_MinMission);

		// The chapter map's detail: normal rewards and the three star conditions the battle's pause panel shows.
		Click(panel.Panel17_Button1[0]);
		Click(UnityEngine.Object.FindObjectOfType<NewUI_HardChange>().HardChange_Button[0]);
		Assert.Equal(0, Screen_QH.Instance.Mission_Hard);
		Click(NewUI_MainMenu.Instance.MainMenu_MainButton[0]);
		Click(MissionBoxManager.Instance.mmc.kh_mission[0].kh_mission_button[0].gameObject);
		Assert.Equal("1-1【佯攻加莱】", panel.Mission0_Text1.text);
		Assert.Equal("" + GameDictionary.Instance.GD_GD_C0[0].Maps_Money, panel.Mission0_Thing_Num[1].text);
		Screen_QH.Instance.getStarCondition();
		Assert.Equal(new[] { "成功完成任务要求", "玩家没有被击毁过", "耗时60秒以内" },
			new[] { Screen_QH.Instance.starOneCondition, Screen_QH.Instance.starTwoCondition, Screen_QH.Instance.starThreeCondition });
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Mission_buttons_ignore_locked_missions_disabled_buttons_and_open_dialogs()
	{
		// Only missions 1 and 2 are open. The detail (state 17) must not open for the locked third
		// button, for a disabled button, or while the purchase dialog is showing.
		Returning(d => d.Data_Challenge_MinMission_Max = 2);
		var panel = OpenMenu();
		Click(panel.Panel1_Button1);
		EngineHost.Run(2f);
		Click(NewUI_MainMenu.Instance.MainMenu_MainButton[0]);
		var map = MissionBoxManager.Instance.mmc.kh_mission[0].kh_mission_button;
		Click(map[2].gameObject);
		Assert.NotEqual(17, panel.NewPanel_ZT);
		map[1].enabled = false;
		Click(map[1].gameObject);
		Assert.NotEqual(17, panel.NewPanel_ZT);
		map[1].enabled = true;
		panel.GotoBuyBuyBuy(4);
		Assert.Equal("钞票不足!\n进入钞票购买页面?", panel.GotoBuyBuyBuy_Label.text);
		Click(map[1].gameObject);
		Assert.NotEqual(17, panel.NewPanel_ZT);
		Click(panel.GotoBuyBuyBuy_Back);
		Click(map[1].gameObject);
		Assert.Equal(17, panel.NewPanel_ZT);
		Assert.Equal(2, Stored().Data_Challenge_MinMission);
	}

	[Fact]
	public void Shop_tab_pressed_while_the_menu_opens_stays_on_the_shop_page()
	{
		// The shop tab is pressed while the menu is still in state 2, before the opening run that
		// ends in state 11. The menu still settles on the shop page (state 13) with its page at
		// the origin.
		Returning();
		var panel = OpenMenu();
		LogIn(panel, 1, 0, -2, -2, -2);
		Click(panel.Panel1_Button1);
		Assert.Equal(2, panel.NewPanel_ZT);
		Click(panel.Panel2_Button1[3]);
		EngineHost.Run(1f);
		Assert.Equal(13, panel.NewPanel_ZT);
		Assert.Equal(Vector3.zero, panel.NewPanel_Transform[17].localPosition);
	}
}
