// The start, the loading screen, save data.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the start-up flow through EngineHost: how the Logo scene handles an outdated or current
/// save, its three buttons, the Load scene's progress bar and timed hand-off, GameDataManager
/// persistence, and GameData ranking order. Each test sets up data, registers the scenes it needs,
/// then advances the clock with Step, Run or RunUntil. It then checks the Logo, Load or Screen_QH
/// objects, or reads the stored save back through Stored.
/// </summary>
public class StartTests : GameTest
{
	[Fact]
	public void Logo_reports_a_stale_save_resets_it_and_hands_over_to_the_menu()
	{
		// The save is written with a version other than LogoScene.VERSION and with non-default
		// money and stars, so the reset shows as those fields returning to zero.
		var old = new GameDataManager();
		old.Load();
		old.gameData.Game_Version = "0.9";
		old.gameData.User_Money = 500;
		old.gameData.Mission_Result_Star[3] = 3;
		old.Save();
		EngineHost.RegisterScene("Logo", () => LogoScene.Build());
		EngineHost.StartScene("Logo");

		// After five seconds the message is shown and the save is reset, but loadName is not yet
		// "NewPanel", so the hand-off to the menu has not started.
		EngineHost.Run(5f);
		Assert.Contains("存档数据已过期", Logo.Instance.guitext0.text);
		Assert.Contains("自动重置存档数据", Logo.Instance.guitext0.text);
		var saved = Stored();
		Assert.Equal(LogoScene.VERSION, saved.Game_Version);
		Assert.Equal(0, saved.User_Money);
		Assert.Equal(0, saved.Mission_Result_Star[3]);
		Assert.Equal(100, saved.Mission_Life);
		Assert.NotEqual("NewPanel", Screen_QH.Instance.loadName);

		// RunUntil waits up to ten more seconds, and the clock check below requires that Load
		// opens only after more than 11.9 seconds in total.
		Assert.True(EngineHost.RunUntil(() => EngineHost.LoadedScenes.Contains("Load"), 10f));
		Assert.Equal("NewPanel", Screen_QH.Instance.loadName);
		Assert.True(Time.time > 11.9f);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Logo_buttons_go_now_reset_and_open_the_web_page()
	{
		// A save of this version is kept at the start; only the reset button clears it.
		var current = new GameDataManager();
		current.Load();
		current.gameData.Game_Version = LogoScene.VERSION;
		current.gameData.User_Money = 500;
		current.Save();
		EngineHost.RegisterScene("Logo", () => LogoScene.Build());
		EngineHost.StartScene("Logo");
		// One step lets Logo start, and money still reading 500 shows that a current-version save
		// is not reset.
		EngineHost.Step();
		var logo = Logo.Instance;
		Assert.Equal(500, Stored().User_Money);
		// Money is changed through Logo's own manager, so the reset button's clear to zero can be
		// seen.
		logo.Logo_GameData.gameData.User_Money = 70;
		logo.Logo_GameData.Save();

		// Button1 is pressed last because it starts the switch to the Load scene.
		PressUntilGone(logo.Logo_Button2);
		Assert.Equal(0, Stored().User_Money);
		PressUntilGone(logo.Logo_Button3);
		Assert.Single(EngineHost.OpenedUrls);
		PressUntilGone(logo.Logo_Button1);
		Assert.True(EngineHost.RunUntil(() => EngineHost.LoadedScenes.Contains("Load"), 1f));
		Assert.Equal("NewPanel", Screen_QH.Instance.loadName);
	}

	/// <summary>A click on a Logo button, which removes itself afterwards.</summary>
	static void PressUntilGone(MY_Button button)
	{
		Press(button);
		// Eleven steps let the click run and the button destroy itself; Assert.False passes
		// because a destroyed Unity object converts to false.
		EngineHost.Step(11);
		Assert.False(button);
	}

	[Fact]
	public void Loading_fills_the_bar_and_opens_the_scene_one_second_after_full()
	{
		// The tagged Screen_QH is made by hand, and the last check shows it survives the scene
		// change while Load is destroyed.
		var keep = new GameObject("Screen_QH") { tag = "Screen_QH" }.AddComponent<Screen_QH>();
		EngineHost.RegisterScene("Load", () => LoadScene.Build());
		EngineHost.RegisterScene("NewPanel", () => new GameObject("Menu"));
		keep.Screen_QH_0("NewPanel");
		EngineHost.Step(2);
		var load = Object.FindObjectOfType<Load>();
		Assert.StartsWith("■", load.TS1.text);
		Assert.Equal("加载中", load.T1.text);

		Assert.True(EngineHost.RunUntil(() => load.progress >= 1f, 5f));
		float full = Time.time;
		Assert.Equal(205, load.Load_Tiao.rightAnchor.absolute);
		Assert.Equal("加载完成", load.T1.text);
		Assert.True(EngineHost.RunUntil(() => GameObject.Find("Menu") != null, 3f));
		// The menu must appear 0.95 to 1.2 seconds after the bar fills.
		Assert.InRange(Time.time - full, 0.95f, 1.2f);
		Assert.False(load);
		Assert.True(keep);
	}

	[Fact]
	public void Save_data_round_trips_through_the_file_and_starts_fresh_without_one()
	{
		// With no save written yet, Stored gives defaults: First_Game is set and the arrays have
		// the same lengths as a new GameData.
		var fresh = Stored();
		Assert.True(fresh.First_Game);
		Assert.Equal(new GameData().Mission_Result_Star.Length, fresh.Mission_Result_Star.Length);

		var manager = new GameObject("GameDataManager") { tag = "GameDataManager" }.AddComponent<GameDataManager>();
		manager.Load();
		manager.gameData.User_Gold = 42;
		manager.gameData.Player_Tank_Level[19] = 7;
		manager.gameData.Result_Name[0] = "A";
		manager.Save();
		var back = Stored();
		Assert.Equal(42, back.User_Gold);
		Assert.Equal(7, back.Player_Tank_Level[19]);
		// This shows the round trip neither truncates nor pads the array.
		Assert.Equal(fresh.Player_Tank_Level.Length, back.Player_Tank_Level.Length);
		Assert.Equal("A", back.Result_Name[0]);
	}

	[Fact]
	public void Ranking_sorts_by_kills_then_deaths_and_puts_cleared_rows_last()
	{
		var data = new GameData();
		// After DELETE, unused rows hold a kill count of -1, and PX sorts them after the three
		// filled rows.
		data.DELETE();
		data.Result_Name[4] = "few"; data.Result_Kill[4] = 1;
		data.Result_Name[6] = "slow"; data.Result_Kill[6] = 5; data.Result_Dead[6] = 2;
		// The tie at five kills is broken by fewer deaths, so best (one death) ranks above slow
		// (two), and few (one kill) comes third.
		data.Result_Name[9] = "best"; data.Result_Kill[9] = 5; data.Result_Dead[9] = 1;
		data.PX();
		Assert.Equal(new[] { "best", "slow", "few" }, data.Result_Name.Take(3));
		Assert.Equal(-1, data.Result_Kill[3]);
	}
}
