// The tutorial (mission 0), survival (10001), the resource rob (10002 gold, 10003 oil): each played from the
// menu against the server stand-in, then the rules of those modes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class ModeTests : BattleTest
{
	static readonly Vector2 LeftPad = new Vector2(0.17f * 1280, 0.25f * 720);

	/// <summary>Runs frames until the condition holds; the server's replies come on other threads, so each frame
	/// also waits a little real time.</summary>
	static bool Net(Func<bool> condition, float seconds)
	{
		return EngineHost.RunUntil(() => { Thread.Sleep(5); return condition(); }, seconds);
	}

	/// <summary>A new player: the game from Logo into the menu, a guest log-in on the server, a commander name;
	/// returns with the day's sign-in panel up.</summary>
	static void NewPlayer(GameServer server)
	{
		NetConfig.URL_NOW = server.Url;
		GameScenes.RegisterAll();
		EngineHost.StartScene("Logo");
		Assert.True(EngineHost.RunUntil(() => NewPanel.Instance && EngineHost.LoadedScenes.Contains("NewPanel"), 30f));
		EngineHost.Run(1f);
		Net_Login.Instance.Title_Button3.SendMessage("OnClick");
		Assert.True(Net(() => MessageManager.Instance.Login0, 20f));
		var panel = NewPanel.Instance;
		panel.SetPlayerName_Label.text = "新指挥官";
		panel.SetPlayerName_Button.SendMessage("OnClick");
		Assert.True(Net(() => panel.newui_sign.gameObject.activeSelf, 20f));
	}

	/// <summary>A tap on the tutorial's "我明白了" once it has come up.</summary>
	static void Next(Learn learn)
	{
		Assert.True(EngineHost.RunUntil(() => learn.Learn_Button_Text.text == "我明白了" && learn.Learn_Button_BMP.color.a > 0.5f, 10f));
		var p = learn.Learn_Button_BMP.transform.position;
		var at = new Vector2(p.x * Screen.width, p.y * Screen.height);
		EngineHost.SetTouches(new Touch(at, TouchPhase.Began));
		EngineHost.Step();
		EngineHost.SetTouches(new Touch(at, TouchPhase.Ended));
		EngineHost.Step();
		EngineHost.SetTouches();
		EngineHost.Step(2);
	}

	/// <summary>Holds the left pad toward a point (on screen, right is world +z and up is -x) until done.</summary>
	static bool Drive(Func<Vector3> to, Func<bool> done, float seconds)
	{
		var tank = Main.Instance.Main_Player_Tank0.transform;
		EngineHost.SetTouches(new Touch(LeftPad, TouchPhase.Began));
		EngineHost.Step();
		bool ok = EngineHost.RunUntil(() =>
		{
			if (done()) return true;
			var d = to() - tank.position;
			float k = 60f / Mathf.Max(0.01f, Mathf.Sqrt(d.x * d.x + d.z * d.z));
			EngineHost.SetTouches(new Touch(new Vector2(LeftPad.x + d.z * k, LeftPad.y - d.x * k), TouchPhase.Moved));
			return false;
		}, seconds);
		EngineHost.SetTouches(new Touch(LeftPad, TouchPhase.Ended));
		EngineHost.Step();
		EngineHost.SetTouches();
		return ok;
	}

	/// <summary>Destroys a tank as the player's shell does (BattleTests check the shells themselves).</summary>
	static void Kill(Tank t)
	{
		t.tank_Killer = 1;
		t.tank_life = 0;
		EngineHost.Step(2);
	}

	[Fact]
	public void Tutorial_walks_its_steps_and_ends_in_the_first_mission_passed()
	{
		using (var server = GameServer.Start())
		{
			NewPlayer(server);
			NewPanel.Instance.newui_sign.Sign_Back.SendMessage("OnClick");
			Assert.True(EngineHost.RunUntil(() => Learn.Instance && Main.Instance && Main.Instance.Main_Camera, 20f));
			var learn = Learn.Instance;
			var tank = Main.Instance.Main_Player_Tank0;
			Assert.True(tank.Cannot_Fire);
			Assert.False(Touch0.Instance.YG_A.gameObject.activeSelf);

			Next(learn);
			Assert.Equal("教程一：坦克的移动", learn.Learn_Text[0].text);
			Next(learn);
			Assert.True(Touch0.Instance.YG_A.gameObject.activeSelf);
			var marker = learn.Learn_Boss_Begin;
			for (int n = 2; n >= 0; n--)
				Assert.True(Drive(() => marker.transform.position, () => learn.RW_Move_Num < n, 60f));
			EngineHost.Step();
			Assert.False(marker);
			Assert.Equal("教程一通过！", learn.Learn_Text[0].text);

			Next(learn);
			Next(learn);
			var dummies = UnityEngine.Object.FindObjectsOfType<Enemy1>();
			Assert.Equal(3, dummies.Length);
			Assert.All(dummies, d => Assert.Equal("教学用敌军", d.Tank_Name));
			Assert.False(tank.Cannot_Fire);
			foreach (var d in dummies.Take(2)) Kill(d);
			Assert.Equal(1, learn.RW_Fire_Num);
			Assert.Equal(5, learn.Learn_ZT);
			Kill(dummies[2]);
			Assert.Equal(6, learn.Learn_ZT);
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<Enemy1>());

			Next(learn);
			Assert.Equal("初级教程通过！", learn.Learn_Text[0].text);
			Next(learn);
			Assert.True(Net(() => EngineHost.LoadedScenes.Count(s => s == "Fight PVP 0") == 2 && Main.Instance && Main.Instance.Main_Camera, 30f));
			Assert.Equal(1, Challenge.Instance.Challenge_MinMission);
			Assert.False(Learn.Instance);
			var saved = Stored();
			Assert.True(saved.Player_Learn_Pass);
			Assert.Equal(1, saved.Data_Challenge_MinMission);
			Assert.Equal(99, server.FindAccount(saved.Player_ID).Stamina);
			Assert.Empty(EngineHost.Exceptions);
		}
	}

	[Fact]
	public void Losing_the_tutorial_ends_it_without_a_mission_slot_and_returns_to_the_menu()
	{
		var main = StartBattle(0);
		int money = Stored().User_Money;
		var player = main.Main_Player_Tank0;
		// The tank is destroyed three times: two spare tanks, then the revive prompt runs out.
		Assert.True(EngineHost.RunUntil(() =>
		{
			if (player.player_LIFE && player.tank_life > 0) { player.tank_Killer = 2; player.tank_life = 0; }
			return War_UI.Instance.Result_ZT != 0;
		}, 60f));
		Assert.Equal("lost", War_UI.Instance.Result_result.spriteName);
		Assert.Equal("  ■ 任务失败，无法评星", War_UI.Instance.Result_Star_Label[0].text);
		Assert.Equal(money, Stored().User_Money);
		Assert.True(EngineHost.RunUntil(() => Screen_QH.Instance.loadName == "NewPanel", 35f));
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>Destroys every enemy on the field as the player's shells do; true when there were any.</summary>
	static bool KillField()
	{
		var field = Main.Instance.m_EnemyList_Red.Cast<Tank>().Where(e => e && e.tank_life > 0).ToArray();
		foreach (var e in field) { e.tank_Killer = 1; e.tank_life = 0; }
		EngineHost.Step(2);
		return field.Length > 0;
	}

	/// <summary>Survival from the menu: stage 1 chosen and confirmed on the server (20/2, 11/1).</summary>
	static CreateEnemyController2 StartSurvival(GameServer server)
	{
		NewPlayer(server);
		return Survive(1);
	}

	/// <summary>Survival stage n chosen on the main menu and confirmed on the server (20/2, 11/1).</summary>
	static CreateEnemyController2 Survive(int n)
	{
		NewUI_MainMenu.Instance.MainMenu_MainButton[1].SendMessage("OnClick");
		EngineHost.Step();
		NewUI_Survive.Instance.Suivive_Button[n - 1].SendMessage("OnClick");
		EngineHost.Step();
		NewUI_Survive.Instance.Suivive_BreakOut_PVPButton.SendMessage("OnClick");
		Assert.True(Net(() => CreateEnemyController2._instance && Main.Instance && Main.Instance.Main_Camera, 30f));
		return CreateEnemyController2._instance;
	}

	[Fact]
	public void Survival_briefing_waves_settlement_on_the_server_and_items_for_the_next_stage()
	{
		using (var server = GameServer.Start())
		{
			var waves = StartSurvival(server);
			var guide = Servival_Guider._instance;
			EngineHost.Step();
			Assert.True(guide.thisGameObject.activeSelf);
			Assert.Equal("该阶段生成三波敌人，在指定的时间内击破全部的敌人即可过关！", guide.girlTalkLabel.text);
			Assert.Equal(0, AI.Instance.AI_RED);
			guide.next_Button.SendMessage("OnClick");
			EngineHost.Step(2);
			Assert.False(guide.thisGameObject.activeSelf);
			Assert.Equal("第1波敌人登陆战场", waves.warn.text);
			Assert.Equal(4, AI.Instance.AI_RED);
			Assert.InRange(WarTime.Instance.WarTime_time1, 179f, 180f);
			// Each wave comes on its timer; the stage is cleared when the last one is destroyed.
			Assert.True(EngineHost.RunUntil(() => { KillField(); return waves.progress == succeeROfail.SUCCEED; }, 60f));
			Assert.Equal("击破完成", waves.warn.text);
			Assert.Equal(4 + 5 + 6, waves.killsCount);
			EngineHost.Run(3f);
			Assert.Equal("该阶段通过,接下来为你结算战斗奖励！", guide.girlTalkLabel.text);
			int money = Stored().User_Money;
			guide.next_Button.SendMessage("OnClick");
			Assert.True(Net(() => Stored().User_Money > money, 10f));
			var account = server.FindAccount(Stored().Player_ID);
			Assert.Equal(310 + 320 + 330, Stored().User_Money - money);
			Assert.Equal(account.Money, Stored().User_Money);
			Assert.Equal(1, Stored().Survive_MaxMission);
			Assert.Equal("win", ExitGame.Instance.victoryROdefeat.spriteName);

			// Between stages: the item panel, a purchase of an empty item, the item into a slot, then on.
			var exit = ExitGame.Instance;
			var change = ChangeItem._instance;
			exit.nextWaveEnemy.SendMessage("OnClick");
			EngineHost.Step();
			Assert.True(exit.equipItem.activeSelf);
			var bomb = change.leftItem[4];
			Main.Instance.Main_Gamedata.gameData.User_Money = 5000;
			bomb.SendMessage("OnClick");
			EngineHost.Step();
			var buy = change.BuyItemPanel.GetComponent<ServivalBuyItem>();
			Assert.True(buy.gameObject.activeSelf);
			Assert.Equal("花费2200钞票", buy.buyExpense.text);
			// + and - change the count and the price.
			buy.addButton.SendMessage("OnClick");
			Assert.Equal("2 花费4400钞票", buy.buyNum.text + " " + buy.buyExpense.text);
			buy.minusButton.SendMessage("OnClick");
			Assert.Equal("1 花费2200钞票", buy.buyNum.text + " " + buy.buyExpense.text);
			buy.buyBn.SendMessage("OnClick");
			Assert.Equal(5000 - 2200, Main.Instance.Main_Gamedata.gameData.User_Money);
			Assert.Equal("1", change.itemLabel[4].text);
			buy.closeButton.SendMessage("OnClick");
			bomb.SendMessage("OnClick");
			EngineHost.Run(0.5f);
			Assert.Equal("0", change.itemLabel[4].text);
			Assert.Equal("6", change.rightItem[0].transform.GetChild(0).GetComponent<UISprite>().spriteName);
			exit.nextWaveEnemy.SendMessage("OnClick");
			EngineHost.Step();
			exit.nextWaveEnemy.SendMessage("OnClick");
			EngineHost.Run(1f);
			Assert.Equal(6, Item.Instance.Item_Box[0]);
			Assert.True(guide.thisGameObject.activeSelf);
			guide.next_Button.SendMessage("OnClick");
			EngineHost.Step(2);
			Assert.Equal(2, waves.phaseNum);
			Assert.Equal(5, AI.Instance.AI_RED);
			// The run's second stage (waves 4-6: 340 + 350 + 360) is paid as its settlement shows it, on the server and in
			// the save.
			Assert.True(EngineHost.RunUntil(() => { KillField(); return waves.progress == succeeROfail.SUCCEED; }, 60f));
			EngineHost.Run(3f);
			money = Main.Instance.Main_Gamedata.gameData.User_Money;
			int paid = account.Money;
			guide.next_Button.SendMessage("OnClick");
			Assert.True(Net(() => Stored().User_Money > money, 10f));
			Assert.Equal(new[] { 1050, 1050, 1050 }, new[] { int.Parse(waves.moneyLabel.text), Stored().User_Money - money, account.Money - paid });
			Assert.Equal(new[] { 2, 2 }, new[] { account.SurviveBest, Stored().Survive_MaxMission });
			// Left for the menu, a new run at stage 2 plays stage 2: its first wave is 5.
			exit.backNewPanel_bn.SendMessage("OnClick");
			Assert.True(Net(() => !CreateEnemyController2._instance && NewUI_Survive.Instance, 30f));
			EngineHost.Run(2f);
			waves = Survive(2);
			EngineHost.Step();
			Servival_Guider._instance.next_Button.SendMessage("OnClick");
			EngineHost.Step(2);
			Assert.Equal(new[] { 2, 5 }, new[] { waves.phaseNum, AI.Instance.AI_RED });
			Assert.Empty(EngineHost.Exceptions);
		}
	}

	[Fact]
	public void A_second_survival_run_refills_the_field_from_its_own_waves_only()
	{
		StartBattle(10001);
		var first = CreateEnemyController2._instance;
		Servival_Guider._instance.next_Button.SendMessage("OnClick");
		// The second wave overfills the field: the rest waits in the first controller's queue.
		Assert.True(EngineHost.RunUntil(() => first.enemyCount_phase > 0, 20f));
		Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
		Assert.True(EngineHost.RunUntil(() => CreateEnemyController2._instance != first && Main.Instance && Main.Instance.Main_Camera, 10f));
		EngineHost.Step();
		Servival_Guider._instance.next_Button.SendMessage("OnClick");
		EngineHost.Step(2);
		Assert.Equal(4, AI.Instance.AI_RED);
		var one = Main.Instance.m_EnemyList_Red.Cast<Tank>().First(e => e);
		one.tank_Killer = 1;
		one.tank_life = 0;
		EngineHost.Step(2);
		Assert.Equal(3, AI.Instance.AI_RED);
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>The day's resource war from the main menu's activity panel (20/2, 15/1), the server's clock
	/// set to local (UTC+8) hour h.</summary>
	static void StartRob(GameServer server, int hour)
	{
		var now = DateTime.UtcNow;
		server.Clock = new DateTime(now.Year, now.Month, now.Day, hour - 8, 0, 0, DateTimeKind.Utc) - now;
		NewPlayer(server);
		Assert.True(Net(() => MessageManager.Instance.Acticity_Kind == (hour < 15 ? "石油" : "黄金"), 5f));
		OpenRob();
	}

	/// <summary>Opens the event panel on the main menu and starts the rob; returns once its battle runs.</summary>
	static void OpenRob()
	{
		NewUI_MainMenu.Instance.MainMenu_HuoDongButton.SendMessage("OnClick");
		EngineHost.Step();
		NewUI_MainMenu.Instance.MainMenu_Acticity_QR.SendMessage("OnClick");
		Assert.True(Net(() => CreateResourceEnemyRule._instance && Main.Instance && Main.Instance.Main_Camera, 30f));
	}

	static Enemy1[] Trucks() { return UnityEngine.Object.FindObjectsOfType<Enemy1>().Where(e => e.Tank_MX == 71 && e.tank_life > 0).ToArray(); }

	[Fact]
	public void Gold_rob_trucks_on_their_road_drop_gold_the_panel_counts_and_the_event_pays_it()
	{
		using (var server = GameServer.Start())
		{
			StartRob(server, 20);
			Assert.Equal(10002, Challenge.Instance.Challenge_MinMission);
			Assert.True(War_UI.Instance.resSp[4].activeSelf);
			Assert.True(EngineHost.RunUntil(() => Trucks().Length > 0, 15f));
			var truck = Trucks()[0];
			var rule = CreateResourceEnemyRule._instance;
			// The first truck drives its road (the other tanks hold their fire): each waypoint it reaches hands it
			// the next, and at "Nav_end" it leaves the field and both truck counters drop.
			var road = UnityEngine.Object.FindObjectsOfType<Navigation>();
			var all = new HashSet<Enemy1>();
			var hops = new List<string>();
			Assert.True(EngineHost.RunUntil(() =>
			{
				foreach (var e in UnityEngine.Object.FindObjectsOfType<Enemy1>()) e.Cannot_Fire = true;
				all.UnionWith(Trucks());
				if (!truck) return true;
				var next = truck.AI_Move_MB;
				if (next && (hops.Count == 0 || hops[hops.Count - 1] != next.name))
				{
					// Handed on where it stands: at a waypoint that leads to its new target.
					Assert.InRange(road.Where(n => n.destination == next).Min(n => Vector3.Distance(n.transform.position, truck.transform.position)), 0f, 3f);
					hops.Add(next.name);
				}
				return false;
			}, 120f));
			Assert.Equal("Nav2 Nav3 Nav_end", string.Join(" ", hops.Distinct()));
			EngineHost.Step();
			all.UnionWith(Trucks());
			int gone = all.Count(t => !t);
			Assert.Equal(10 - gone, rule.resourceEnemyNum);
			Assert.Equal(all.Count - gone, rule.resEnemyNumNow);

			truck = Trucks()[0];
			Kill(truck);
			Assert.True(EngineHost.RunUntil(() => !truck, 5f));
			// The wreck leaves a box of 4-7 gold bars (kind 5); the tank drives over it unless it stands there.
			var gold = UnityEngine.Object.FindObjectsOfType<Box_Gold>().FirstOrDefault();
			if (gold)
			{
				Assert.Equal(5, gold.Box_Gold_Kind);
				Assert.True(Drive(() => gold.transform.position, () => !gold, 30f));
			}
			int bars = War_UI.Instance.Drop_Gold;
			Assert.InRange(bars, 4, 7);
			Assert.Equal("" + bars, Challenge.Instance.robNum.text);

			// The other eight trucks, one every eleven seconds, each destroyed as it comes: the rob is won.
			EngineHost.FrameTime = 0.2f;
			try { Assert.True(EngineHost.RunUntil(() => { foreach (var t in Trucks()) Kill(t); return War_UI.Instance.Result_ZT != 0; }, 150f)); }
			finally { EngineHost.FrameTime = 1f / 30f; }
			Assert.Equal("win", War_UI.Instance.Result_result.spriteName);
			// The takings (trucks destroyed by the road also drop theirs where the tank stands), up to the event's
			// most (20), go into the save and to the server.
			int taken = Math.Min(War_UI.Instance.Drop_Gold, 20);
			Assert.True(taken >= bars);
			Assert.Equal(taken, Stored().User_Gold);
			var account = server.FindAccount(Stored().Player_ID);
			Assert.True(Net(() => account.Event == 0, 5f));
			Assert.Equal(taken, account.Gold);
			Assert.Empty(EngineHost.Exceptions);
		}
	}

	[Fact]
	public void A_rob_given_up_twice_in_one_session_is_settled_on_the_server_each_time()
	{
		using (var server = GameServer.Start())
		{
			StartRob(server, 20);
			var account = server.FindAccount(Stored().Player_ID);
			for (int run = 1; run <= 2; run++)
			{
				if (run == 2)
				{
					Assert.True(EngineHost.RunUntil(() => EngineHost.LoadedScenes.Last() == "NewPanel" && NewUI_MainMenu.Instance, 40f));
					OpenRob();
				}
				Assert.Equal(2, account.Event);
				PauseGame.Instance.gameObject.SendMessage("OnClick");
				ExitGame.Instance.Button1.SendMessage("OnClick");
				Assert.True(Net(() => account.Event == 0, 5f));
			}
			Assert.Empty(EngineHost.Exceptions);
		}
	}

	[Fact]
	public void Oil_rob_waypoints_reroute_wanderers_but_leave_a_tank_chasing_the_player()
	{
		var main = StartBattle(10003);
		Assert.True(EngineHost.RunUntil(() => main.m_EnemyList_Red.Cast<Tank>().Count(e => e && e.Tank_MX != 71) >= 2, 40f));
		var tanks = main.m_EnemyList_Red.Cast<Enemy1>().Where(e => e && e.Tank_MX != 71).Take(2).ToArray();
		var road = UnityEngine.Object.FindObjectsOfType<Navigation>().First(n => n.name == "Nav2");
		var wall = Challenge.Instance.Challenge_Map_RW.transform;
		foreach (var t in tanks) { t.tank_movespeed_0 = 0; t.Cannot_Fire = true; t.out_time = 10; }
		tanks[0].AI_Move_MB = main.Main_Player_Tank0.transform;
		tanks[1].AI_Move_MB = wall;
		foreach (var t in tanks) t.transform.position = road.transform.position;
		EngineHost.Step(2);
		Assert.Equal(main.Main_Player_Tank0.transform, tanks[0].AI_Move_MB);
		Assert.Equal(road.destination, tanks[1].AI_Move_MB);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Survival_time_running_out_fails_the_stage_and_settles_the_waves_reached()
	{
		using (var server = GameServer.Start())
		{
			var waves = StartSurvival(server);
			EngineHost.Step();
			Servival_Guider._instance.next_Button.SendMessage("OnClick");
			int money = Stored().User_Money;
			EngineHost.FrameTime = 0.2f;
			// The enemies hold their fire: the clock, not the tank's death, ends the stage.
			try { Assert.True(EngineHost.RunUntil(() => { foreach (var e in UnityEngine.Object.FindObjectsOfType<Enemy1>()) e.Cannot_Fire = true; return waves.progress == succeeROfail.FAIL && waves.once == 3; }, 200f)); }
			finally { EngineHost.FrameTime = 1f / 30f; }
			Assert.Equal("任务失败", waves.warn.text);
			Assert.True(Net(() => Stored().User_Money > money, 10f));
			Assert.Equal("lost", ExitGame.Instance.victoryROdefeat.spriteName);
			Assert.False(ExitGame.Instance.nextWaveEnemy.activeSelf);
			// Three waves came: the loss reports waves - 1 = 3 of them.
			Assert.Equal(310 + 320 + 330, Stored().User_Money - money);
			Assert.Empty(EngineHost.Exceptions);
		}
	}
}
