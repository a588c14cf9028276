// The prefabs of the battle scene, as the project's assets would hold them: the Resources paths the battle loads
// (mission layouts, building damage stages; the tank models are in TankModels.cs) and the prefabs the scene's fields
// point at (shells, enemy tank, effects, pickups, overlay templates). Art is a blank placeholder with the components and child shape
// the code expects. The engine's part, shared by the start and the tests.
using UnityEngine;

public static class BattlePrefabs
{
	// Battle values no file holds (README "Battle values"): goals of each story layout, by mission 1..40.
	// Kill target, time limit (s), crates, boss, own building to guard, enemy buildings to destroy.
	public struct Goal { public int Kill; public float Time; public int Box, Boss, Home, Build; }

	// Missions 1..20 as the menu's mission detail (NewPanel) and Challenge's goal texts and star rules read them.
	static readonly Goal[] Story =
	{
		new Goal { Kill = 10, Time = 180 },           // 1-1 歼灭敌军战车10辆
		new Goal { Box = 5, Time = 180 },             // 1-2 收集5分土质样本, one a stage
		new Goal { Kill = 10, Time = 180 },           // 1-3 摧毁德军的飞机10架
		new Goal { Build = 4, Time = 180 },           // 1-4 摧毁4个敌方岸防炮
		new Goal { Kill = 15, Time = 180 },           // 1-5 歼灭敌军战车15辆
		new Goal { Build = 1, Time = 180 },           // 2-1 摧毁敌军堡垒
		new Goal { Boss = 1, Time = 240 },            // 2-2 消灭敌军boss虎式坦克
		new Goal { Home = 1, Time = 90 },             // 2-3 保护指挥部1分30秒 (star 3: its life)
		new Goal { Kill = 15, Time = 180 },           // 2-4 歼灭敌军战车15辆
		new Goal { Box = 10, Time = 180 },            // 2-5 集合伞兵10人, three a stage
		new Goal { Build = 5, Time = 180 },           // 3-1 摧毁5个高炮阵地
		new Goal { Build = 1, Time = 180 },           // 3-2 摧毁敌军桥梁
		new Goal { Kill = 100, Time = 90 },           // 3-3 生存1分30秒 (a kill goal of 100 or more is survival)
		new Goal { Kill = 15, Time = 60 },            // 3-4 1分钟内歼灭敌军战车15辆
		new Goal { Box = 5, Time = 180 },             // 3-5 在5个地点摘除德军军旗, one a stage
		new Goal { Kill = 20, Home = 1, Time = 180 }, // 4-1 保护野战医院并消灭20个敌军 (star 3: its life)
		new Goal { Box = 15, Time = 180 },            // 4-2 收集资源箱15个, three a stage
		new Goal { Kill = 10, Time = 180 },           // 4-3 摧毁火车10辆 (kills: Challenge holds at most 6 buildings)
		new Goal { Kill = 20, Time = 180 },           // 4-4 消灭敌军战车20辆
		new Goal { Boss = 1, Time = 240 },            // 4-5 消灭敌军boss T28坦克
	};

	/// <summary>Missions 21..40 have no mission detail: kill 5 + (chapter - 1), the fifth of a chapter a boss.</summary>
	public static Goal MissionGoal(int minMission)
	{
		if (minMission <= Story.Length) return Story[minMission - 1];
		var g = new Goal { Kill = 5 + (minMission - 1) / 5, Time = 180 };
		if (minMission % 5 == 0) { g.Kill = 0; g.Boss = 1; g.Time = 240; }
		return g;
	}

	public static readonly string[] BuildNos = { "01", "02" };
	static GameObject bulletDes, hit;

	/// <summary>Registers every Resources path the battle loads.</summary>
	public static void RegisterAll()
	{
		for (int m = 1; m <= 40; m++)
		{
			var g = MissionGoal(m);
			EngineHost.RegisterResource("BuildS/PlaceNew" + ((m - 1) / 5 + 1) + "-" + ((m - 1) % 5 + 1), Layout("PlaceNew" + m, g, m));
		}
		EngineHost.RegisterResource("BuildS/PlaceNew1-0", Layout("PlaceNew1-0", new Goal { Time = 600 }, 0));
		EngineHost.RegisterResource("BuildS/PlaceNewRobSurvival", Layout("PlaceNewRobSurvival", new Goal(), 10001));
		EngineHost.RegisterResource("BuildS/PlaceNewRobGold", Layout("PlaceNewRobGold", new Goal { Time = 180, Build = 2 }, 10002));
		EngineHost.RegisterResource("BuildS/PlaceNewRobEnergy", Layout("PlaceNewRobEnergy", new Goal { Time = 180, Build = 2 }, 10003));
		foreach (var no in new[] { "01", "02", "27", "70" })
		{
			for (int s = 1; s <= 4; s++)
				EngineHost.RegisterResource("Build/BuildingDsty" + no + "/Build" + no + "_0" + s, Model("Build" + no + "_0" + s));
			EngineHost.RegisterResource("Build/BuildingDsty" + no + "/BuildBang_" + no, Model("BuildBang_" + no));
		}
	}

	// ---- Resources ----

	/// <summary>A mission layout: Map_RW with the goals, "A_NewBornS" with sixteen spawn points (A1..A3, the
	/// shared ones, spread over the field), the boss points, and the buildings of the goal.</summary>
	static GameObject Layout(string name, Goal g, int mission)
	{
		var root = EngineHost.Prefab(name);
		var rw = root.AddComponent<Map_RW>();
		rw.Map_Mission_Big = mission > 0 && mission < 10000 ? (mission - 1) / 5 + 1 : 1;
		rw.Map_Mission_Min = mission;
		rw.Map_RW_Time = g.Time;
		rw.Map_RW_Kill_Enemy = g.Kill;
		rw.Map_RW_Kill_Boss = g.Boss;
		rw.Map_RW_GetBox = g.Box;
		rw.Map_RW_Home = g.Home;
		rw.Map_RW_Kill_Build = g.Build;
		if (mission > 0 && mission < 10000)
		{
			rw.Girl_talk_text1 = "指挥官，任务" + mission + "开始！";
			rw.Girl_talk_text2 = g.Boss > 0 ? "击败敌军首领！" : g.Kill > 0 && g.Kill < 100 ? "消灭" + g.Kill + "个敌军！" : "完成任务目标！";
		}
		var spawns = Child(root, "A_NewBornS", 0, 0, 0);
		Vector3[] shared = { new Vector3(6, 0, 5), new Vector3(17, 0, 26), new Vector3(6, 0, 26) };
		for (int i = 1; i <= 8; i++)
		{
			SpawnPoint(spawns, "NewBornA" + i, i <= 3 ? shared[i - 1] : new Vector3(2 + i, 0, 3));
			SpawnPoint(spawns, "NewBornB" + i, new Vector3(14 + i, 0, 28));
		}
		Child(spawns, "Boss_Open", 12, 0, 18);
		Child(spawns, "Boss_Born", 12, 0, 26);
		if (g.Home > 0)
			Building(Child(spawns, "BuildA001_0", 10, 0, 8), "BuildA001", "01", 1);
		for (int b = 0; b < g.Build; b++)
			Building(Child(root, "BuildB00" + (b + 1) + "_0", 8 + 8 * b, 0, 22), "BuildB00" + (b + 1), mission == 10003 ? "70" : mission == 10002 ? "27" : "02", 2);
		Building(Child(root, "House_0", 16, 0, 12), "House", "01", 0);
		if (mission > 0 && mission < 10000 && mission % 5 == 3) Props(Child(root, "Props", 0, 0, -20));
		// Mission crate points, five a row 6 apart: missions 2 and 15 place one crate a stage, 10 and 17 three (their
		// stages open once three are taken).
		for (int b = 0; b < g.Box; b++)
		{
			var at = Model(root, "Box_RWBorn" + (b + 1));
			at.transform.localPosition = new Vector3(10 + 6 * (b % 5), 0, 14 + 3 * (b / 5));
			at.AddComponent<Box_RWBorn>().Box_RWBorn_Time_kind = mission == 2 || mission == 15 ? b + 1 : b / 3 + 1;
		}
		if (mission == 10002 || mission == 10003) Route(spawns);
		return root;
	}

	/// <summary>The resource trucks' road: waypoints from their spawn point B3 along the field's far side, clear of
	/// the shared spawn points and the buildings, to the exit ("end", which points at itself), each a tall trigger
	/// with Navigation pointing at the next.</summary>
	static void Route(GameObject spawns)
	{
		Vector3[] at = { new Vector3(17, 0, 28), new Vector3(28, 0, 28), new Vector3(28, 0, -2), new Vector3(14, 0, -2) };
		Navigation next = null;
		for (int i = at.Length - 1; i >= 0; i--)
		{
			var p = Child(spawns, i == at.Length - 1 ? "Nav_end" : "Nav" + (i + 1), at[i].x, at[i].y, at[i].z);
			var box = p.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(2, 8, 2);
			var nav = p.AddComponent<Navigation>();
			nav.number = i + 1;
			nav.destination = next ? next.transform : p.transform;
			next = nav;
		}
	}

	/// <summary>The field's props in a row 6 apart: chest, oil can, tree, the player's spinning box, wall (NewBuild), hut
	/// (Building1) and an enemy depot of the older kind (Build_new, side 2, its holder's footprint collider).</summary>
	static void Props(GameObject row)
	{
		var chest = Prop(row, "Chest1", "Chest", 0);
		chest.AddComponent<Chest>().Chest_Boom = Effect("Chest_Boom");
		var can = Prop(row, "Can1", "Can", 6).AddComponent<Can>();
		can.Can_Boom = (Bullet5_5)Blast("Can_Boom");
		can.Boom_time = 0.5f;
		var tree = Prop(row, "Tree1", "Untagged", 12);
		tree.AddComponent<AudioSource>();
		tree.AddComponent<L_Tree>().L_Tree0 = Child(tree, "ES", 0, 0, 0).transform;
		Prop(row, "M_BOX5", "Untagged", 18).AddComponent<M_BOX5>().m_box5_belongto = 1;
		Prop(row, "Wall1", "Untagged", 24).AddComponent<NewBuild>();
		var hut = Prop(row, "Hut1", "Untagged", 30).AddComponent<Building1>();
		hut.Build_HIT = Effect("Hit");
		hut.Build_FIRE1 = hut.Build_FIRE2 = Effect("Fire");
		hut.Build_BOOM = Effect("Build_Des");
		var holder = Child(row, "Depot_0", 36, 0, 0);
		holder.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		var depot = Prop(holder, "Depot", "Untagged", 0).AddComponent<Build_new>();
		depot.BuildNo = "01";
		depot.BuildKind = 1;
		depot.BuildZY = 2;
		depot.Build_HIT1 = Effect("Hit");
	}

	/// <summary>A prop: tagged, a collider, child 0 its model.</summary>
	static GameObject Prop(GameObject row, string name, string tag, float x)
	{
		var go = Child(row, name, x, 0, 0);
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		Model(go, "Model");
		return go;
	}

	static void SpawnPoint(GameObject parent, string name, Vector3 at)
	{
		var p = Child(parent, name, at.x, at.y, at.z);
		Child(p, "Mark", 0, 0, 0);
		p.AddComponent<NewBorn>();
		var box = p.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 2, 2);
	}

	/// <summary>A building as the layouts hold it: a holder with the footprint collider, the building with its own
	/// collider, child 0 the model.</summary>
	static void Building(GameObject holder, string name, string no, int side)
	{
		holder.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		var b = Child(holder, name, 0, 0, 0);
		Model(b, "Model");
		b.tag = "Build";
		b.AddComponent<BoxCollider>();
		var build = b.AddComponent<Build>();
		build.BuildNo = no;
		build.BuildKind = 1;
		build.BuildZY = side;
	}

	static GameObject Model(string name)
	{
		var go = EngineHost.Prefab(name);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	static GameObject Model(GameObject parent, string name)
	{
		var go = Child(parent, name, 0, 0, 0);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	/// <summary>The boss model (31, tank kind 30) carries its two rear guns (DeputyWeapon, kinds 1 and 2) on the hull.</summary>
	public static GameObject DeputyGuns(GameObject model)
	{
		var hull = model.transform.GetChild(0).GetChild(0).gameObject;
		for (int k = 1; k <= 2; k++)
		{
			var gun = Child(hull, "DeputyWeapon" + k, 0, 0.5f, 0);
			var dw = gun.AddComponent<DeputyWeapon>();
			dw.DW_kind = k;
			dw.DeputyWeapon_PK = Child(gun, "PK", 0, 0, 1).transform;
		}
		return model;
	}

	// ---- prefabs the scene points at ----

	public static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A short-lived effect (it removes itself after a second, as the project's effects do).</summary>
	public static Transform Effect(string name)
	{
		var go = EngineHost.Prefab(name);
		go.AddComponent<DIS_1S>();
		return go.transform;
	}

	/// <summary>A shell: tagged "Bullet1", a small trigger box, a Rigidbody for the contact test, and a life of
	/// three seconds.</summary>
	public static T Shell<T>(string name) where T : Bullet
	{
		var go = EngineHost.Prefab(name);
		go.tag = "Bullet1";
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(0.2f, 0.2f, 0.4f);
		go.AddComponent<Rigidbody>().useGravity = false;
		var shell = go.AddComponent<T>();
		shell.Bullet_TX1 = Effect("Fire_Trail");
		shell.Bullet_TX2 = Effect("Smoke_Trail");
		go.AddComponent<DIS_3S>();
		return shell;
	}

	/// <summary>A blast: Bullet5_5, a trigger box that hits everything near it for a second.</summary>
	public static Bullet Blast(string name)
	{
		var go = EngineHost.Prefab(name);
		go.tag = "Bullet1";
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(3, 2, 3);
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<DIS_1S>();
		return go.AddComponent<Bullet5_5>();
	}

	/// <summary>The tank body both the player and the enemy carry: turret pivot and muzzle, mass point, wreck,
	/// muzzle fire, track and smoke particles, the four shell kinds, ten sounds and the state flags.</summary>
	public static void TankParts(GameObject go, Tank tank)
	{
		tank.Tank_0 = go;
		tank.tank_PT = Child(go, "PT", 0, 2.4f, 0).transform;
		tank.tank_PK = Child(tank.tank_PT.gameObject, "PK", 0, 0, -1.2f).transform;
		tank.tank_PK.localEulerAngles = Vector3.zero;
		tank.tank_PT_0 = Child(go, "PT_0", 0, 0, 0).transform;
		tank.PT_back_Direction = Child(go, "PT_back", 0, 0, 1).transform;
		tank.tank_Mass = Child(go, "Mass", 0, 0, 0).transform;
		tank.tank_boom = Child(go, "Boom", 0, 0, 0).transform;
		tank.tank_Guang = Child(go, "Guang", 0, -2, 0).transform;
		tank.tank_fire1 = Effect("Fire1");
		tank.tank_foot = Child(go, "Foot", 0, 0, 0).AddComponent<ParticleSystem>();
		tank.tank_yan = Child(go, "Yan", 0, 0, 0).AddComponent<ParticleSystem>();
		tank.tank_bullet0 = Shell<Bullet0>("Bullet0");
		tank.tank_bullet1 = Shell<Bullet1>("Bullet1");
		tank.tank_bullet2 = Shell<Bullet2>("Bullet2");
		tank.tank_bullet3 = Shell<Bullet3>("Bullet3");
		tank.tank_bullet4 = Shell<Bullet4>("Bullet4");
		var missile = Shell<Bullet5>("Bullet5");
		missile.Bullet5_Bullet5_5 = (Bullet5_5)Blast("Bullet5_5");
		tank.tank_bullet5 = missile;
		tank.tank_bullet6 = tank.tank_bullet0;
		for (int i = 0; i < 10; i++) tank.Tank_Sound[i] = Child(go, "Sound" + i, 0, 0, 0).AddComponent<AudioSource>();
		tank.Tank_BOX1 = go.AddComponent<BoxCollider>();
		tank.Tank_BOX1.size = new Vector3(1, 1, 1.4f);
		var body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
	}

	/// <summary>The enemy prefab AI clones: the root holds Enemy0 (the numbers AI writes before each clone), its
	/// child "Enemy1" the tank (tagged "Enemy1", the whole prefab its Tank_0), whose track particles are "FOOT1" (AI
	/// lowers them for the trucks through "Enemy1/FOOT1"), and the extra hit box Enemy1_JC.</summary>
	public static Enemy0 Enemy()
	{
		var go = EngineHost.Prefab("Enemy");
		var body = Child(go, "Enemy1", 0, 0, 0);
		body.tag = "Enemy1";
		var enemy = body.AddComponent<Enemy1>();
		TankParts(body, enemy);
		enemy.Tank_0 = go;
		enemy.tank_foot.name = "FOOT1";
		var jc = Child(body, "JC", 0, 0, 0);
		jc.AddComponent<BoxCollider>().isTrigger = true;
		var jcs = jc.AddComponent<Enemy1_JC>();
		jcs.Enemy1_JC_0 = enemy;
		jcs.boxcollider = jc.GetComponent<BoxCollider>();
		enemy.Enemy1_JC_1 = jcs;
		enemy.Enemy_JC = jc.transform;
		enemy.Enemy1_Box = Box0().transform;
		var e0 = go.AddComponent<Enemy0>();
		enemy.Enemy1_enemy0 = e0;
		e0.Enemy0_Tank_Speed = 0.07f;
		return e0;
	}

	static Material[] Materials(int n)
	{
		var m = new Material[n];
		for (int i = 0; i < n; i++) m[i] = Model("Material" + i).GetComponent<MeshRenderer>().material;
		return m;
	}

	/// <summary>A pickup crate: tag "Box1" (Box retags it by kind), a trigger, the picture quad.</summary>
	public static Box Crate(string name)
	{
		var go = EngineHost.Prefab(name);
		go.tag = "Box1";
		go.AddComponent<BoxCollider>().isTrigger = true;
		var box = go.AddComponent<Box>();
		box.quad = Model(go, "Quad").transform;
		box.box_material = Materials(17);
		return box;
	}

	/// <summary>The crate spawner BOX0 (an enemy's drop, a supply plane's load) and its crates.</summary>
	public static BOX0 Box0()
	{
		var box0 = EngineHost.Prefab("BOX0").AddComponent<BOX0>();
		box0.BOX0_BOX0 = Crate("Box");
		box0.BOX0_BOX1 = box0.BOX0_BOX2 = box0.BOX0_BOX3 = box0.BOX0_BOX4 = box0.BOX0_BOX5 = box0.BOX0_BOX6 = box0.BOX0_BOX7 = box0.BOX0_BOX0.transform;
		box0.BOX0_BOXW1 = box0.BOX0_BOXW2 = box0.BOX0_BOXW3 = box0.BOX0_BOXW4 = box0.BOX0_BOXW5 = box0.BOX0_BOXW6 = box0.BOX0_BOX0.transform;
		return box0;
	}

	/// <summary>The supply helicopter: two rotors, and the falling crate BOX_F it drops, with its shadow; on landing
	/// the crate spawner BOX0 makes the crate. It leaves after ten seconds.</summary>
	public static Copter Copter()
	{
		var go = EngineHost.Prefab("Copter");
		var copter = go.AddComponent<Copter>();
		copter.Copter2 = Model(go, "Rotor1").transform;
		copter.Copter3 = Model(go, "Rotor2").transform;
		var fall = EngineHost.Prefab("BOX_F");
		var shadow = Model(fall, "Ying").transform;
		var f = fall.AddComponent<BOX_F>();
		f.BOX_F_BOX0 = Box0().transform;
		f.BOX_F_YING = shadow;
		copter.Copter_BOX_F = fall.transform;
		go.AddComponent<DIS_10S>();
		return copter;
	}

	/// <summary>The effect bank's prefabs that carry the project's scripts: pickups, skills, banners, boss
	/// weapons, mission crates.</summary>
	public static void Bank(TX_Manage tx)
	{
		var gold = EngineHost.Prefab("Box_Gold");
		gold.tag = "Box_Gold";
		// Its trigger reaches up to the hull, which sits 2.4 above a tank's root.
		var reach = gold.AddComponent<BoxCollider>();
		reach.isTrigger = true;
		reach.size = new Vector3(1, 6, 1);
		tx.TX_Box_Gold = gold.AddComponent<Box_Gold>();
		for (int i = 0; i < 5; i++)
		{
			tx.TX_Box_Gold.Box_Gold_Mob[i] = Child(gold, "Mob" + (i + 1), 0, 0, 0).transform;
			Model(tx.TX_Box_Gold.Box_Gold_Mob[i].gameObject, "Model");
		}

		var im = Model("Item_Message");
		tx.TX_Item_Message = im.AddComponent<Item_Message>();
		tx.TX_Item_Message.IM_material = Materials(16);

		tx.TX_Tank_Dun = EngineHost.Prefab("Tank_Dun").AddComponent<Tank_Dun>();

		var mine = EngineHost.Prefab("Mine");
		mine.AddComponent<BoxCollider>().isTrigger = true;
		tx.TX_Mine = mine.AddComponent<Mine>();
		tx.TX_Mine.Mine_mine = Model(mine, "Mine_mine").transform;
		tx.TX_Mine.Mine_PS = Child(mine, "PS", 0, 0, 0).AddComponent<ParticleSystem>();

		var bomber = EngineHost.Prefab("HongZha_New");
		tx.TX_HongZha_New = bomber.AddComponent<HongZha_New>();
		tx.TX_HongZha_New.HZN_Plane = Model(bomber, "Plane").transform;
		for (int i = 0; i < 5; i++) tx.TX_HongZha_New.MB[i] = Child(bomber, "MB" + i, 0, 0, 2 + 2 * i).AddComponent<ParticleSystem>();

		var plane = EngineHost.Prefab("HongZha_KT");
		tx.TX_HongZha_KT = plane.AddComponent<HongZha>();
		for (int i = 0; i < 3; i++) tx.TX_HongZha_KT.HongZha_Plane[i] = Model(plane, "Plane" + i).transform;
		tx.TX_HongZha_KT.HZ_boom = Effect("HZ_boom");
		tx.TX_HongZha_KT.HZ5_Bullet5_5 = tx.TX_Bullet5_5.transform;
		var bomb = EngineHost.Prefab("HongZha_Bullet5");
		tx.TX_HongZha_KT.HZ_bullet5 = bomb.AddComponent<HongZha_Bullet5>();
		tx.TX_HongZha_KT.HZ_bullet5.HongZha_Bullet5_5 = (Bullet5_5)tx.TX_Bullet5_5;
		tx.TX_HongZha_KT.KT_Box = Box0().transform;

		var banner = EngineHost.Prefab("HZ2");
		tx.TX_HZ2 = banner.AddComponent<HZ2>();
		tx.TX_HZ2.HZ2_1 = Child(banner, "HZ2_1", 0.5f, 0.25f, 0).AddComponent<GUIText>();
		tx.TX_HZ2.HZ2_2 = Child(banner, "HZ2_2", 0.5f, 0.25f, 0).AddComponent<GUIText>();

		tx.RW_Box = MissionCrate("RW_Box", "Box_RW", false);
		tx.RW_Man_Box = MissionCrate("RW_Man_Box", "Box_RW_Man", false);
		tx.RW_Box_Flag = MissionCrate("RW_Box_Flag", "Box_RW", true);

		tx.Boss_DW2 = EngineHost.Prefab("Boss_DW2").transform;
		tx.Boss_DW2.gameObject.AddComponent<DeputyWeapon2>();
		tx.Boss_DW4 = EngineHost.Prefab("Boss_DW4").transform;
		var beam = Child(tx.Boss_DW4.gameObject, "Beam", 0, 0, 0).AddComponent<DeputyWeapon4>();
		beam.DW4_Bullet = Effect("DW4_Bullet");
		beam.Guang = Model(beam.gameObject, "Guang").transform;
		beam.Hui = Effect("DW4_Hui");
		tx.Boss_DW6 = EngineHost.Prefab("Boss_DW6").transform;
		var shield = Child(tx.Boss_DW6.gameObject, "Shield", 0, 0, 1);
		var wall = shield.AddComponent<BoxCollider>();
		wall.isTrigger = true;
		wall.size = new Vector3(2, 1, 0.2f);
		shield.AddComponent<DeputyWeapon6>();
		tx.Boss_DW7 = EngineHost.Prefab("Boss_DW7").transform;
	}

	static Transform MissionCrate(string name, string tag, bool flag)
	{
		var go = EngineHost.Prefab(name);
		go.tag = tag;
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(1.5f, 6, 1.5f);
		if (tag == "Box_RW")
		{
			var t = go.AddComponent<Box_T>();
			t.Box_T_box = Model(go, "Box").transform;
			t.Box_T_J = Model(go, "J").transform;
			t.Man_Transform = Model(go, "Man").transform;
		}
		if (flag) go.AddComponent<Box_RW_Flag>().flag = Model(go, "Flag").transform;
		return go.transform;
	}
}
