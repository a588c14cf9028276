// Battle set-up, the player's tank, shells and damage, enemy AI, objectives and the end of a mission;
// a story mission from the menu to the battle and back, with the server.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens its own battle through StartBattle, then steers the game by writing fields on
/// its singletons and tanks directly and stepping EngineHost frames; the assertions read those
/// fields, the hit texts and the spawned clones back.
/// </summary>
public class BattleTests : BattleTest
{
	/// <summary>
	/// Touch points are fixed fractions of a 1280x720 screen: the left pad sits at (217.6, 180) and
	/// drives the tank, and the right pad at (1062.4, 180) fires.
	/// </summary>
	static readonly Vector2 LeftPad = new Vector2(0.17f * 1280, 0.25f * 720), RightPad = new Vector2(0.83f * 1280, 0.25f * 720);

	/// <summary>
	/// Unity's bool conversion on UnityEngine.Object is false for destroyed objects, so the Where
	/// drops tanks that are still listed but already destroyed.
	/// </summary>
	static Enemy1[] Enemies() { return Main.Instance.m_EnemyList_Red.Cast<Enemy1>().Where(e => e).ToArray(); }

	/// <summary>Runs until enemies are on the field, then stops the spawns and keeps every AI tank from moving or
	/// firing.</summary>
	internal static Enemy1[] HoldEnemies(int count)
	{
		// The assertion fails the test if fewer than count enemies arrive within 40 seconds.
		Assert.True(EngineHost.RunUntil(() => Enemies().Length >= count, 40f));
		// Zeroing both caps stops further spawns, so later counts and loot checks see only the
		// tanks held here.
		AI.Instance.AI_RED_MAX = AI.Instance.AI_BLUE_MAX = 0;
		// FindObjectsOfType reaches every Enemy1 in the scene, including any not in the red list.
		foreach (var e in Object.FindObjectsOfType<Enemy1>()) { e.tank_movespeed_0 = 0; e.Cannot_Fire = true; }
		// The list is read again after freezing, so it can hold more than count if extra tanks
		// arrived while waiting.
		return Enemies();
	}

	/// <summary>Destroys the enemies as they arrive, as the player would, until count are down. The player first
	/// moves 8 off its start (a spawn point), so it picks up none of their loot.</summary>
	internal static void KillEnemies(int count)
	{
		Main.Instance.Main_Player_Tank0.transform.position += new Vector3(0, 0, -8);
		for (int n = 0; n < count; n++)
		{
			Enemy1 enemy = null;
			// The lambda assigns enemy as a side effect, so when RunUntil succeeds, enemy is the
			// first listed tank that still has life; a tank zeroed on the previous pass but not
			// yet removed is skipped by the life check.
			Assert.True(EngineHost.RunUntil(() => (enemy = Enemies().FirstOrDefault(e => e.tank_life > 0)) != null, 40f));
			enemy.tank_Killer = 1;
			// Zero life with a killer set leaves the tank's own update to run its death path,
			// which counts toward the goal.
			enemy.tank_life = 0;
		}
		// Two frames let the last death be handled before the caller reads the results.
		EngineHost.Step(2);
	}

	[Fact]
	public void Mission_layout_goals_spawn_points_and_goal_texts()
	{
		// By StartBattle's formula, mission 9 falls in chapter (9-1)/5+1 = 2.
		StartBattle(9);
		EngineHost.Run(1f);
		var rw = Challenge.Instance.Challenge_Map_RW;
		Assert.Equal("PlaceNew9(Clone)", rw.name);
		Assert.Equal(new Vector3(18.50449f, -0.16f, 3.955857f), rw.transform.position);
		Assert.Equal(15, Challenge.Instance.Challenge_Kill);
		Assert.Equal(180f, Challenge.Instance.time_Max);
		// The clock counts down from time_Max, so after one second of running it lies between 170
		// and 180.
		Assert.InRange(WarTime.Instance.WarTime_time1, 170f, 180f);
		Assert.True(NewBornManage.Instance.NewBorn_OK);
		Assert.Equal("NewBornB8", NewBornManage.Instance.NewBorn_Place[15].name);
		Assert.Equal("摧毁15个敌军:0/15 ", Challenge.Instance.Challenge_Text[1].text);
		Assert.Equal("X2", Challenge.Instance.Challenge_Text[3].text);
		// Only the first four characters are compared, so the text must read 2 minutes and 50 to
		// 59 seconds, which matches the 170..180 range above.
		Assert.Equal("02:5", WarTime.Instance.guitext.text.Substring(0, 4));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Pads_drive_and_turn_the_tank_fire_and_show_the_reload()
	{
		var main = StartBattle(1);
		EngineHost.Run(2f);
		var player = main.Main_Player_Tank0;
		var from = player.transform.position;
		// The touch begins on the pad and is then held 60 pixels higher for two seconds; by then
		// the tank must be more than 0.5 away from where it started.
		EngineHost.SetTouches(new Touch(LeftPad, TouchPhase.Began));
		EngineHost.Step();
		EngineHost.SetTouches(new Touch(new Vector2(LeftPad.x, LeftPad.y + 60), TouchPhase.Moved));
		EngineHost.Run(2f);
		Assert.True(Vector3.Distance(from, player.transform.position) > 0.5f);
		// Ending the touch and then clearing the list one frame later releases the pad before the
		// fire check.
		EngineHost.SetTouches(new Touch(new Vector2(LeftPad.x, LeftPad.y + 60), TouchPhase.Ended));
		EngineHost.Step();
		EngineHost.SetTouches();
		EngineHost.Run(1f);

		// Comparing the shell count before and after the tap, rather than expecting exactly one,
		// allows for shells already in the scene.
		int shells = Object.FindObjectsOfType<Bullet0>().Length;
		EngineHost.SetTouches(new Touch(RightPad, TouchPhase.Began));
		EngineHost.Step();
		EngineHost.SetTouches(new Touch(RightPad, TouchPhase.Ended));
		EngineHost.Step();
		EngineHost.SetTouches();
		Assert.True(Object.FindObjectsOfType<Bullet0>().Length > shells);
		var reload = Object.FindObjectOfType<ReLoading>();
		// The reload fraction is below 1 straight after firing; 1.5 seconds later the text must
		// show completion.
		Assert.True(reload.Reloading_100 < 1f);
		Assert.Equal("装填弹药中", reload.ReLoading_Text.text);
		EngineHost.Run(1.5f);
		Assert.Equal("装填完成", reload.ReLoading_Text.text);
	}

	/// <summary>Fires the shell of the given owner's tank at the target from 1.5 ahead of it; a solid one meets
	/// the target as a collision instead of a trigger.</summary>
	static void Shoot(Tank owner, Transform target, bool solid = false)
	{
		// The owner is set on the tank's shell prefab itself, before Instantiate clones it.
		owner.tank_bullet0.Master_Set(owner);
		// The clone appears 0.3 up and 1.5 along +z from the target's position, with identity
		// rotation.
		var shell = Object.Instantiate(owner.tank_bullet0, target.position + new Vector3(0, 0.3f, 1.5f), Quaternion.identity);
		// A trigger collider reports through trigger callbacks and a solid one through collisions;
		// Build_new reacts only to collisions.
		shell.GetComponent<BoxCollider>().isTrigger = !solid;
		// Ten frames give the shell time to reach the target and the hit time to resolve before
		// the caller reads life.
		EngineHost.Step(10);
	}

	/// <summary>
	/// Clones are found by Unity's default "(Clone)" name suffix, so a renamed clone is not
	/// counted.
	/// </summary>
	static int Spawned(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name + "(Clone)"); }

	[Fact]
	public void A_shell_damages_the_enemy_it_hits_a_shield_stops_it_some_glance_off_or_crit()
	{
		var main = StartBattle(1);
		var enemy = HoldEnemies(1)[0];
		// Its probe box (Enemy1_JC, which reports to the tank too) is kept out of the shells' way: each shell meets the hull alone.
		enemy.Enemy1_JC_1.boxcollider.enabled = false;
		var player = main.Main_Player_Tank0;
		// The player is placed 4 along +z from the enemy, and two seconds pass before the first
		// life reading.
		player.transform.position = enemy.transform.position + new Vector3(0, 0, 4);
		EngineHost.Run(2f);
		int life = enemy.tank_life;
		Shoot(player, enemy.transform);
		Assert.True(enemy.tank_life < life);

		// The tank raises its shield in its next frame.
		enemy.tank_dun_time = 5;
		EngineHost.Step();
		life = enemy.tank_life;
		Shoot(player, enemy.transform);
		// Under the shield, life stays exactly equal and the hit text reports the immunity.
		Assert.Equal(life, enemy.tank_life);
		Assert.Contains("免疫(护盾)", HitTexts());
		// Clearing the shield and stepping once drops it before the glance check.
		enemy.tank_dun_time = 0;
		EngineHost.Step();

		// Bullet_Out 1 turns the hits into glances; it is reset to 0 once the glance check is
		// done.
		enemy.Bullet_Out = 1;
		life = enemy.tank_life;
		// Hit texts already on screen are set aside, so only texts from this shot are examined.
		var shown = Object.FindObjectsOfType<World_UI_HitTS>();
		Shoot(player, enemy.transform);
		// A glanced shell flies on turned 10..39 degrees and may meet the tank again: each glance takes 30% of the power.
		var glances = Object.FindObjectsOfType<World_UI_HitTS>().Except(shown)
			.Where(h => Vector3.Distance(h.transform.position, enemy.tank_Mass.position) < 2).Select(h => h.hitts_text).ToArray();
		// Only texts within 2 of the tank's centre of mass count, which leaves out other markers
		// that appeared during the ten frames.
		Assert.NotEmpty(glances);
		Assert.All(glances, t => Assert.EndsWith("(弹开)", t));
		// Each text starts with the negated damage before the bracket, so "-9(...)" parses to 9.
		var taken = glances.Select(t => -int.Parse(t.Substring(0, t.IndexOf('(')))).ToArray();
		// The cap is 30% of power truncated, plus 30% headroom: power 30 gives (int)9.0 = 9, and
		// 9*13/10 = 11.
		Assert.All(taken, d => Assert.InRange(d, 1, (int)(player.tank_power * 0.3f) * 13 / 10));
		// Life lost must equal the sum of the glances, so no other damage reached the tank during
		// the shot.
		Assert.Equal(life - enemy.tank_life, taken.Sum());
		enemy.Bullet_Out = 0;
		// Crits are random, so the loop fires up to 40 shots, refilling life to 10000 each time so
		// the tank survives, and stops once any crit text exists.
		for (int i = 0; i < 40 && !HitTexts().Any(t => t.EndsWith("(击穿!)")); i++)
		{
			enemy.tank_life = 10000;
			Shoot(player, enemy.transform);
		}
		Assert.Contains(HitTexts(), t => t.EndsWith("(击穿!)"));
	}

	static string[] HitTexts() { return Object.FindObjectsOfType<World_UI_HitTS>().Select(h => h.hitts_text).ToArray(); }

	[Fact]
	public void Shells_hit_chests_oil_cans_trees_boxes_and_the_older_buildings()
	{
		// The mission 3 map supplies the chest, can, tree, box, buildings and depot used below.
		var main = StartBattle(3);
		var enemy = HoldEnemies(1)[0];
		var player = main.Main_Player_Tank0;
		Shoot(player, Object.FindObjectOfType<Chest>().transform);
		// Spawned counts every blast clone in the scene, so exactly one means a single chest
		// broke.
		Assert.Equal(1, Spawned("Chest_Boom"));

		var can = Object.FindObjectOfType<Can>();
		Shoot(player, can.transform);
		Assert.True(EngineHost.RunUntil(() => !can, 1f));
		// The burst from the can is a shell clone owned by the player, so whatever it hits counts
		// as the player's.
		Assert.Contains(Object.FindObjectsOfType<Bullet5_5>(), b => b.name == "Can_Bullet5_5(Clone)" && b.Bullet_Master == player);

		var tree = Object.FindObjectOfType<L_Tree>();
		Shoot(player, tree.transform);
		// The tree first lies flat at an x rotation of 90 and is then removed within another three
		// seconds.
		Assert.True(EngineHost.RunUntil(() => tree.transform.eulerAngles.x == 90, 3f));
		Assert.True(EngineHost.RunUntil(() => !tree, 3f));

		// The player's spinning box and the enemy depot (Build_new, side 2) take no shells of their own side.
		var box = Object.FindObjectOfType<M_BOX5>();
		Shoot(player, box.transform);
		Assert.Equal(10, box.m_box5_life);
		// After the player's shell leaves the box at 10 life, ten enemy shells destroy it.
		for (int i = 0; i < 10; i++) Shoot(enemy, box.transform);
		Assert.False(box);

		EngineHost.Run(1.1f);
		Shoot(player, Object.FindObjectOfType<NewBuild>().transform);
		Assert.Equal(1, Spawned("Hit"));

		var hut = Object.FindObjectOfType<Building1>();
		Shoot(player, hut.transform);
		Assert.Equal(38, hut.build_life);
		Assert.Equal(1, Spawned("Fire"));
		// The loop is bounded at 40 shots, so a hut that never breaks fails the next assertion
		// instead of hanging.
		for (int i = 0; i < 40 && hut; i++) Shoot(player, hut.transform);
		Assert.False(hut);

		// Build_new takes shells only as collisions.
		var depot = Object.FindObjectOfType<Build_new>();
		Shoot(enemy, depot.transform, true);
		// The enemy's shell leaves the depot at 100, and the player's then takes it to 90.
		Assert.Equal(100, depot.BuildLife);
		Shoot(player, depot.transform, true);
		Assert.Equal(90, depot.BuildLife);
		for (int i = 0; i < 10 && depot.BuildDestroy < 5; i++) Shoot(player, depot.transform, true);
		// At the last stage, the first child is the last wreck model and the parent's box collider
		// has shrunk to zero size.
		Assert.Equal("Build01_04(Clone)", depot.transform.GetChild(0).name);
		Assert.Equal(Vector3.zero, depot.transform.parent.GetComponent<BoxCollider>().size);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Shells_take_a_building_through_its_damage_stages_to_destroyed()
	{
		var main = StartBattle(4);
		EngineHost.Run(1f);
		var build = Challenge.Instance.BuildB_Transform[0];
		Shoot(main.Main_Player_Tank0, build.transform);
		// Starting from 100 (the sides test sees 100 after an own-side shot), one shell takes 5.
		Assert.Equal(95, build.BuildLife);
		for (int i = 0; i < 6; i++) Shoot(main.Main_Player_Tank0, build.transform);
		Assert.Equal(BuildState.TwoDestroy, build.BuildDestroy);
		Assert.Equal("Build02_01(Clone)", build.transform.GetChild(0).name);
		while (build.BuildDestroy != BuildState.FiveDestroy) Shoot(main.Main_Player_Tank0, build.transform);
		// Reaching the fifth stage marks the enemy-building goal as met and rewrites the third
		// goal line.
		Assert.Equal(1, Challenge.Instance.EnemyBuild_Over);
		Assert.Contains("摧毁敌方岸防炮", Challenge.Instance.Challenge_Text[2].text);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Sides_shells_spare_their_own_side_and_a_lost_player_without_spares_loses()
	{
		var main = StartBattle(4);
		var enemy = HoldEnemies(1)[0];
		EngineHost.Run(2f);
		var build = Challenge.Instance.BuildB_Transform[0];
		// Enemy shells leave a building of their own side and the tank that fired them unharmed.
		Shoot(enemy, build.transform);
		Assert.Equal(100, build.BuildLife);
		int life = enemy.tank_life;
		Shoot(enemy, enemy.transform);
		Assert.Equal(life, enemy.tank_life);

		// With no respawns left, the respawn prompt appears but its button shows that it cannot be
		// used.
		Challenge.Instance.Challenge_Reborn = 0;
		// The killer field holds a tank ID, so this death is credited to the held enemy.
		main.Main_Player_Tank0.tank_Killer = enemy.Tank_ID;
		main.Main_Player_Tank0.tank_life = 0;
		EngineHost.Step(2);
		Assert.True(main.Reborn_Message);
		Assert.Equal("无法使用", main.Reborn_Button_Text.text);
		// CC_result 2 goes with the lost sprite, as in the clock test.
		Assert.True(EngineHost.RunUntil(() => Screen_QH.Instance.CC_result == 2, 11f));
		Assert.Equal("lost", War_UI.Instance.Result_result.spriteName);
		// Slot 3 is mission 4's star slot, since mission n uses n-1 (mission 1 stores at 0 in the
		// win test); a loss stores 0.
		Assert.Equal(0, Stored().Mission_Result_Star[3]);
	}

	[Fact]
	public void Clock_running_out_before_the_goal_loses()
	{
		StartBattle(1);
		// The clock is cut only after Girl_Talk_0 has cleared, which must happen within 12
		// seconds.
		Assert.True(EngineHost.RunUntil(() => !Girl_Talk.Instance.Girl_Talk_0, 12f));
		// Leaving 0.1 seconds runs the clock out within three frames while the kill goal is still
		// unmet.
		WarTime.Instance.WarTime_time1 = 0.1f;
		EngineHost.Step(3);
		Assert.Equal(2, Screen_QH.Instance.CC_result);
		Assert.Equal("lost", War_UI.Instance.Result_result.spriteName);
	}

	[Fact]
	public void Enemies_spawn_and_a_kill_drops_loot_and_writes_the_feed()
	{
		var main = StartBattle(1);
		Assert.True(EngineHost.RunUntil(() => Enemies().Length > 0, 40f));
		var first = Enemies()[0].transform.position;
		var spawns = NewBornManage.Instance.NewBorn_Place.Take(3).Select(p => p.transform.position).ToArray();
		// The first enemy must stand within 8 units, measured on the x-z plane, of one of the
		// first three spawn places.
		Assert.Contains(spawns, p => Vector2.Distance(new Vector2(p.x, p.z), new Vector2(first.x, first.z)) < 8f);
		var enemies = HoldEnemies(3);
		// A kill drops a loot box, or on 2 % of kills a crate spawner (BOX0) that leaves a supply crate (Box) instead
		// (Enemy1.cs:526-533).
		System.Func<int> loot = () => Object.FindObjectsOfType<Box_Gold>().Length + Object.FindObjectsOfType<Box>().Length;
		// The loot count covers both box kinds, so either outcome of a kill adds exactly one.
		int before = loot();
		enemies[0].tank_Killer = 1;
		enemies[0].tank_life = 0;
		EngineHost.Step(2);
		Assert.Equal(before + 1, loot());
		Assert.Contains("击毁了" + enemies[0].Tank_Name, Kill_Message.Instance.KM_GUIText[0].text);
		// The goal line now counts 1 of 10 kills.
		Assert.Equal("摧毁10个敌军:1/10 ", Challenge.Instance.Challenge_Text[1].text);
	}

	[Fact]
	public void Meeting_the_goal_wins_rates_stars_saves_and_returns_to_the_menu()
	{
		var main = StartBattle(1);
		// Mission 1's goal is 10 kills.
		KillEnemies(10);
		Assert.Equal("win", War_UI.Instance.Result_result.spriteName);
		Assert.Equal(3, Challenge.Instance.star);
		var saved = Stored();
		Assert.Equal(3, saved.Mission_Result_Star[0]);
		// Winning mission 1 raises the highest open mission to 2.
		Assert.Equal(2, saved.Data_Challenge_MinMission_Max);
		// The stored money equals the reward listed for the first GD_GD_C0 entry.
		Assert.Equal(GameDictionary.Instance.GD_GD_C0[0].Maps_Money, saved.User_Money);
		Assert.True(Screen_QH.Instance.Mission_Pass);
		// The result panel must reach state 11 before its back button is used.
		Assert.True(EngineHost.RunUntil(() => War_UI.Instance.Result_ZT == 11, 20f));
		// SendMessage calls the button's OnClick handler directly, without a pointer.
		War_UI.Instance.BackBackButton.SendMessage("OnClick");
		EngineHost.Step(2);
		Assert.Equal("NewPanel", Screen_QH.Instance.loadName);
		// Skip(2) leaves out the first two loads, so the match is the loading scene after the
		// battle.
		Assert.Contains("Load", EngineHost.LoadedScenes.Skip(2));

		// A guard mission (2-3) is won by holding its headquarters to the end of the clock, rated on its life.
		StartBattle(8);
		Assert.True(EngineHost.RunUntil(() => !Girl_Talk.Instance.Girl_Talk_0, 12f));
		WarTime.Instance.WarTime_time1 = 0.1f;
		Assert.True(EngineHost.RunUntil(() => War_UI.Instance.Result_ZT == 11, 20f));
		// The third star line reports the headquarters-life goal as met.
		Assert.Equal("  ■ 指挥部血量50%以上(完成)", War_UI.Instance.Result_Star_Label[2].text);
		Assert.Empty(EngineHost.Exceptions);
	}
}

// Against the server stand-in: a story mission started from the menu, won, reported and back to the menu.
public class StoryMissionTests : ServerTest
{
	[Fact]
	public void A_won_mission_is_reported_gives_tank_exp_and_the_menu_shows_the_next_mission()
	{
		// The name label changes only after the server replies to the naming request.
		var panel = Register("rookie");
		var account = server.FindAccount("rookie");
		panel.SetPlayerName_Label.text = "雷狼K7";
		Click(panel.SetPlayerName_Button);
		Assert.True(WaitFor(() => panel.Player_Name_Label.text == "雷狼K7"));
		Click(panel.Panel1_Button1);
		EngineHost.Run(2f);
		Click(NewUI_MainMenu.Instance.MainMenu_MainButton[0]);
		Click(MissionBoxManager.Instance.mmc.kh_mission[0].kh_mission_button[0].gameObject);
		// Choosing the first mission of the first chapter opens panel state 17, whose sixth button
		// starts the battle.
		Assert.Equal(17, panel.NewPanel_ZT);
		Click(panel.Panel17_Button1[5]);
		Assert.True(WaitFor(() => Main.Instance && Main.Instance.Main_Camera, 15f));
		// Starting the mission leaves stamina at 99 on both the server and the save, and the
		// server records mission 1.
		Assert.Equal(99, account.Stamina);
		Assert.Equal(1, account.Mission);
		Assert.Equal(99, Stored().Mission_Life);

		// Loot boxes picked up on the way: 5 energy, 5 medals, 5 money and 5 gold go to the save as to the server.
		var loot = new[] { 1, 3, 4, 5 }.Select(k => { var b = Object.Instantiate(TX_Manage.Instance.TX_Box_Gold, AI.Instance.transform.position, Quaternion.identity); b.Box_Gold_Kind = k; return b; }).ToArray();
		// One frame passes before Num and position are overwritten; the boxes are then placed on
		// the player so their pickup runs in the next two frames.
		EngineHost.Step();
		foreach (var b in loot) { b.Box_Gold_Num = 5; b.transform.position = Main.Instance.Main_Player_Tank0.transform.position; }
		EngineHost.Step(2);
		// KillEnemies is internal static, so this class reuses the battle helper's kill loop.
		BattleTests.KillEnemies(10);
		Assert.True(WaitFor(() => account.Stars.Count == 1));
		Assert.Equal(3, account.Stars[0]);
		var tank = account.Tanks.Find(t => t.TankId == 11);
		// Tank ID 11 maps to index 10 of the save arrays (ID minus 1), and 230 experience gives
		// grade 2 both in the save and in MessageManager.
		Assert.Equal(230, tank.Exp);
		Assert.True(WaitFor(() => Stored().Player_Tank_Exp[10] == 230));
		Assert.Equal(2, Stored().Player_Tank_Level[10]);
		Assert.Equal(2, MessageManager.Instance.Get_user_tank_there(10).grade);
		Assert.True(EngineHost.RunUntil(() => War_UI.Instance.Result_ZT == 11, 20f));
		Click(War_UI.Instance.BackBackButton);
		// The wait is for a new NewPanel, not the one kept from before the battle.
		Assert.True(WaitFor(() => NewPanel.Instance && NewPanel.Instance != panel, 10f));
		EngineHost.Step(3);
		panel = NewPanel.Instance;
		// The full scene sequence is menu, loading, battle, loading, menu.
		Assert.Equal(new[] { "NewPanel", "Load", "Fight PVP 0", "Load", "NewPanel" }, EngineHost.LoadedScenes);
		Assert.Equal(new Vector3(0, -65, 700), panel.KH_transform.localPosition);
		Assert.Equal(205, account.Money);
		// After the pickups and the reward, the server and the save must agree on medal, money,
		// gold and stamina.
		Assert.Equal(new[] { account.Medal, account.Money, account.Gold, account.Stamina }, new[] { Stored().User_Medal, Stored().User_Money, Stored().User_Gold, Stored().Mission_Life });
		Assert.Equal(99, account.Stamina);
		Assert.Equal("" + account.Stamina, panel.PiLao_label.text);
		Assert.Equal("" + account.Money, panel.Money_label.text);
		// One mission at three stars gives 3 of 60.
		Assert.Equal("3/60", MissionBoxManager.Instance.All_Star.text);
		var next = MissionBoxManager.Instance.mmc.kh_mission[0].kh_mission_button[1];
		// The second mission's button shows its zero-star sprite.
		Assert.Equal("关卡星0", next.GetComponent<UISprite>().spriteName);

		// The session still talks to the server: the next mission starts (past the menu tutorial, skipped).
		Click(NewUI_Learn.Instance.UILearn_Button);
		Click(next.gameObject);
		Click(panel.Panel17_Button1[5]);
		Assert.True(WaitFor(() => account.Mission == 2));
		Assert.True(WaitFor(() => !Net_wait.Instance.ZT));
		Assert.Empty(EngineHost.Exceptions);
	}
}
