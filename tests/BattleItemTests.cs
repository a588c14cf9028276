// Pickups, the item bar and skills, revive, pause and exit, the camera, minimap and overlays.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleItemTests : BattleTest
{
	static readonly Vector2 LeftPad = new Vector2(0.17f * 1280, 0.25f * 720);

	/// <summary>Runs until enemies are on the field, then keeps them from moving or firing.</summary>
	static Enemy1[] HoldEnemies(int count)
	{
		Assert.True(EngineHost.RunUntil(() => Main.Instance.m_EnemyList_Red.Cast<Enemy1>().Count(e => e) >= count, 40f));
		var enemies = Main.Instance.m_EnemyList_Red.Cast<Enemy1>().Where(e => e).ToArray();
		foreach (var e in enemies) { e.tank_movespeed_0 = 0; e.Cannot_Fire = true; }
		return enemies;
	}

	/// <summary>The item notices over a tank, by kind.</summary>
	static int[] Notices(Tank tank)
	{
		return Object.FindObjectsOfType<Item_Message>().Where(m => m.IM_Parent == tank.tank_Mass).Select(m => m.IM_kind).OrderBy(k => k).ToArray();
	}

	/// <summary>A supply crate of the given kind dropped through the crate spawner (BOX0) at a place.</summary>
	static void DropCrate(int kind, Vector3 at)
	{
		var box0 = TX_Manage.Instance.TX_HongZha_KT.KT_Box.GetComponent<BOX0>();
		box0.X = kind;
		box0.isPlayerCall = true;
		Object.Instantiate(box0, at, Quaternion.identity);
	}

	[Fact]
	public void Crates_change_the_tank_and_loot_boxes_add_to_the_takings()
	{
		var main = StartBattle(1);
		// No new tanks: one driving onto the copter's crate takes it unseen, one killed drops a second loot box.
		BattleTests.HoldEnemies(1);
		var player = main.Main_Player_Tank0;
		player.tank_life = 10;
		DropCrate(3, player.transform.position);
		DropCrate(2, player.transform.position + new Vector3(0.2f, 0, 0));
		DropCrate(5, player.transform.position - new Vector3(0.2f, 0, 0));
		EngineHost.Step(3);
		Assert.Equal(player.tank_life_0, player.tank_life);
		Assert.True(player.tank_fireup_time > 9f);
		Assert.Equal(0.3f, player.tank_firetime_0);
		Assert.True(player.tank_dun_time > 9f);
		Assert.NotNull(player.GetComponentInChildren<Tank_Dun>());
		Assert.Equal(new[] { 2, 3, 5 }, Notices(player));
		Assert.Empty(Object.FindObjectsOfType<Box>());

		// A helicopter crossing the field lets a crate fall; it lands as a crate the tank takes.
		Object.Instantiate(BattlePrefabs.Copter(), player.transform.position + new Vector3(0, 7, 0), Quaternion.identity);
		Assert.True(EngineHost.RunUntil(() => Object.FindObjectsOfType<Box>().Length > 0, 25f));
		var crate = Object.FindObjectsOfType<Box>()[0];
		int kind = crate.box_kind;
		crate.transform.position = player.transform.position;
		EngineHost.Step(2);
		Assert.False(crate);
		Assert.Contains(kind, Notices(player));

		// A loot box of a destroyed enemy: its goods go to the battle's takings.
		var ui = War_UI.Instance;
		int before = ui.Drop_Life + ui.Drop_Medal + ui.Drop_Money + ui.Drop_Gold;
		var lying = Object.FindObjectsOfType<Box_Gold>();
		TX_Manage.Instance.Drop_Box_Gold(AI.Instance.transform);
		EngineHost.Step();
		var loot = Object.FindObjectsOfType<Box_Gold>().Single(b => !lying.Contains(b));
		int goods = loot.Box_Gold_Kind == 2 ? 0 : loot.Box_Gold_Num;
		loot.transform.position = player.transform.position;
		EngineHost.Step(2);
		Assert.False(loot);
		Assert.Equal(before + goods, ui.Drop_Life + ui.Drop_Medal + ui.Drop_Money + ui.Drop_Gold);
		Assert.Contains(Object.FindObjectsOfType<World_UI_HitTS>(), t => t.hitts_text.EndsWith("×" + loot.Box_Gold_Num));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Ammo_crates_stack_on_the_same_kind_and_replace_another_speed_lasts_ten_seconds()
	{
		var main = StartBattle(1);
		HoldEnemies(1);
		var player = main.Main_Player_Tank0;
		var at = player.transform.position;
		DropCrate(11, at);
		EngineHost.Step(2);
		DropCrate(11, at);
		EngineHost.Step(2);
		Assert.Equal(1, player.tank_bullet_kind);
		Assert.Equal(30, player.tank_bullet_Num);
		DropCrate(12, at);
		DropCrate(1, at);
		EngineHost.Step(2);
		Assert.Equal(2, player.tank_bullet_kind);
		Assert.Equal(30, player.tank_bullet_Num);
		Assert.Equal(0.15f, player.tank_movespeed_0);
		EngineHost.Run(10.5f);
		Assert.Equal(0.1f, player.tank_movespeed_0);
	}

	[Fact]
	public void Item_slots_come_from_the_save_and_skills_place_a_turret_and_a_mine()
	{
		var main = StartBattle(1, save => { save.User_Bag_Num = 4; save.User_Bag_Box = new[] { 2, 6, 4, 0, 0, 0 }; });
		var enemy = HoldEnemies(1)[0];
		EngineHost.Run(1.5f);
		var player = main.Main_Player_Tank0;
		var item = Item.Instance;
		Assert.Equal(new[] { 2, 6, 5, 0 }, item.Item_Box);
		Assert.Equal("6", item.Item_texture[1].spriteName);
		Assert.Equal(new int[6], Stored().User_Bag_Box);

		// The bomber: its bombs fall ahead of the tank's turret.
		item.Item_Button[1].SendMessage("OnClick");
		Assert.Equal(0, item.Item_Box[1]);
		Assert.Null(item.Item_texture[1].spriteName);
		Assert.Contains(7, Notices(player));
		var bomber = Object.FindObjectsOfType<HongZha_New>().Single();
		int life = enemy.tank_life;
		enemy.transform.position = bomber.MB[0].transform.position;
		Assert.True(EngineHost.RunUntil(() => !bomber.MB[0], 3f));
		EngineHost.Step(2);
		Assert.True(enemy.tank_life < life);

		// Air support: a plane passes over the tank and drops a crate of the slot's kind.
		item.Item_Button[0].SendMessage("OnClick");
		Assert.Equal(0, item.Item_Box[0]);
		// A supply banner meanwhile sends a plane of its own (removed); the player's is held on its line over the
		// tank, which its side shift (Random.Range(-1, 4)) could carry past the drop window.
		TX_Manage.Instance.Set_HZ2();
		EngineHost.Step();
		foreach (var plane in Object.FindObjectsOfType<HongZha>())
			if (!plane.isPlayerCall) Object.Destroy(plane.gameObject);
			else plane.transform.position = new Vector3(player.transform.position.x, plane.transform.position.y, player.transform.position.z) - plane.transform.forward * 10;
		Assert.False(item.Item_Button[2].GetComponent<BoxCollider>().enabled);
		// The number keys act as the buttons: while the bar cools down, key 3 calls no plane.
		EngineHost.PressKey(KeyCode.Alpha3);
		EngineHost.Step();
		EngineHost.ReleaseKey(KeyCode.Alpha3);
		Assert.Equal(5, item.Item_Box[2]);
		Assert.Single(Object.FindObjectsOfType<HongZha>(), p => p.isPlayerCall);
		// A bomb that kills the enemy may leave a crate of its own (2 % of kills); only the slot's kind is taken.
		Assert.True(EngineHost.RunUntil(() => player.tank_fireup_time > 0 || Object.FindObjectsOfType<Box>().Any(b => b.box_kind == 2), 10f));
		foreach (var crate in Object.FindObjectsOfType<Box>().Where(b => b.box_kind == 2)) crate.transform.position = player.transform.position;
		EngineHost.Step(2);
		Assert.True(player.tank_fireup_time > 0);
		Assert.True(EngineHost.RunUntil(() => item.Item_Button[2].GetComponent<BoxCollider>().enabled, 10f));

		// Skill 1 builds a friendly turret at the muzzle; skill 2 lays a mine. Both then cool down.
		var ui = War_UI.Instance;
		int tanks = Object.FindObjectsOfType<Enemy1>().Length;
		// Built at the player's last point of life, the turret stands (it died at once, with no killer for the feed).
		player.tank_life = 1;
		ui.Magic_Button1.SendMessage("OnClick");
		EngineHost.Step(2);
		player.tank_life = player.tank_life_0;
		var turret = Object.FindObjectsOfType<Enemy1>().Single(e => e.Tank_PaoTa && e.tank_life > 0);
		Assert.Equal(1, turret.Tank_ID % 2);
		Assert.Equal(1, AI.Instance.PaoTa_Blue_Num);
		ui.Magic_Button1.SendMessage("OnClick");
		EngineHost.Step(2);
		Assert.Equal(1, AI.Instance.PaoTa_Blue_Num);
		Assert.True(ui.Magic_Button1_BMP1.fillAmount < 1);

		HoldEnemies(1);
		EngineHost.Run(1.5f);
		enemy = HoldEnemies(1).First(e => e.tank_life > 0 && !e.Tank_Dead_Boom_0);
		// A tank that has just come in carries a one-second shield (Enemy1.Start's GetBox(0)); the mine waits it out.
		Assert.True(EngineHost.RunUntil(() => !enemy.tank_dun_0, 2f));
		player.transform.position = new Vector3(36, player.transform.position.y, 12);
		ui.Magic_Button2.SendMessage("OnClick");
		EngineHost.Step();
		var mine = Object.FindObjectsOfType<Mine>().Single();
		Assert.Equal(player, mine.Mine_Master);
		life = enemy.tank_life;
		enemy.transform.position = mine.transform.position;
		EngineHost.Step(3);
		Assert.False(mine);
		Assert.True(enemy.tank_life < life);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void A_bomb_that_ends_a_frame_just_above_the_ground_still_blasts()
	{
		StartBattle(1);
		var bomb = Object.Instantiate(TX_Manage.Instance.TX_HongZha_KT.HZ_bullet5, new Vector3(30, 0.14f, 19), Quaternion.identity);
		bomb.speed = 0;
		EngineHost.Step();
		Assert.True(bomb);
		bomb.speed = 3;
		EngineHost.Step();
		Assert.False(bomb);
		Assert.Contains(Object.FindObjectsOfType<Bullet5_5>(), b => b.transform.position.y == 0.134f && Mathf.Abs(b.transform.position.x - 30) < 1);
	}

	/// <summary>The player's tank is destroyed by an enemy; runs until its wreck is handled.</summary>
	static void Destroyed(Player1 player)
	{
		player.tank_Killer = 2;
		player.tank_life = 0;
		EngineHost.Step(2);
		Assert.False(player.player_LIFE);
	}

	[Fact]
	public void Spare_tanks_bring_the_player_back_then_a_revive_coin_does()
	{
		var main = StartBattle(1, save => save.ReBorn_Coin = 1);
		HoldEnemies(1);
		var player = main.Main_Player_Tank0;
		for (int spare = 1; spare >= 0; spare--)
		{
			Destroyed(player);
			Assert.Equal(spare, Challenge.Instance.Challenge_Reborn);
			Assert.Equal("X" + spare, Challenge.Instance.Challenge_Text[3].text);
			Assert.True(EngineHost.RunUntil(() => player.player_LIFE, 4f));
			Assert.Equal(player.tank_life_0, player.tank_life);
		}

		Destroyed(player);
		Assert.True(main.Reborn_Transform.gameObject.activeSelf);
		Assert.Equal("(持有复活币：1枚)", main.Reborn_Num.text);
		Assert.Equal("确认使用", main.Reborn_Button_Text.text);
		Press(main.Reborn_Button);
		Assert.False(main.Reborn_Transform.gameObject.activeSelf);
		Assert.True(player.player_LIFE);
		Assert.Equal(player.tank_life_0, player.tank_life);
		Assert.True(player.tank_dun_time > 9f);
		Assert.Equal(0, Stored().ReBorn_Coin);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Without_a_revive_coin_the_prompt_runs_out_and_the_mission_is_lost()
	{
		var main = StartBattle(1, save => save.ReBorn_Coin = 0);
		HoldEnemies(1);
		Challenge.Instance.Challenge_Reborn = 0;
		Destroyed(main.Main_Player_Tank0);
		Assert.Equal("无法使用", main.Reborn_Button_Text.text);
		Press(main.Reborn_Button);
		Assert.True(main.Reborn_Transform.gameObject.activeSelf);
		Assert.False(main.Main_Player_Tank0.player_LIFE);
		Assert.True(EngineHost.RunUntil(() => !main.Reborn_Transform.gameObject.activeSelf, 11f));
		Assert.Equal("lost", War_UI.Instance.Result_result.spriteName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Pause_stops_the_clock_and_the_tanks_resume_goes_on_leaving_returns_to_the_menu()
	{
		var main = StartBattle(1);
		var enemy = HoldEnemies(1)[0];
		enemy.tank_movespeed_0 = 0.1f;
		var player = main.Main_Player_Tank0;
		EngineHost.Run(1f);
		var exit = ExitGame.Instance;
		PauseGame.Instance.gameObject.SendMessage("OnClick");
		Assert.True(exit.Exit_transform.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		float clock = WarTime.Instance.WarTime_time1;
		Vector3 at = player.transform.position, enemyAt = enemy.transform.position;
		EngineHost.SetTouches(new Touch(LeftPad, TouchPhase.Began));
		EngineHost.Step();
		EngineHost.SetTouches(new Touch(new Vector2(LeftPad.x, LeftPad.y + 60), TouchPhase.Moved));
		EngineHost.Run(2f);
		Assert.Equal(clock, WarTime.Instance.WarTime_time1);
		Assert.Equal(at, player.transform.position);
		Assert.Equal(enemyAt, enemy.transform.position);

		exit.Button2.SendMessage("OnClick");
		Assert.False(exit.Exit_transform.gameObject.activeSelf);
		EngineHost.Run(2f);
		Assert.True(WarTime.Instance.WarTime_time1 < clock - 1.5f);
		Assert.True(Vector3.Distance(at, player.transform.position) > 0.5f);
		EngineHost.SetTouches();

		PauseGame.Instance.gameObject.SendMessage("OnClick");
		exit.Button1.SendMessage("OnClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("lost", War_UI.Instance.Result_result.spriteName);
		Assert.True(EngineHost.RunUntil(() => Screen_QH.Instance.loadName == "NewPanel", 31f));
		EngineHost.Step(2);
		Assert.Equal("Load", EngineHost.LoadedScenes.Last());
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void On_the_desktop_escape_pauses_and_a_second_escape_gives_the_mission_up()
	{
		StartBattle(1);
		EngineHost.SetPlatform(RuntimePlatform.WindowsPlayer);
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		EngineHost.ReleaseKey(KeyCode.Escape);
		Assert.True(ExitGame.Instance.Exit_transform.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		EngineHost.Step();
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("lost", War_UI.Instance.Result_result.spriteName);
	}

	/// <summary>The minimap marker of an object.</summary>
	static Mini_Map_1 Marker(Component of)
	{
		return Mini_Map.Instance.GetComponentsInChildren<Mini_Map_1>().SingleOrDefault(m => m.Mini_Map_1_MB1 == of.transform);
	}

	[Fact]
	public void Camera_follows_and_shakes_minimap_and_overlays_track_their_objects()
	{
		var main = StartBattle(2);
		var enemy = HoldEnemies(1)[0];
		var player = main.Main_Player_Tank0;
		var cam = Camera_0.Instance;
		player.transform.position = new Vector3(30, player.transform.position.y, 19);
		EngineHost.Run(4f);
		Assert.Equal(player.SJ0.position.x + main.Main_Camera_x, cam.transform.position.x, 1);
		Assert.Equal(player.SJ0.position.z, cam.transform.position.z, 1);
		Assert.Equal(0f, cam.zd);
		player.tank_dun_time = 0;
		EngineHost.Step();
		enemy.tank_bullet0.Master_Set(enemy);
		Object.Instantiate(enemy.tank_bullet0, player.Fire_Animation_Transform0.position + new Vector3(0, 0.3f, 0), Quaternion.identity);
		EngineHost.Step();
		Assert.True(cam.zd > 0);

		// Minimap: the player at its scaled place (x 18..42, z 4..34 of the field), the enemy following.
		Assert.Equal(new Vector3(0.2283f, 0.3021f, 4), Marker(player).transform.localPosition, new Vec(1e-3f));
		var enemyMark = Marker(enemy);
		enemy.transform.position = new Vector3(42, enemy.transform.position.y, 34);
		EngineHost.Step();
		Assert.Equal(0.3370f, enemyMark.transform.localPosition.x, 3);
		Assert.Equal(0.1979f, enemyMark.transform.localPosition.y, 3);

		// World overlays: the tank's name and HP bar over it, the hit number rising and going.
		var name = Object.FindObjectsOfType<WordUI_TankName>().Single(n => n.Master == player);
		Assert.Equal(player.Tank_Name, name.GetComponent<UILabel>().text);
		Assert.Equal(player.transform.position + new Vector3(0, 1, 0), name.transform.position);
		Assert.True(name.master_life100 < 1 && name.Master_Life1.color.a > 0.5f);
		var hit = Object.FindObjectsOfType<World_UI_HitTS>().First();
		Assert.StartsWith("-", hit.hitts_text);
		EngineHost.Run(3f);
		Assert.False(hit);

		// The mission crate that mission 2's layout dropped at its first crate point (x 28.5, z 18): marker and name,
		// both gone once taken.
		var crate = Object.FindObjectsOfType<Box_T>().Single();
		var crateMark = Marker(crate);
		Assert.Equal("Box2", crateMark.GetComponent<GUITexture>().texture.name);
		Assert.Equal(new Vector3(0.2207f, 0.3151f, 1), crateMark.transform.localPosition, new Vec(1e-3f));
		var label = Object.FindObjectsOfType<World_Name>().Single();
		Assert.Equal("诺曼底海滩土质样本", label.GetComponent<UILabel>().text);
		Assert.Equal(new Vector3(28.5045f, 0.8f, 17.9559f), label.transform.position, new Vec(1e-3f));
		crate.transform.position = player.transform.position;
		EngineHost.Step(3);
		Assert.Equal(1, Challenge.Instance.Challenge_Box_RW_Now);
		Assert.False(crate);
		Assert.False(crateMark);
		Assert.False(label);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void What_is_destroyed_leaves_the_minimap_and_its_overlays()
	{
		var main = StartBattle(4);
		var enemy = HoldEnemies(1)[0];
		var player = main.Main_Player_Tank0;

		War_UI.Instance.Magic_Button1.SendMessage("OnClick");
		EngineHost.Step(2);
		var turret = Object.FindObjectsOfType<Enemy1>().Single(e => e.Tank_PaoTa);
		var turretMark = Marker(turret);
		var turretName = Object.FindObjectsOfType<WordUI_TankName>().Single(n => n.Master == turret);
		turret.tank_Killer = 2;
		turret.tank_life = 0;
		EngineHost.Step(3);
		Assert.False(turret);
		Assert.False(turretMark);
		Assert.False(turretName);

		enemy.tank_Killer = 1;
		enemy.tank_life = 0;
		EngineHost.Step(2);
		Assert.Equal("dead2(1)", Marker(enemy).GetComponent<GUITexture>().texture.name);

		var build = Object.FindObjectsOfType<Build>().First(b => b.BuildZY == 2);
		var buildMark = Marker(build);
		var buildName = Object.FindObjectsOfType<World_UI_BuildName>().Single(n => n.Master == build);
		Assert.Equal("[敌军]岸防炮", buildName.GetComponent<UILabel>().text);
		build.BuildLife = 1;
		player.tank_bullet0.Master_Set(player);
		Assert.True(EngineHost.RunUntil(() =>
		{
			Object.Instantiate(player.tank_bullet0, build.transform.position + new Vector3(0, 0.3f, 0), Quaternion.identity);
			return build.BuildDestroy == BuildState.FiveDestroy;
		}, 3f));
		EngineHost.Step(2);
		Assert.False(buildMark);
		Assert.False(buildName);
		Assert.Empty(EngineHost.Exceptions);
	}
}

/// <summary>Compares vectors within a tolerance.</summary>
class Vec : System.Collections.Generic.IEqualityComparer<Vector3>
{
	readonly float tolerance;
	public Vec(float tolerance) { this.tolerance = tolerance; }
	public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) <= tolerance; }
	public int GetHashCode(Vector3 v) { return 0; }
}
