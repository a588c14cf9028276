// The scripted training scene "Training", as the scene file would hold it when it is opened directly: the battle
// scene's objects with stage kind 1, no enemy spawner or challenge, the clock's inspector time (600 s; WarTime
// removes itself without the spawner); the save (training mission 1); a scene switcher that is not the tagged one
// the menu carries, so Main keeps stage kind 1 while WarTime, Challenge and MissionManage still find Screen_QH;
// and MissionManage with its briefing texts and buttons (hidden until they fade in) and the props it spawns
// (mission crates, the enemy tank, a weapon crate; README "Training values"). The engine's part, not the game's.
using UnityEngine;

public static class TrainingScene
{
	public static MissionManage Build()
	{
		if (!GameDataManager.Instance)
		{
			var data = new GameObject("GameDataManager") { tag = "GameDataManager" }.AddComponent<GameDataManager>();
			data.Load();
			data.GM_Mission = 1;
		}
		if (!Screen_QH.Instance)
			new GameObject("Screen_QH").AddComponent<Screen_QH>();
		var main = BattleScene.Build();
		main.Main_Stage_Kind = 1;
		AI.Instance.AI_0 = false;
		Challenge.Instance.Challenge_0 = false;
		WarTime.Instance.WarTime_time1 = 600;

		var mm = new GameObject("MissionManage").AddComponent<MissionManage>();
		BattleScene.Fill(mm);
		foreach (var text in mm.GetComponentsInChildren<GUIText>()) text.color = new Color(1, 1, 1, 0);
		mm.Mission_Quad.color = new Color(0, 0, 0, 0);
		mm.Mission_Button1 = Button(mm.Mission_Button_0, "Button1");
		mm.Mission_Button2 = Button(mm.Mission_Button_0, "Button2");
		mm.box_t1 = TX_Manage.Instance.RW_Box.GetComponent<Box_T>();
		mm.m_enemy1 = BattlePrefabs.Enemy();
		mm.m_enemy1.Enemy0_No = 2;
		mm.m_enemy1.Enemy0_ZY = 2;
		mm.m_enemy1.Enemy0_name = "训练敌军";
		mm.m_enemy1.Enemy0_Tank_Kind = 1;
		mm.m_enemy1.Enemy0_Tank_Life = 60;
		mm.m_enemy1.Enemy0_Tank_Power = 5;
		mm.box_1 = BattlePrefabs.Crate("WeaponBox");
		return mm;
	}

	static MY_Button Button(Transform parent, string name)
	{
		var b = GameScenes.Child<GUITexture>(parent.gameObject, name);
		b.transform.localPosition = new Vector3(name == "Button1" ? 0.4f : 0.6f, 0.3f, 0);
		b.transform.localScale = new Vector3(0.15f, 0.1f, 1);
		return b.gameObject.AddComponent<MY_Button>();
	}
}
