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
}
