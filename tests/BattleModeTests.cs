// The boss fight, mission crates and the flag, scripted training missions, effects and small visual scripts; then
// the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleModeTests : BattleTest
{
	/// <summary>
	/// Sets the killer before zeroing the life. The death is handled on a later frame, which is why
	/// each caller steps or runs the host afterwards.
	/// </summary>
	static void Kill(Tank t) { t.tank_Killer = 1; t.tank_life = 0; }

	[Fact]
	public void Boss_arrives_runs_its_phases_and_deputy_weapons_and_its_death_wins()
	{
		// The boss's shells hit the player's tank on the ground: it gets the life to outlast the watch.
		StartBattle(20, save => save.Game_Player_Tank_Life = 100000);
		// Mission 20 brings the boss in by itself; the test allows it up to five seconds of game
		// time to appear.
		Assert.True(EngineHost.RunUntil(() => AI.Instance.BOSS_0, 5f));
		var boss = AI.Instance.BOSS_0;
		Assert.Equal("【敌军BOSS】碾压者", boss.Tank_Name);
		Assert.Same(boss, AI.Instance.BOSS[0]);
		Assert.Equal("歼灭敌军BOSS获得胜利", Boss_TS1.Instance.Text1.text);
		var kinds = new HashSet<int>();
		bool swept = false, rearGuns = false, beam = false, missile = false;
		// Samples the fight every quarter second for up to 60 s (at most 240 samples). It stops
		// early once a DeputyWeapon2 missile has been seen, since the missile is the last thing
		// the test needs before it moves on.
		for (float t = 0; t < 60 && !missile; t += 0.25f)
		{
			EngineHost.Run(0.25f);
			kinds.Add(boss.tank_bullet_kind);
			// A bullet count of exactly 9000 is taken as the mark of the first sweep. From that
			// sample on, plain Bullet0 shells from the boss no longer count as rear-gun fire.
			swept |= boss.tank_bullet_Num == 9000;
			// Before the first sweep the main gun fires kinds 1-3 only: plain shells are the rear guns'.
			rearGuns |= !swept && Object.FindObjectsOfType<Bullet0>().Any(b => b.Bullet_Master == boss);
			// The `|=` works on Unity objects through their implicit bool conversion, so a
			// destroyed or absent weapon adds false.
			beam |= Object.FindObjectOfType<DeputyWeapon4>();
			missile |= Object.FindObjectOfType<DeputyWeapon2>();
		}
		// Superset only requires kinds 0, 1 and 2 to have been seen at some sample; any other kind
		// the main gun used is allowed too.
		Assert.Superset(new HashSet<int> { 0, 1, 2 }, kinds);
		Assert.True(rearGuns && beam && missile);
		Assert.NotNull(Object.FindObjectOfType<DeputyWeapon6>());
		Assert.NotEqual("win", War_UI.Instance.Result_result.spriteName);
		// A missile held aloft until the boss is gone: its blast is still the boss's.
		var dw2 = Object.FindObjectOfType<DeputyWeapon2>();
		// Fire_0 is raised before the boss is killed and set back to 0 only after six seconds,
		// once BOSS_ON is false. This way the missile's blast is checked after its owner is gone.
		dw2.Fire_0 = 100;
		Kill(boss);
		EngineHost.Run(6f);
		Assert.False(AI.Instance.BOSS_ON);
		dw2.Fire_0 = 0;
		Assert.True(EngineHost.RunUntil(() => !dw2, 5f));
		// The blast is recognised by the boss's Tank_ID, read from the boss reference captured
		// before the kill.
		Assert.Contains(Object.FindObjectsOfType<Bullet5_5>(), b => b.bullet_belongto_tank == boss.Tank_ID);
		Assert.Equal("歼灭敌方BOSS(完成) ", Challenge.Instance.Challenge_Text[2].text);
		Assert.Equal("win", War_UI.Instance.Result_result.spriteName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Boss_marker_clears_the_field_opens_the_boss_once_and_each_boss_keeps_its_own_slot()
	{
		var main = StartBattle(1);
		// Waits up to 40 s for the first enemy to arrive, so the marker has tanks to clear.
		Assert.True(EngineHost.RunUntil(() => main.m_EnemyList_Red.Count > 0, 40f));
		var marker = Object.Instantiate(Challenge.Instance.BB, NewBornManage.Instance.BOSS_OPEN.position, Quaternion.identity);
		EngineHost.Step(2);
		// After two frames every entry in the red list must compare as destroyed. Entries are cast
		// to Tank so the implicit bool test applies.
		Assert.DoesNotContain(main.m_EnemyList_Red.Cast<Tank>(), e => e);
		// Driving onto the marker consumes it. The boss then takes slot 0, and exactly one boss
		// tank is on the field.
		main.Main_Player_Tank0.transform.position = marker.transform.position;
		EngineHost.Step(3);
		Assert.False(marker);
		var a = AI.Instance.BOSS[0];
		Assert.True(a && a.Tank_Boss);
		Assert.Single(Object.FindObjectsOfType<Enemy1>(), e => e.Tank_Boss);

		// A second boss goes into slot 1. After boss a dies, slot 0 is emptied, and the next
		// BOSS_ADD fills that empty slot rather than a new one, leaving b in slot 1.
		AI.Instance.BOSS_ADD();
		EngineHost.Step(2);
		var b = AI.Instance.BOSS[1];
		Kill(a);
		EngineHost.Run(6f);
		Assert.Null(AI.Instance.BOSS[0]);
		AI.Instance.BOSS_ADD();
		EngineHost.Step(2);
		var c = AI.Instance.BOSS_0;
		Assert.Same(c, AI.Instance.BOSS[0]);
		Assert.Same(b, AI.Instance.BOSS[1]);
		Kill(c);
		EngineHost.Run(6f);
		// With c dead but b alive, BOSS_ON stays true and there is no win. Only b's death, the
		// last boss, gives "win".
		Assert.True(AI.Instance.BOSS_ON);
		Assert.NotEqual("win", War_UI.Instance.Result_result.spriteName);
		Kill(b);
		EngineHost.Run(6f);
		Assert.Equal("win", War_UI.Instance.Result_result.spriteName);
	}

	/// <summary>
	/// Objects parked at x 10000 count as off the field. The mission-crate test shows a taken crate
	/// being moved to x 10000 rather than destroyed, so this returns the first one still in play,
	/// or null.
	/// </summary>
	static T OnField<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>().FirstOrDefault(c => c.transform.position.x < 10000);
	}

	[Fact]
	public void Flags_appear_one_a_stage_are_taken_by_holding_and_the_fifth_wins()
	{
		// The player gets the life to outlast the enemies' fire while it holds the flags.
		var main = StartBattle(15, save => save.Game_Player_Tank_Life = 100000);
		var player = main.Main_Player_Tank0;
		var home = player.transform.position;
		// One pass per stage: each flag must show up within 3 s. The taken count must equal n when
		// it appears and n + 1 when the pass ends.
		for (int n = 0; n < 5; n++)
		{
			Box_RW_Flag flag = null;
			// The lambda assigns flag as a side effect, so the loop body has the flag that ended
			// the wait.
			Assert.True(EngineHost.RunUntil(() => (flag = OnField<Box_RW_Flag>()) != null, 3f));
			Assert.Equal(n, Challenge.Instance.Challenge_Box_RW_Now);
			player.transform.position = flag.transform.position;
			EngineHost.Run(4f);
			// Four seconds on the flag lower it into the range -1.3 to -1 without taking it; the
			// count check two lines below proves it is not yet taken.
			Assert.InRange(flag.flag.localPosition.y, -1.3f, -1f);
			// Only the first flag is abandoned midway. Two seconds away restores y to 100 and the
			// flag to -0.4, so holding starts over.
			if (n == 0)
			{
				player.transform.position = home;
				EngineHost.Run(2f);
				Assert.Equal(100f, flag.y);
				Assert.Equal(-0.4f, flag.flag.localPosition.y, 3);
				player.transform.position = flag.transform.position;
				EngineHost.Run(4f);
			}
			Assert.Equal(n, Challenge.Instance.Challenge_Box_RW_Now);
			// A further 5 s takes the flag. Capture therefore needs more than 4 s and at most 9 s
			// of holding; on the first flag that is counted from the second approach.
			EngineHost.Run(5f);
			Assert.Equal(n + 1, Challenge.Instance.Challenge_Box_RW_Now);
		}
		Assert.Equal("摘取5德军军旗(完成) ", Challenge.Instance.Challenge_Text[2].text);
		Assert.Equal("win", War_UI.Instance.Result_result.spriteName);
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>
	/// Same parking rule as OnField, but it works on tags so several crate kinds share one helper.
	/// </summary>
	static Transform[] Crates(string tag)
	{
		return Object.FindObjectsOfType<Transform>().Where(c => c.tag == tag && c.position.x < 10000).ToArray();
	}

	/// <summary>
	/// Arguments: mission, crate tag, crates staged at first, the pickup notice, and the goal line
	/// after one pickup.
	/// </summary>
	[Theory]
	[InlineData(2, "Box_RW", 1, "土质样本+1", "收集5份诺曼底海滩土质样本:1/5 ")]
	[InlineData(10, "Box_RW_Man", 3, "解救士兵+1", "解救10位士兵:1/10 ")]
	[InlineData(17, "Box_RW", 3, "资源箱+1", "收集15资源箱:1/15 ")]
	public void Mission_crates_come_as_the_mission_stages_them_and_a_touch_counts_one(int mission, string tag, int first, string notice, string goal)
	{
		var main = StartBattle(mission);
		EngineHost.Run(1f);
		var crates = Crates(tag);
		Assert.Equal(first, crates.Length);
		main.Main_Player_Tank0.transform.position = crates[0].position;
		EngineHost.Step(2);
		Assert.Equal(1, Challenge.Instance.Challenge_Box_RW_Now);
		// The taken crate is parked at x 10000, which is why Crates and OnField filter by x.
		Assert.Equal(10000f, crates[0].position.x);
		Assert.Contains(Object.FindObjectsOfType<World_UI_HitTS>(), t => t.hitts_text == notice);
		Assert.Equal(goal, Challenge.Instance.Challenge_Text[2].text);
		EngineHost.Run(2f);
		// Two seconds later, mission 2 shows one crate again: it started with one and one was
		// taken, so another was staged. Missions 10 and 17 go from 3 to 2, so nothing new is
		// staged in that time.
		Assert.Equal(mission == 2 ? 1 : 2, Crates(tag).Length);
	}

	/// <summary>Opens the training scene directly, as the editor does, on a save with a tank (as the menu leaves
	/// it) and the given training mission, and waits out the briefing.</summary>
	static MissionManage StartTraining(int mission)
	{
		// Scenes are registered before the data object exists, so the later StartScene can find
		// "Training".
		GameScenes.RegisterAll();
		// The tag is set on the object itself, before the component is added and the save is
		// loaded.
		var data = new GameObject("GameDataManager") { tag = "GameDataManager" }.AddComponent<GameDataManager>();
		data.Load();
		data.gameData.Player_Tank_Kind = 1;
		data.gameData.Game_Player_Tank_Life = 300;
		data.gameData.Game_Player_Tank_Att = 30;
		// Tank kind, life and attack are written to the save. GM_Mission is set on the manager
		// after the Save call.
		data.Save();
		data.GM_Mission = mission;
		EngineHost.StartScene("Training");
		var mm = MissionManage.Instance;
		// The briefing is over when its first line reaches full alpha; the scene may take up to 8
		// s to get there.
		Assert.True(EngineHost.RunUntil(() => mm.Mission_TS1.color.a == 1, 8f));
		return mm;
	}

	[Fact]
	public void Training_mission_briefs_counts_the_crates_and_is_won()
	{
		var mm = StartTraining(1);
		Assert.Equal(1, Main.Instance.Main_Stage_Kind);
		Assert.Equal("任务1", mm.Mission_Text1.text);
		Assert.Equal("收集三个物资箱", mm.Mission_Text2.text);
		EngineHost.Run(1f);
		// One second later the second briefing line has faded below 0.1 alpha.
		Assert.True(mm.Mission_Text2.color.a < 0.1f);
		var player = Main.Instance.Main_Player_Tank0;
		var crates = Crates("Box_RW");
		Assert.Equal(3, crates.Length);
		player.transform.position = crates[0].position;
		EngineHost.Step(2);
		Assert.Equal("收集物资箱:1/3", mm.Mission_TS2.text);
		Assert.False(mm.Mission_Success);
		// Each remaining crate is visited in turn, with two frames for each pickup to register.
		foreach (var c in crates.Skip(1)) { player.transform.position = c.position; EngineHost.Step(2); }
		Assert.Equal("收集物资箱:完成", mm.Mission_TS2.text);
		Assert.True(mm.Mission_Success);
		EngineHost.Run(2f);
		Assert.Equal("任务完成", mm.Mission_Text1.text);
		// Winning moves the manager on to the next training mission, 2.
		Assert.Equal(2, GameDataManager.Instance.GM_Mission);
		var go = mm.Mission_Button1.transform.position;
		// The button's position is multiplied by the screen size to get the pixel point the mouse
		// press is sent to.
		EngineHost.SetMouse(new Vector3(go.x * Screen.width, go.y * Screen.height, 0));
		EngineHost.MouseButton(0, true);
		EngineHost.Step(2);
		// Pressing the button leaves the scene, so the manager compares as destroyed and the next
		// scene name is queued.
		Assert.False(mm);
		Assert.Equal("Fight PVP 0", Screen_QH.Instance.loadName);
		Assert.Empty(EngineHost.Exceptions);

		// A destroyed player fails the mission.
		EngineHost.Reset();
		mm = StartTraining(2);
		Main.Instance.Main_Player_Tank0.tank_life = 0;
		EngineHost.Step(3);
		Assert.True(mm.Mission_Over);
		Assert.Equal("任务失败", mm.Mission_Text1.text);
	}

	[Fact]
	public void Training_kills_count_down_to_the_win_and_the_clock_mission_is_won_by_lasting()
	{
		var mm = StartTraining(2);
		var enemies = Object.FindObjectsOfType<Enemy1>();
		// Training mission 2 starts with three enemies. They are frozen so only the kills move the
		// counter.
		Assert.Equal(3, enemies.Length);
		foreach (var e in enemies) { e.tank_movespeed_0 = 0; e.Cannot_Fire = true; }
		Kill(enemies[0]);
		EngineHost.Step(2);
		Assert.Equal("击毁敌人:1/3", mm.Mission_TS2.text);
		Kill(enemies[1]);
		Kill(enemies[2]);
		EngineHost.Step(2);
		Assert.True(mm.Mission_Success);

		EngineHost.Reset();
		// Mission 4 is not won at 40 s but is won at 52 s. The time to survive, counted from the
		// end of the briefing, lies between those two.
		mm = StartTraining(4);
		EngineHost.Run(40f);
		Assert.False(mm.Mission_Success);
		Assert.StartsWith("剩余时间:", mm.Mission_TS2.text);
		EngineHost.Run(12f);
		Assert.True(mm.Mission_Success);
		Assert.Equal("限时存活：完成", mm.Mission_TS2.text);
	}

	/// <summary>
	/// Keeps the prefab's own rotation, unlike a plain Quaternion.identity spawn.
	/// </summary>
	static GameObject Spawn(GameObject prefab, Vector3 at)
	{
		return Object.Instantiate(prefab, at, prefab.transform.rotation);
	}

	static float Tint(GameObject go) { return go.GetComponent<MeshRenderer>().material.GetColor("_TintColor").a; }

	[Fact]
	public void Effects_spawned_in_a_battle_run_and_move_fade_or_end_themselves()
	{
		var main = StartBattle(1);
		var tank = main.Main_Player_Tank0;
		var at = tank.transform.position + new Vector3(0, 0, 6);
		// A trigger tagged "Water" six units to the side, so the second PS_Tu lands in water and
		// the first on land.
		var water = new GameObject("Water") { tag = "Water" };
		water.transform.position = at + new Vector3(6, 0, 0);
		water.AddComponent<BoxCollider>().isTrigger = true;
		// Each check is a label, a time after the start of the run, and a predicate. They run
		// together in one timed pass at the end rather than in separate waits.
		var checks = new List<(string what, float t, System.Func<bool> ok)>();
		void Check(string what, float t, System.Func<bool> ok) { checks.Add((what, t, ok)); }
		// Gone adds two checks: the object must still exist at `alive` and must be destroyed by
		// `gone`.
		void Gone(string what, GameObject go, float alive, float gone) { Check(what + " stays", alive, () => go); Check(what + " ends itself", gone, () => !go); }

		var ps001 = Spawn(EffectPrefabs.PS_001(), at);
		Check("PS_001 flies forward", 1, () => ps001.transform.position.z > at.z + 3);
		var ps2 = Spawn(EffectPrefabs.PS_Bullet2(), at);
		Check("PS_Bullet2 rises, leaves its spark and ends", 1, () => !ps2 && GameObject.Find("PS_Bullet2_Spark(Clone)"));
		var fire = Spawn(EffectPrefabs.PS_Fire001(), at).GetComponent<PS_Fire001>();
		Check("PS_Fire001 flame runs out and grows", 0.5f, () => fire.PS_fire1.transform.localPosition.z > 10 && fire.PS_fire1.startSize > 2);
		var fire2 = Spawn(EffectPrefabs.PS_Fire002c(), at).GetComponent<PS_Fire002c>();
		fire2.gameObject.SendMessage("Fire002c_Close");
		// When this check passes, Do reopens the fire as a side effect. The 0.4 s check then sees
		// it lit again.
		Check("PS_Fire002c goes out", 0.2f, () => !fire2.PS_fire002_light.enabled && fire2.PS_fire002c.All(p => !p.enableEmission) && Do(() => fire2.gameObject.SendMessage("Fire002c_Open")));
		Check("PS_Fire002c lights up", 0.4f, () => fire2.PS_fire002_light.enabled && fire2.PS_fire002c.All(p => p.enableEmission));
		Spawn(EffectPrefabs.PS_HZ(), at);
		Check("PS_HZ leaves its trail", 0.3f, () => GameObject.Find("HZ_Trail(Clone)"));
		var jd = Object.Instantiate(EffectPrefabs.PS_JD(), at, Quaternion.Euler(new Vector3(0, 270, 0)));
		Check("PS_JD throws the shell sideways", 0.1f, () => Mathf.Abs(jd.GetComponent<ParticleSystem>().startRotation - Mathf.PI) < 0.01f);
		var light = Spawn(EffectPrefabs.PS_Light(), at).GetComponent<Light>();
		Check("PS_Light fades", 0.2f, () => light.intensity <= 0);
		var dust = Spawn(EffectPrefabs.PS_Tu(), at);
		var wet = Spawn(EffectPrefabs.PS_Tu(), water.transform.position);
		Check("PS_Tu dusts on land, splashes in water", 0.2f, () => dust.GetComponent<ParticleSystem>().emissionRate == 50 && wet.GetComponent<ParticleSystem>().emissionRate == 80
			&& !dust.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission && wet.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission);
		var w = Spawn(EffectPrefabs.PS_Water(), at).GetComponent<MeshRenderer>();
		Check("PS_Water scrolls", 1, () => w.material.mainTextureOffset.x > 0.3f && w.material.mainTextureScale.x == 15);
		var w1 = Spawn(EffectPrefabs.PS_Water1(), at).GetComponent<MeshRenderer>();
		Check("PS_Water1 scrolls", 1, () => w1.material.mainTextureOffset.x < -0.4f && w1.material.mainTextureOffset.y < -0.1f);
		var smoke = Spawn(EffectPrefabs.PS_Yan000(), at);
		Check("PS_Yan000 puffs twenty smokes", 0.3f, () => smoke.transform.childCount == 20);
		Check("PS_Yan0 smokes drop away and end", 2.5f, () => smoke.transform.childCount == 0);
		Spawn(EffectPrefabs.Boom(), at);
		Check("Boom leaves its scorch and debris", 0.2f, () => GameObject.Find("Hui(Clone)") && Object.FindObjectOfType<Bang>());
		Check("Bang throws its pieces with smoke", 0.5f, () => Object.FindObjectOfType<Bang>().Bang_1[0].localPosition != Vector3.zero && Object.FindObjectsOfType<MX>().Count(m => m.tag == "MX" && m.transform.parent.name == "Spin") == 8);
		var sparks = Spawn(EffectPrefabs.Boom_Z(), at);
		Check("Boom_Z throws five sparks", 0.5f, () => sparks.transform.childCount == 5 && sparks.transform.GetChild(0).localPosition != Vector3.zero);
		Check("Boom_Z1 sparks leave", 6, () => sparks.GetComponentsInChildren<Boom_Z1>().All(z => z.transform.position.x > 9000));
		Check("Boom_Z1 sparks end", 11, () => sparks.transform.childCount == 0);
		var ring = Spawn(EffectPrefabs.Quan(), at);
		Check("quan grows and fades", 0.5f, () => ring.transform.localScale.x > 1 && Tint(ring) < 1);
		// A screen overlay: its badge starts at the top of the screen (y 1), not over a place on the field.
		var hz1 = Spawn(EffectPrefabs.HZ1(), Vector3.zero).GetComponent<HZ1>();
		Check("HZ1 drops in", 0.3f, () => hz1.HZ1_1.transform.position.y == 0.85f && hz1.HZ1_2.transform.localScale.x == 1.2f);
		Check("HZ1 fades out", 2.5f, () => !hz1);
		TX_Manage.Instance.Set_HZ2();
		// Its supply plane drops a crate of a random kind on the tank; a life crate would heal it before HuaPing's check.
		foreach (var plane in Object.FindObjectsOfType<HongZha>()) Object.Destroy(plane.gameObject);
		var hz2 = Object.FindObjectOfType<HZ2>();
		Check("HZ2 shows the banner", 0.1f, () => hz2.HZ2_1.text == "空投补给即将到达！" && hz2.HZ2_2.text == hz2.HZ2_1.text && hz2.HZ2_1.transform.position.y > 0.25f);
		Check("HZ2 rises and fades out", 14, () => !hz2);
		var hz3 = Spawn(EffectPrefabs.HZ3(), at).GetComponent<HZ3>();
		Check("HZ3 fades", 1, () => Mathf.Abs(hz3.HZ3_1.color.a - 0.5f) < 0.05f && hz3.HZ3_0.color.a == hz3.HZ3_1.color.a);
		var flick = Spawn(EffectPrefabs.Flicker(), at);
		Check("Flicker brightens", 0.4f, () => Mathf.Abs(Tint(flick) - 0.8f) < 0.01f);
		Check("Flicker dims", 0.9f, () => Mathf.Abs(Tint(flick) - 0.2f) < 0.01f);
		var huxi = Spawn(EffectPrefabs.HuXi(), at);
		Check("HuXi breathes in", 0.4f, () => huxi.transform.localScale.x == 0.5f);
		Check("HuXi breathes out", 0.9f, () => huxi.transform.localScale.x > 1);
		var tm = Spawn(EffectPrefabs.TouMing(), at);
		Check("TouMing fades", 1, () => Tint(tm) < 0.45f);
		var shields = Object.FindObjectsOfType<Tank_Dun>();
		TX_Manage.Instance.Get_Tank_Dun(tank.transform, 2);
		var dun = Object.FindObjectsOfType<Tank_Dun>().Except(shields).Single();
		Check("Tank_Dun wraps the tank and shrinks", 0.3f, () => dun.transform.parent == tank.transform && dun.transform.localScale.x < 200 && dun.transform.localScale.x > 120);
		Check("Tank_Dun ends after its time", 2.5f, () => !dun);
		TX_Manage.Instance.Get_UseItem(tank.tank_Mass, 5);
		var icon = Object.FindObjectOfType<Item_Message>();
		Check("Item_Message spins over the tank", 0.2f, () => icon.transform.parent == tank.tank_Mass && icon.x > 0);
		Check("Item_Message rises away", 3, () => !icon);
		var hd = EffectPrefabs.Tank_HD3();
		hd.HD3_Tank = tank;
		hd = Object.Instantiate(hd, tank.transform.position, Quaternion.identity);
		Check("Tank_HD3 closes over the tank", 1, () => hd.transform.parent == tank.transform && hd.PS1.gameObject.activeSelf && hd.PS3.gameObject.activeSelf);
		Check("Tank_HD3 sinks and ends", 4.5f, () => !hd);
		var tu = Spawn(EffectPrefabs.Tu1(), at);
		Check("Tu1 shows its picture", 0.1f, () => tu.GetComponent<MeshRenderer>().material.mainTexture.name == "Tu1_0");
		// Each timer is checked alive 0.1 s before its life and gone 0.2 s after. For example,
		// DIS_0_1S is checked at 0.05 s and at 0.35 s.
		foreach (var (type, life) in new[] { (typeof(DIS_0_1S), 0.15f), (typeof(DIS_0_5S), 0.5f), (typeof(DIS_1S), 1f), (typeof(DIS_3S), 3f), (typeof(DIS_5S), 5f), (typeof(DIS_10S), 10f) })
			Gone(type.Name, Spawn(EffectPrefabs.DIS(type), at), life - 0.1f, life + 0.2f);
		var yan = Spawn(EffectPrefabs.Yan(), at);
		Check("Yan drifts", 0.5f, () => yan.transform.position.x > at.x + 0.5f && yan.transform.position.y > at.y);
		var xz1 = Spawn(EffectPrefabs.XZ1(), at);
		var xz = Spawn(EffectPrefabs.XuanZhuan(), at);
		Check("XZ1 and XuanZhuan turn", 1, () => Mathf.Abs(xz1.transform.eulerAngles.y - 50) < 3 && Mathf.Abs(xz.transform.eulerAngles.y - 90) < 4);
		var ufo = Spawn(EffectPrefabs.UFO(), at);
		Check("UFO glides", 1, () => ufo.transform.position.z < at.z - 0.2f);
		var by = Object.Instantiate(EffectPrefabs.Build_Yan(), at, Quaternion.Euler(new Vector3(0, 45, 0)));
		Check("Build_Yan smoke stays upright", 0.1f, () => by.transform.eulerAngles == Vector3.zero);
		var ying = Spawn(EffectPrefabs.Build_Ying(), at);
		Check("Build_Ying lies on the ground", 0.1f, () => ying.transform.position.y == -0.2f && ying.transform.localScale.x == 2);
		var ps = Spawn(EffectPrefabs.PS(), at);
		Check("PS scales with its holder", 0.1f, () => ps.GetComponent<ParticleSystem>().startSize == 2 && ps.GetComponent<Light>().range == 20);
		var gun = Spawn(EffectPrefabs.PS110(), at).GetComponent<PS110>();
		Check("PS110 turns and fires", 1.2f, () => GameObject.Find("PS110_Shot(Clone)") && gun.ps110_PT.localEulerAngles.y > 1);
		var up = Spawn(EffectPrefabs.Tank_UP_TX(), at).GetComponent<Tank_UP_TX>();
		Check("Tank_UP_TX ring grows and fades", 0.4f, () => up.qq.localScale.x > 2 && Tint(up.qq.gameObject) < 0.3f);
		var shade = Spawn(EffectPrefabs.Text_Ying(WarTime.Instance.guitext), at).GetComponent<GUIText>();
		Check("Text_Ying follows its text", 1.5f, () => shade.text == WarTime.Instance.guitext.text && shade.text != "");
		var mg = Spawn(EffectPrefabs.MG(), Vector3.zero);
		Check("MG fire runs out and speeds up", 0.5f, () => mg.transform.localPosition.z > 4 && mg.GetComponent<ParticleSystem>().startSpeed == 8);
		tank.tank_life = tank.tank_life_0 / 4;
		var hp = Spawn(EffectPrefabs.HuaPing(tank), at).GetComponent<HuaPing>();
		// Once the smoke is seen, the tank is healed back to full so later checks see an unhurt
		// tank.
		Check("HuaPing smokes as the tank is hurt", 3, () => hp.HuaPing2.emissionRate > 2 && Do(() => tank.tank_life = tank.tank_life_0));
		var shadow = Spawn(EffectPrefabs.Ying(), at);
		shadow.transform.parent = tank.transform;
		Check("Ying shadows its holder on the ground", 0.2f, () => Mathf.Abs(shadow.transform.position.y - 0.2f) < 0.001f && Mathf.Abs(shadow.transform.position.x - tank.transform.position.x) < 0.01f);
		var notice = EffectPrefabs.Build_Notice();
		var house = Object.FindObjectsOfType<Build>().First();
		notice.GetComponent<Build_Notice>().Build_Notice_Master = house;
		notice = Spawn(notice, at);
		// The building is destroyed from inside the 0.2 s check; the notice must be gone by 0.4 s.
		Check("Build_Notice stays while its building stands", 0.2f, () => notice && Do(() => house.BuildDestroy = BuildState.FiveDestroy));
		Check("Build_Notice goes with its building", 0.4f, () => !notice);
		var tree = Spawn(EffectPrefabs.Tree1(), at - new Vector3(0, 1, 0));
		Check("Tree1 sunk below ground drops its trunk", 0.2f, () => tree.transform.childCount == 0);

		// Checks run in order of time, and OrderBy is stable, so equal times keep the order they
		// were added. Frames are stepped until Time.time reaches the check's moment. The 1e-4
		// margin keeps a float total just short of the target from costing an extra frame.
		float start = Time.time;
		foreach (var c in checks.OrderBy(c => c.t))
		{
			while (Time.time < start + c.t - 1e-4f) EngineHost.Step();
			Assert.True(c.ok(), c.what);
		}
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>
	/// Runs an action and returns true, so it can sit at the end of an &amp;&amp; chain and act
	/// only after the checks before it pass.
	/// </summary>
	static bool Do(System.Action a) { a(); return true; }

	[Fact]
	public void Water_frames_wrap_to_the_first_frame_and_a_full_patrol_route_returns_to_its_start()
	{
		var main = StartBattle(1);
		var water = Spawn(EffectPrefabs.PS_Water2(), Vector3.zero).GetComponent<MeshRenderer>();
		var frames = new List<string>();
		// Records a material name only when it differs from the last one recorded, until 18 frames
		// are collected.
		while (frames.Count < 18)
		{
			EngineHost.Step();
			var name = water.material.name.Replace(" (Instance)", "");
			if (frames.Count == 0 || frames[frames.Count - 1] != name) frames.Add(name);
		}
		// i % 15 for i from 0 to 17 gives Water0 to Water14, then Water0, Water1, Water2. The
		// animation has fifteen frames and wraps to the first.
		Assert.Equal(Enumerable.Range(0, 18).Select(i => "Water" + i % 15), frames);

		var patrol = EffectPrefabs.Patrol();
		// Ten markers are made on the battle object by BattlePrefabs.Child, called with 20 + i, 0,
		// 20 for markers 0 to 9. They become the patrol's route.
		for (int i = 0; i < 10; i++) patrol.Patrol_Transform[i] = BattlePrefabs.Child(main.gameObject, "Marker" + i, 20 + i, 0, 20).transform;
		patrol = Object.Instantiate(patrol, patrol.Patrol_Transform[0].position, Quaternion.identity);
		int farthest = 0;
		// Keeps the highest Patrol_ZT seen. It must reach 9, the last marker, within 3 s.
		Assert.True(EngineHost.RunUntil(() => (farthest = Mathf.Max(farthest, patrol.Patrol_ZT)) == 9, 3f));
		// After the last marker, the patrol comes back exactly onto its first stored point and its
		// state drops to 0.
		Assert.True(EngineHost.RunUntil(() => patrol.transform.position == patrol.Patrol_MB_Pos[0], 3f));
		Assert.Equal(0, patrol.Patrol_ZT);
		EngineHost.Run(0.2f);
		// 0.2 s later it has moved on past x 20, so the route starts over instead of stopping.
		Assert.True(patrol.transform.position.x > 20);
		Assert.Empty(EngineHost.Exceptions);
	}
}
