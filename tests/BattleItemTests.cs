// J27 pickups, J28 item bar and skills, J30 revive, J31 pause and exit, J32 camera, minimap and overlays.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleItemTests : BattleTest
{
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
	public void J27_Crates_change_the_tank_and_loot_boxes_add_to_the_takings()
	{
		var main = StartBattle(1);
		HoldEnemies(1);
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
		TX_Manage.Instance.Drop_Box_Gold(AI.Instance.transform);
		EngineHost.Step();
		var loot = Object.FindObjectsOfType<Box_Gold>().Single();
		int goods = loot.Box_Gold_Kind == 2 ? 0 : loot.Box_Gold_Num;
		loot.transform.position = player.transform.position;
		EngineHost.Step(2);
		Assert.False(loot);
		Assert.Equal(before + goods, ui.Drop_Life + ui.Drop_Medal + ui.Drop_Money + ui.Drop_Gold);
		Assert.Contains(Object.FindObjectsOfType<World_UI_HitTS>(), t => t.hitts_text.EndsWith("×" + loot.Box_Gold_Num));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void J28_Item_slots_come_from_the_save_and_skills_place_a_turret_and_a_mine()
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
		EngineHost.Step();
		Assert.False(item.Item_Button[2].GetComponent<BoxCollider>().enabled);
		Assert.True(EngineHost.RunUntil(() => player.tank_fireup_time > 0 || Object.FindObjectsOfType<Box>().Length > 0, 10f));
		foreach (var crate in Object.FindObjectsOfType<Box>()) crate.transform.position = player.transform.position;
		EngineHost.Step(2);
		Assert.True(player.tank_fireup_time > 0);
		Assert.True(EngineHost.RunUntil(() => item.Item_Button[2].GetComponent<BoxCollider>().enabled, 10f));

		// Skill 1 builds a friendly turret at the muzzle; skill 2 lays a mine. Both then cool down.
		var ui = War_UI.Instance;
		int tanks = Object.FindObjectsOfType<Enemy1>().Length;
		ui.Magic_Button1.SendMessage("OnClick");
		EngineHost.Step(2);
		var turret = Object.FindObjectsOfType<Enemy1>().Single(e => e.Tank_PaoTa);
		Assert.Equal(1, turret.Tank_ID % 2);
		Assert.Equal(1, AI.Instance.PaoTa_Blue_Num);
		ui.Magic_Button1.SendMessage("OnClick");
		EngineHost.Step(2);
		Assert.Equal(1, AI.Instance.PaoTa_Blue_Num);
		Assert.True(ui.Magic_Button1_BMP1.fillAmount < 1);

		enemy = HoldEnemies(1)[0];
		EngineHost.Run(1.5f);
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
		var bomb = (HongZha_Bullet5)Object.Instantiate(TX_Manage.Instance.TX_HongZha_KT.HZ_bullet5, new Vector3(30, 0.14f, 19), Quaternion.identity);
		bomb.speed = 0;
		EngineHost.Step();
		Assert.True(bomb);
		bomb.speed = 3;
		EngineHost.Step();
		Assert.False(bomb);
		Assert.Contains(Object.FindObjectsOfType<Bullet5_5>(), b => b.transform.position.y == 0.134f && Mathf.Abs(b.transform.position.x - 30) < 1);
	}
}
