// J36 boss fight, J37 mission crates and the flag, J38 scripted training missions, J39 effects and small visual
// scripts; then the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class BattleModeTests : BattleTest
{
	readonly ITestOutputHelper o;
	public BattleModeTests(ITestOutputHelper o) { this.o = o; }

	static void Kill(Tank t) { t.tank_Killer = 1; t.tank_life = 0; }

	[Fact]
	public void J36_Boss_arrives_runs_its_phases_and_deputy_weapons_and_its_death_wins()
	{
		StartBattle(20);
		Assert.True(EngineHost.RunUntil(() => AI.Instance.BOSS_0, 5f));
		var boss = AI.Instance.BOSS_0;
		Assert.Equal("【敌军BOSS】碾压者", boss.Tank_Name);
		Assert.Same(boss, AI.Instance.BOSS[0]);
		Assert.Equal("歼灭敌军BOSS获得胜利", Boss_TS1.Instance.Text1.text);
		var kinds = new HashSet<int>();
		bool swept = false, rearGuns = false, beam = false, missile = false;
		for (float t = 0; t < 60 && !missile; t += 0.25f)
		{
			EngineHost.Run(0.25f);
			kinds.Add(boss.tank_bullet_kind);
			swept |= boss.tank_bullet_Num == 9000;
			// Before the first sweep the main gun fires kinds 1-3 only: plain shells are the rear guns'.
			rearGuns |= !swept && Object.FindObjectsOfType<Bullet0>().Any(b => b.Bullet_Master == boss);
			beam |= Object.FindObjectOfType<DeputyWeapon4>();
			missile |= Object.FindObjectOfType<DeputyWeapon2>();
		}
		Assert.Superset(new HashSet<int> { 0, 1, 2 }, kinds);
		Assert.True(rearGuns && beam && missile);
		Assert.NotNull(Object.FindObjectOfType<DeputyWeapon6>());
		Assert.NotEqual("win", War_UI.Instance.Result_result.spriteName);
		Kill(boss);
		EngineHost.Run(6f);
		Assert.False(AI.Instance.BOSS_ON);
		Assert.Equal("歼灭敌方BOSS(完成) ", Challenge.Instance.Challenge_Text[2].text);
		Assert.Equal("win", War_UI.Instance.Result_result.spriteName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Boss_marker_clears_the_field_opens_the_boss_once_and_each_boss_keeps_its_own_slot()
	{
		var main = StartBattle(1);
		Assert.True(EngineHost.RunUntil(() => main.m_EnemyList_Red.Count > 0, 40f));
		var marker = (Boss_Begin)Object.Instantiate(Challenge.Instance.BB, NewBornManage.Instance.BOSS_OPEN.position, Quaternion.identity);
		EngineHost.Step(2);
		Assert.DoesNotContain(main.m_EnemyList_Red.Cast<Tank>(), e => e);
		main.Main_Player_Tank0.transform.position = marker.transform.position;
		EngineHost.Step(3);
		Assert.False(marker);
		var a = AI.Instance.BOSS[0];
		Assert.True(a && a.Tank_Boss);
		Assert.Single(Object.FindObjectsOfType<Enemy1>(), e => e.Tank_Boss);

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
		Assert.True(AI.Instance.BOSS_ON);
		Assert.NotEqual("win", War_UI.Instance.Result_result.spriteName);
		Kill(b);
		EngineHost.Run(6f);
		Assert.Equal("win", War_UI.Instance.Result_result.spriteName);
	}

	static T OnField<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>().FirstOrDefault(c => c.transform.position.x < 10000);
	}

	[Fact]
	public void J37_Flags_appear_one_a_stage_are_taken_by_holding_and_win_with_the_kills()
	{
		var main = StartBattle(15);
		var player = main.Main_Player_Tank0;
		var home = player.transform.position;
		for (int n = 0; n < 3; n++)
		{
			Box_RW_Flag flag = null;
			Assert.True(EngineHost.RunUntil(() => (flag = OnField<Box_RW_Flag>()) != null, 3f));
			Assert.Equal(n, Challenge.Instance.Challenge_Box_RW_Now);
			player.transform.position = flag.transform.position;
			EngineHost.Run(4f);
			Assert.InRange(flag.flag.localPosition.y, -1.3f, -1f);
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
			EngineHost.Run(5f);
			Assert.Equal(n + 1, Challenge.Instance.Challenge_Box_RW_Now);
		}
		Assert.Equal("摘取3德军军旗(完成) ", Challenge.Instance.Challenge_Text[2].text);
		Assert.NotEqual("win", War_UI.Instance.Result_result.spriteName);
		Assert.True(EngineHost.RunUntil(() => main.m_EnemyList_Red.Count >= 5, 40f));
		foreach (Tank e in main.m_EnemyList_Red.Cast<Tank>().Take(5)) Kill(e);
		EngineHost.Step(2);
		Assert.Equal("win", War_UI.Instance.Result_result.spriteName);
		Assert.Empty(EngineHost.Exceptions);
	}

	static Transform[] Crates(string tag)
	{
		return Object.FindObjectsOfType<Transform>().Where(c => c.tag == tag && c.position.x < 10000).ToArray();
	}

	[Theory]
	[InlineData(2, "Box_RW", 1, "土质样本+1", "收集3份诺曼底海滩土质样本:1/3 ")]
	[InlineData(10, "Box_RW_Man", 3, "解救士兵+1", "解救3位士兵:1/3 ")]
	[InlineData(17, "Box_RW", 3, "资源箱+1", "收集3资源箱:1/3 ")]
	public void Mission_crates_come_as_the_mission_stages_them_and_a_touch_counts_one(int mission, string tag, int first, string notice, string goal)
	{
		var main = StartBattle(mission);
		EngineHost.Run(1f);
		var crates = Crates(tag);
		Assert.Equal(first, crates.Length);
		main.Main_Player_Tank0.transform.position = crates[0].position;
		EngineHost.Step(2);
		Assert.Equal(1, Challenge.Instance.Challenge_Box_RW_Now);
		Assert.Equal(10000f, crates[0].position.x);
		Assert.Contains(Object.FindObjectsOfType<World_UI_HitTS>(), t => t.hitts_text == notice);
		Assert.Equal(goal, Challenge.Instance.Challenge_Text[2].text);
		EngineHost.Run(2f);
		Assert.Equal(mission == 2 ? 1 : 2, Crates(tag).Length);
	}

	/// <summary>Opens the training scene directly, as the editor does, on a save with a tank (as the menu leaves
	/// it) and the given training mission, and waits out the briefing.</summary>
	static MissionManage StartTraining(int mission)
	{
		GameScenes.RegisterAll();
		var data = new GameObject("GameDataManager") { tag = "GameDataManager" }.AddComponent<GameDataManager>();
		data.Load();
		data.gameData.Player_Tank_Kind = 1;
		data.gameData.Game_Player_Tank_Life = 300;
		data.gameData.Game_Player_Tank_Att = 30;
		data.Save();
		data.GM_Mission = mission;
		EngineHost.StartScene("Training");
		var mm = MissionManage.Instance;
		Assert.True(EngineHost.RunUntil(() => mm.Mission_TS1.color.a == 1, 8f));
		return mm;
	}

	[Fact]
	public void J38_Training_mission_briefs_counts_the_crates_and_is_won()
	{
		var mm = StartTraining(1);
		Assert.Equal(1, Main.Instance.Main_Stage_Kind);
		Assert.Equal("任务1", mm.Mission_Text1.text);
		Assert.Equal("收集三个物资箱", mm.Mission_Text2.text);
		EngineHost.Run(1f);
		Assert.True(mm.Mission_Text2.color.a < 0.1f);
		var player = Main.Instance.Main_Player_Tank0;
		var crates = Crates("Box_RW");
		Assert.Equal(3, crates.Length);
		player.transform.position = crates[0].position;
		EngineHost.Step(2);
		Assert.Equal("收集物资箱:1/3", mm.Mission_TS2.text);
		Assert.False(mm.Mission_Success);
		foreach (var c in crates.Skip(1)) { player.transform.position = c.position; EngineHost.Step(2); }
		Assert.Equal("收集物资箱:完成", mm.Mission_TS2.text);
		Assert.True(mm.Mission_Success);
		EngineHost.Run(2f);
		Assert.Equal("任务完成", mm.Mission_Text1.text);
		Assert.Equal(2, GameDataManager.Instance.GM_Mission);
		var go = mm.Mission_Button1.transform.position;
		EngineHost.SetMouse(new Vector3(go.x * Screen.width, go.y * Screen.height, 0));
		EngineHost.MouseButton(0, true);
		EngineHost.Step(2);
		Assert.False(mm);
		Assert.Equal("Fight PVP 0", Screen_QH.Instance.loadName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Training_kills_count_down_to_the_win_and_the_clock_mission_is_won_by_lasting()
	{
		var mm = StartTraining(2);
		var enemies = Object.FindObjectsOfType<Enemy1>();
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
		mm = StartTraining(4);
		EngineHost.Run(40f);
		Assert.False(mm.Mission_Success);
		Assert.StartsWith("剩余时间:", mm.Mission_TS2.text);
		EngineHost.Run(12f);
		Assert.True(mm.Mission_Success);
		Assert.Equal("限时存活：完成", mm.Mission_TS2.text);
	}
}
