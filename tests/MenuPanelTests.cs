// The menu's own jobs without the server (newcomer gift and GM key, stamina countdown, menu tutorial,
// toasts and the queued pop-up), started from the example's menu scene; then the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test here starts from a fresh engine and save folder through the base classes. Most tests
/// write a returning player's save with Returning before the menu opens, so only the newcomer gift
/// test sees a first-time save.
/// </summary>
public class MenuPanelTests : MenuTest
{
	/// <summary>
	/// This is the local position the menu moves the newcomer gift panel to once the gift is taken.
	/// Vector3.zero means the panel is shown, so the tests compare against these two values.
	/// </summary>
	static readonly Vector3 Away = new Vector3(10000, 0, 0);

	/// <summary>The menu scene loaded again, as the next start of the game opens it.</summary>
	static NewPanel Reopen()
	{
		// Loading the scene again with the same save folder builds a new NewPanel that reads the
		// file. Anything the first scene kept only in memory is therefore gone, and the stepped
		// frames let the load and the Start calls run.
		Application.LoadLevel("NewPanel");
		EngineHost.Step(3);
		return NewPanel.Instance;
	}

	/// <summary>Logged in with tank 10, from the title through the garage to its item panel (the bag slots).</summary>
	static NewPanel OpenBag(NewPanel panel)
	{
		// Grade 5 with bars 0, 0, -1, -2 gives two open item slots, one buyable slot and one
		// locked slot. The three clicks go from the title to the main menu, then the garage, then
		// its first button, which opens the item panel.
		LogIn(panel, 5, 0, 0, -1, -2);
		Click(panel.Panel1_Button1);
		Click(NewUI_MainMenu.Instance.MainMenu_TankButton);
		Click(NewUI_Tank.Instance.NewUI_Tank_Button[0]);
		return panel;
	}

	/// <summary>Runs the given seconds in coarse frames of the given length (the menu has no physics step).</summary>
	static void RunCoarse(float seconds, float frame)
	{
		// Both the frame length and the fixed step are set to the coarse frame, so 600 s at 10 s
		// frames is 60 frames. The finally block puts back 1/30 s and the old fixed step even if
		// Run throws, so later frames in the same test keep their normal length.
		float fixedStep = Time.fixedDeltaTime;
		EngineHost.FrameTime = Time.fixedDeltaTime = frame;
		try { EngineHost.Run(seconds); }
		finally { EngineHost.FrameTime = 1f / 30f; Time.fixedDeltaTime = fixedStep; }
	}

	/// <summary>The switch to a battle, as the server's go-ahead for a story mission makes it; the battle scene is left blank.</summary>
	static void IntoBattle()
	{
		// Registering a blank scene under the battle's name makes the switch load a single object
		// named "Battle" and nothing more. BackFromBattle waits for that object.
		EngineHost.RegisterScene("Fight PVP 0", () => new GameObject("Battle"));
		MessageManager.Instance.PVP_kind = "Normal";
		Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
	}

	/// <summary>Back from the battle with the mission passed, as Main ends it.</summary>
	static NewPanel BackFromBattle(Action<GameData> battle)
	{
		// The "Battle" object appears only once the switch has finished loading. After that, the
		// callback edits the live save as a battle would, and Save writes it so the menu reads
		// those values on return.
		Assert.True(EngineHost.RunUntil(() => GameObject.Find("Battle") != null, 5f));
		battle(GameDataManager.Instance.gameData);
		GameDataManager.Instance.Save();
		// Setting Mission_Pass, switching to "NewPanel" and destroying the object tagged "Data"
		// are the steps Main takes when a battle ends. The wait ends when the new menu exists and
		// the blank battle is gone, and two more frames let its Start calls run.
		Screen_QH.Instance.Mission_Pass = true;
		Screen_QH.Instance.Screen_QH_0("NewPanel");
		UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Data"));
		Assert.True(EngineHost.RunUntil(() => NewPanel.Instance && GameObject.Find("Battle") == null, 5f));
		EngineHost.Step(2);
		return NewPanel.Instance;
	}

	[Fact]
	public void Newcomer_gift_shows_until_taken_and_is_added_once()
	{
		// No Returning call is made, so the save still has the gift untaken and its panel sits at
		// the origin. Taking the gift moves the panel Away and scales the sign-in panel to one, so
		// that panel shows next.
		var panel = OpenMenu();
		Assert.Equal(Vector3.zero, panel.NewPlayer_Present.localPosition);
		Click(panel.NewPlayer_Present_Button);
		Assert.Equal(Away, panel.NewPlayer_Present.localPosition);
		Assert.Equal(Vector3.one, panel.newui_sign.transform.localScale);
		Assert.Equal("50000", panel.Money_label.text);
		Assert.Equal("100", panel.Reborn_Coin_label.text);
		var saved = Stored();
		Assert.True(saved.NewPlayer_Present_Get);
		Assert.Equal(new[] { 50000, 50000, 10000, 100 }, new[] { saved.User_Money, saved.User_Medal, saved.User_Gold, saved.ReBorn_Coin });

		// On the next start the gift stays away and the saved money is still 50000, which shows
		// the gift is added only once.
		panel = Reopen();
		Assert.Equal(Away, panel.NewPlayer_Present.localPosition);
		Assert.Equal(50000, Stored().User_Money);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void GM_key_on_the_bag_slots_offers_the_gift_again_and_only_in_its_order()
	{
		// The save starts with the gift already taken, so the only way to clear
		// NewPlayer_Present_Get is the key sequence on the bag slots.
		Returning();
		var panel = OpenBag(OpenMenu());

		// One tap out of place and the key fails.
		foreach (int slot in new[] { 9, 8, 7, 6, 5, 4, 3, 1, 2, 5 }) Click(panel.Panel12_Bag_Box[slot - 1]);
		// The sequence above has 1 and 2 swapped, so the flag stays set and the label does not
		// show the key's text. Slot numbers start at 1, which is why each one is shifted down by
		// one to index the array.
		Assert.True(Stored().NewPlayer_Present_Get);
		Assert.NotEqual("密匙1！", panel.PiLao_label.text);

		// The second attempt runs on a freshly loaded menu and taps the slots in their exact
		// order: 9 down to 1, then 5.
		panel = OpenBag(Reopen());
		foreach (int slot in new[] { 9, 8, 7, 6, 5, 4, 3, 2, 1, 5 }) Click(panel.Panel12_Bag_Box[slot - 1]);
		Assert.Equal("密匙1！", panel.PiLao_label.text);
		Assert.False(Stored().NewPlayer_Present_Get);

		// With the flag cleared, the next start shows the gift again, and taking it leaves the
		// saved money at 50000.
		panel = Reopen();
		Assert.Equal(Vector3.zero, panel.NewPlayer_Present.localPosition);
		Click(panel.NewPlayer_Present_Button);
		Assert.Equal(50000, Stored().User_Money);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Below_the_maximum_the_menu_countdown_adds_a_stamina_every_900_s_shows_and_saves_it()
	{
		// Stamina 40 is below the cap, and the countdown starts with 3 s left. After those 3 s the
		// stamina becomes 41, is saved, and the countdown restarts at 900 s, so the label reads
		// 00:14:5x.
		Returning(d => { d.Mission_Life = 40; d.Mission_Life_time = 3; });
		var panel = OpenMenu();
		Assert.Equal("40", panel.PiLao_label.text);
		EngineHost.Run(3f);
		Assert.Equal("41", panel.PiLao_label.text);
		Assert.Equal(41, Stored().Mission_Life);
		Assert.StartsWith("00:14:5", panel.PiLao_Time_Label.text);

		// Ten-second frames from here: the countdown saves itself every ten seconds.
		RunCoarse(600f, 10f);
		Assert.StartsWith("00:04:5", panel.PiLao_Time_Label.text);
		var saved = Stored();
		Assert.Equal(41, saved.Mission_Life);
		Assert.InRange(saved.Mission_Life_time, 290f, 300f);
		Assert.Equal(DateTime.Now.Day, saved.SaveTime_Day);
		// Another 300 s finishes the countdown, so the stamina rises to 42 on screen and in the
		// file.
		RunCoarse(300f, 10f);
		Assert.Equal("42", panel.PiLao_label.text);
		Assert.Equal(42, Stored().Mission_Life);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Stamina_stays_at_its_cap_of_100_when_the_countdown_runs_out()
	{
		// At the cap of 100 the finished countdown adds nothing and still restarts at 900 s.
		Returning(d => { d.Mission_Life = 100; d.Mission_Life_time = 1; });
		var panel = OpenMenu();
		EngineHost.Run(2f);
		Assert.Equal("100", panel.PiLao_label.text);
		Assert.Equal(100, Stored().Mission_Life);
		Assert.StartsWith("00:14:5", panel.PiLao_Time_Label.text);
	}

	[Fact]
	public void Menu_tutorial_walks_steps_1_to_13_as_the_highlighted_buttons_are_pressed()
	{
		// UI_Learn_Pass -2 marks a first game with only mission 1 reachable. With grade 1, the
		// tank has one open slot.
		Returning(d => { d.UI_Learn_Pass = -2; d.Data_Challenge_MinMission_Max = 1; });
		var panel = OpenMenu();
		LogIn(panel, 1, 0, -2, -2, -2);
		MessageManager.Instance.choose_tank_id = 10;
		var learn = NewUI_Learn.Instance;
		// Shows runs one frame and then checks the tutorial step, the hint text, that the
		// highlight sits on the target's position, and that the tutorial panel is not scaled to
		// zero.
		void Shows(int step, string hint, Component target)
		{
			EngineHost.Step();
			Assert.Equal(step, panel.Learn_ZT);
			Assert.Equal(hint, learn.Girl_Talk_Text.text);
			Assert.Equal(target.transform.position, learn.Light_Button.position);
			Assert.NotEqual(Vector3.zero, learn.transform.localScale);
		}

		// The sign-in panel closed on a first game starts the tutorial battle; back from it, the tutorial starts.
		EngineHost.RegisterScene("Fight PVP 0", () => new GameObject("Battle"));
		// Sign_Start(0) prepares the sign-in panel and SetActive shows it, so its back button can
		// be pressed. Closing it on a first game saves UI_Learn_Pass 0 and mission 0, the tutorial
		// battle.
		panel.newui_sign.Sign_Start(0);
		panel.newui_sign.gameObject.SetActive(true);
		Click(panel.newui_sign.Sign_Back);
		Assert.Equal(0, Stored().UI_Learn_Pass);
		Assert.Equal(0, Stored().Data_Challenge_MinMission);
		panel = BackFromBattle(d => { });
		learn = NewUI_Learn.Instance;
		Assert.Equal(1, Stored().UI_Learn_Pass);
		var map = learn.KH_Mission;
		Shows(1, "点击图标选择关卡", map[1]);
		// Only the highlighted map button keeps its collider, so taps on the other missions are
		// ignored during the step.
		Assert.Equal(new[] { false, true, false }, map.Take(3).Select(b => b.GetComponent<BoxCollider>().enabled));
		Click(map[1].gameObject);
		Assert.Equal(1, Stored().Data_Challenge_MinMission);
		EngineHost.Run(2f);
		Shows(2, "点选一位战友进行助战", panel.Help_Tank_Button[1].transform);
		Click(panel.Help_Tank_Button[1]);
		Shows(3, "进入战斗", panel.Panel17_Button1[5].transform);

		// Mission 1-1 won: the second part of the tutorial.
		IntoBattle();
		// Winning mission 1-1 raises the reachable maximum to 2, and the menu moves the tutorial
		// on to its second part with UI_Learn_Pass 2.
		panel = BackFromBattle(d => d.Data_Challenge_MinMission_Max = 2);
		learn = NewUI_Learn.Instance;
		map = learn.KH_Mission;
		Assert.Equal(2, Stored().UI_Learn_Pass);
		Shows(4, "点击进入坦克工厂", learn.KH_Button[0]);
		Click(learn.KH_Button[0].gameObject);
		Assert.Equal(new Vector3(0, 0, 700), NewUI_Tank.Instance.transform.localPosition);
		Shows(5, "战斗中获得的经验显示在这里", panel.Panel2_Button2[2].transform);
		EngineHost.Run(4f);
		Shows(6, "点这里打开支援界面", NewUI_Tank.Instance.NewUI_Tank_Button[0].transform);
		Click(NewUI_Tank.Instance.NewUI_Tank_Button[0]);
		Shows(7, "选择支援道具【修理】", panel.Panel12_Bag_Box[2].transform);
		Click(panel.Panel12_Bag_Box[2]);
		Shows(8, "点这里关闭支援界面", NewUI_Tank.Instance.Item_Close_Button.transform);
		Click(NewUI_Tank.Instance.Item_Close_Button);
		Shows(9, "点击返回主菜单", NewUI_Tank.Instance.NewUI_BackButton.transform);
		Click(NewUI_Tank.Instance.NewUI_BackButton);
		Shows(10, "点击进入剧情模式", NewUI_MainMenu.Instance.MainMenu_MainButton[0].transform);
		Click(NewUI_MainMenu.Instance.MainMenu_MainButton[0]);
		Shows(11, "点击图标选择关卡", map[2]);
		// The highlight has moved to the third map button, mission 2, and now only that button
		// takes taps.
		Assert.Equal(new[] { false, false, true, false }, map.Take(4).Select(b => b.GetComponent<BoxCollider>().enabled));
		Click(map[2].gameObject);
		Assert.Equal(2, Stored().Data_Challenge_MinMission);
		EngineHost.Run(2f);
		Shows(12, "点选一位战友进行助战", panel.Help_Tank_Button[1].transform);
		Click(panel.Help_Tank_Button[1]);
		Shows(13, "进入战斗", panel.Panel17_Button1[5].transform);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Menu_tutorial_skip_frees_the_buttons_and_it_shows_no_more_nor_after_its_last_part()
	{
		// UI_Learn_Pass 0, together with a Screen_QH that reports a passed mission, makes the menu
		// open as it does after the tutorial battle, at tutorial step 1.
		Returning(d => d.UI_Learn_Pass = 0);
		new GameObject("Screen_QH") { tag = "Screen_QH" }.AddComponent<Screen_QH>().Mission_Pass = true;
		var panel = OpenMenu();
		var learn = NewUI_Learn.Instance;
		Assert.Equal(1, panel.Learn_ZT);
		Assert.False(learn.KH_Mission[0].GetComponent<BoxCollider>().enabled);
		Click(learn.UILearn_Button);
		// Pressing skip destroys the tutorial object, turns every collider on the first map back
		// on, and saves -1.
		Assert.False(learn);
		Assert.True(panel.KH_Collider1.enabled);
		Assert.All(MissionBoxManager.Instance.mmc.kh_mission[0].kh_mission_button, b => Assert.True(b.enabled && b.GetComponent<BoxCollider>().enabled));
		Assert.Equal(-1, Stored().UI_Learn_Pass);

		IntoBattle();
		panel = BackFromBattle(d => { });
		Assert.Equal(0, panel.Learn_ZT);
		Assert.False(NewUI_Learn.Instance);

		// After its second part (2) the tutorial does not come back either.
		IntoBattle();
		// With UI_Learn_Pass 2 saved during the battle, the tutorial object exists but stays
		// scaled to zero, and the step stays 0.
		panel = BackFromBattle(d => d.UI_Learn_Pass = 2);
		Assert.Equal(0, panel.Learn_ZT);
		Assert.Equal(Vector3.zero, NewUI_Learn.Instance.transform.localScale);
		Assert.Equal(2, Stored().UI_Learn_Pass);
	}

	[Fact]
	public void Toasts_alternate_in_two_slots_and_fade_and_the_queued_popup_shows_each_text_in_turn()
	{
		Returning();
		var panel = OpenBag(OpenMenu());
		// The save holds no items here, so each bag tap half a second apart raises the shortage
		// toast. The depths of the two slots differ by ten, so slot 1 draws over slot 0.
		Click(panel.Panel12_Bag_Box[0]);
		EngineHost.Run(0.5f);
		Click(panel.Panel12_Bag_Box[1]);
		Assert.Equal("所选道具数量不足！", panel.Message_Text[0].text);
		Assert.Equal(-400f, panel.Message_BJ[0].localPosition.x, 1);
		Assert.Equal(new[] { 150, 151 }, new[] { panel.Message_BJ[0].GetComponent<UISprite>().depth, panel.Message_Text[0].depth });
		Assert.Equal(new[] { 160, 161 }, new[] { panel.Message_BJ[1].GetComponent<UISprite>().depth, panel.Message_Text[1].depth });
		EngineHost.Run(2f);
		// Two seconds later the toast in slot 0 has slid past x = -1000, out of view.
		Assert.True(panel.Message_BJ[0].localPosition.x <= -1000f);

		var popup = MessageBreakOut.Instance;
		// Both texts are queued at once. The first stays at full alpha after 1 s, and the second
		// replaces it 1.6 s later.
		popup.SetMB_Text("第一条");
		popup.SetMB_Text("第二条");
		EngineHost.Run(1f);
		Assert.Equal("第一条", popup.MB_Text.text);
		Assert.Equal(1f, popup.MB_Text.alpha);
		EngineHost.Run(1.6f);
		Assert.Equal("第二条", popup.MB_Text.text);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Queued_popup_ends_after_a_full_queue_of_ten()
	{
		Returning();
		OpenMenu();
		var popup = MessageBreakOut.Instance;
		// Ten texts fill the queue. Thirty seconds at quarter-second frames is 120 frames, after
		// which the last text has faded to alpha 0, so the pop-up has ended rather than waiting
		// on.
		for (int i = 0; i < 10; i++) popup.SetMB_Text("消息" + i);
		RunCoarse(30f, 0.25f);
		Assert.Equal("消息9", popup.MB_Text.text);
		Assert.Equal(0f, popup.MB_Text.alpha);
		Assert.Empty(EngineHost.Exceptions);
	}
}
