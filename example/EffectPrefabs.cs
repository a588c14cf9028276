// The battle's small effect prefabs whose scripts no code names (the art wires them: explosions, smoke, fire,
// water, banners, glows, spinners, self-removing leftovers). Each is a blank placeholder carrying its script and
// the parts the script drives, with inspector numbers chosen in the script's own range. The engine's part, shared
// by the start and the tests; the code-spawned ones (Tank_Dun, Item_Message, HZ2, mines, bombers) are in
// BattlePrefabs.Bank.
using UnityEngine;

public static class EffectPrefabs
{
	static GameObject P(string name) { return EngineHost.Prefab(name); }
	static GameObject C(GameObject parent, string name) { return BattlePrefabs.Child(parent, name, 0, 0, 0); }

	/// <summary>A quad whose particle material has the given tint alpha.</summary>
	static GameObject Quad(GameObject go, float alpha)
	{
		go.AddComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, alpha));
		return go;
	}

	static Transform Spark(string name)
	{
		return BattlePrefabs.Effect(name);
	}

	public static GameObject PS_001() { var go = P("PS_001"); go.AddComponent<PS_001>(); return go; }

	public static GameObject PS_Bullet2()
	{
		var go = P("PS_Bullet2");
		var s = go.AddComponent<PS_Bullet2>();
		s.ps = Spark("PS_Bullet2_Spark");
		s.ps1 = s.ps;
		return go;
	}

	public static GameObject PS_Fire001()
	{
		var go = P("PS_Fire001");
		go.AddComponent<PS_Fire001>().PS_fire1 = C(go, "Fire").AddComponent<ParticleSystem>();
		return go;
	}

	public static GameObject PS_Fire002c()
	{
		var go = P("PS_Fire002c");
		var s = go.AddComponent<PS_Fire002c>();
		s.PS_fire002c = new ParticleSystem[7];
		for (int i = 0; i < 7; i++) s.PS_fire002c[i] = C(go, "Fire" + i).AddComponent<ParticleSystem>();
		s.PS_fire002_light = C(go, "Light").AddComponent<Light>();
		return go;
	}

	public static GameObject PS_HZ() { var go = P("PS_HZ"); go.AddComponent<PS_HZ>().ps_hz = Spark("HZ_Trail"); return go; }

	public static GameObject PS_JD() { var go = P("PS_JD"); go.AddComponent<ParticleSystem>(); go.AddComponent<PS_JD>(); return go; }

	public static GameObject PS_Light() { var go = P("PS_Light"); go.AddComponent<PS_Light>().ps_light = go.AddComponent<Light>(); return go; }

	/// <summary>Track dust (PS_Tu) with its splash ring (PS_Water_Quan), on a small trigger that meets water.</summary>
	public static GameObject PS_Tu()
	{
		var go = P("PS_Tu");
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<ParticleSystem>();
		var tu = go.AddComponent<PS_Tu>();
		var ring = C(go, "Quan");
		ring.AddComponent<ParticleSystem>();
		ring.AddComponent<PS_Water_Quan>().ps_tu = tu;
		return go;
	}

	public static GameObject PS_Water() { var go = Quad(P("PS_Water"), 1); go.AddComponent<PS_Water>().wspeed = 1; return go; }

	public static GameObject PS_Water1()
	{
		var go = Quad(P("PS_Water1"), 1);
		var s = go.AddComponent<PS_Water1>();
		s.speed_x = 0.5f;
		s.speed_y = 0.2f;
		return go;
	}

	/// <summary>Water frames: 15 materials, a frame every 0.3 s.</summary>
	public static GameObject PS_Water2()
	{
		var go = Quad(P("PS_Water2"), 1);
		var s = go.AddComponent<PS_Water2>();
		s.time0 = 0.03f;
		for (int i = 0; i < 15; i++)
		{
			s.PS_Water2_Material[i] = Quad(P("Water" + i), 1).GetComponent<MeshRenderer>().material;
			s.PS_Water2_Material[i].name = "Water" + i;
		}
		return go;
	}

	/// <summary>A smoke burst: twenty puffs (PS_Yan0) that drift, drop away after 0.5 s and go after 2 s.</summary>
	public static GameObject PS_Yan000()
	{
		var go = P("PS_Yan000");
		var puff = P("PS_Yan0");
		puff.AddComponent<ParticleSystem>();
		var y = puff.AddComponent<PS_Yan0>();
		y.speed_x_min = -0.05f;
		y.speed_x_max = 0.05f;
		y.speed_y_min = 0.02f;
		y.speed_y_max = 0.05f;
		go.AddComponent<PS_Yan000>().PS_Yan000_PS1 = y;
		return go;
	}

	/// <summary>A tank's explosion: scorch mark, debris (Bang) and the camera shake.</summary>
	public static GameObject Boom()
	{
		var go = P("Boom");
		var b = go.AddComponent<Boom>();
		b.Boom_Bang = Bang().transform;
		b.quan = Quan().transform;
		return go;
	}

	/// <summary>Debris: eight pieces thrown out and spun, each with a smoke trail (MX) under its own mount.</summary>
	public static GameObject Bang()
	{
		var go = P("Bang");
		var b = go.AddComponent<Bang>();
		for (int i = 0; i < 8; i++)
		{
			b.Bang_1[i] = C(go, "Piece" + i).transform;
			b.Bang_2[i] = C(b.Bang_1[i].gameObject, "Spin").transform;
			b.MX[i] = b.Bang_2[i];
		}
		b.Li1_0 = 3;
		b.Li2_0 = 6;
		b.Li3_0 = 2;
		b.g = 9.8f;
		var smoke = P("Bang_Yan");
		smoke.AddComponent<ParticleSystem>();
		b.Bang_Yan = smoke.AddComponent<MX>();
		return go;
	}

	/// <summary>Sparks: five burning pieces (Boom_Z1) that fly off, leave after 5 s and go after 10 s.</summary>
	public static GameObject Boom_Z()
	{
		var go = P("Boom_Z");
		var z = go.AddComponent<Boom_Z>();
		z.boom_z1_num = 5;
		z.boom_z1 = P("Boom_Z1").AddComponent<Boom_Z1>();
		return go;
	}

	/// <summary>The blast ring: grows and fades.</summary>
	public static GameObject Quan() { var go = Quad(P("quan"), 1); go.AddComponent<quan>(); return go; }

	/// <summary>Banner that drops in from the top, shrinks, opens its second half, then fades out.</summary>
	public static GameObject HZ1()
	{
		var go = P("HZ1");
		var h = go.AddComponent<HZ1>();
		h.HZ1_1 = C(go, "HZ1_1").AddComponent<GUITexture>();
		h.HZ1_1.transform.position = new Vector3(0.5f, 1f, 0);
		h.HZ1_2 = C(go, "HZ1_2").AddComponent<GUITexture>();
		return go;
	}

	public static GameObject HZ3()
	{
		var go = P("HZ3");
		var h = go.AddComponent<HZ3>();
		h.HZ3_1 = C(go, "HZ3_1").AddComponent<GUIText>();
		h.HZ3_0 = C(go, "HZ3_0").AddComponent<GUIText>();
		return go;
	}

	public static GameObject Flicker()
	{
		var go = Quad(P("Flicker"), 0.5f);
		var f = go.AddComponent<Flicker>();
		f.Flicker_time = 0.5f;
		f.Flicker_speed = 2;
		f.Flicker_Max = 0.8f;
		f.Flicker_Min = 0.2f;
		return go;
	}

	public static GameObject HuXi()
	{
		var go = P("HuXi");
		var h = go.AddComponent<HuXi>();
		h.Min = 0.5f;
		h.Max = 1.5f;
		h.speed = 2;
		h.time = 0.5f;
		return go;
	}

	public static GameObject TouMing() { var go = Quad(P("TouMing"), 0.5f); go.AddComponent<TouMing>(); return go; }

	/// <summary>The closing armour shell over a tank: four plates slide shut, each lights its sparks, then it
	/// sinks and goes after HD3_time + 3 s. Spawned with HD3_Tank set.</summary>
	public static Tank_HD3 Tank_HD3()
	{
		var go = P("Tank_HD3");
		var h = go.AddComponent<Tank_HD3>();
		h.Tank_HD3_0 = true;
		h.HD3_time = 1;
		h.HD3_UP = C(go, "UP").transform;
		h.DL = C(go, "DL").transform;
		h.DR = C(go, "DR").transform;
		h.UL = C(go, "UL").transform;
		h.UR = C(go, "UR").transform;
		h.PS1 = C(go, "PS1").AddComponent<ParticleSystem>();
		h.PS2 = C(go, "PS2").AddComponent<ParticleSystem>();
		h.PS3 = C(go, "PS3").AddComponent<ParticleSystem>();
		h.PS4 = C(go, "PS4").AddComponent<ParticleSystem>();
		foreach (var ps in new[] { h.PS1, h.PS2, h.PS3, h.PS4 }) ps.gameObject.SetActive(false);
		return h;
	}

	public static GameObject Tu1()
	{
		var go = Quad(P("Tu1"), 1);
		go.AddComponent<Tu1>().tu1 = new Texture[] { new Texture2D(64, 64) { name = "Tu1_0" } };
		return go;
	}

	/// <summary>A patrol along ten marker points; the markers are scene objects, set on the clone.</summary>
	public static Patrol Patrol() { var go = P("Patrol"); var p = go.AddComponent<Patrol>(); p.Patrol_speed = 20; return p; }

	public static GameObject DIS(System.Type script) { var go = P(script.Name); go.AddComponent(script); return go; }

	public static GameObject Yan() { var go = P("Yan"); go.AddComponent<Yan>(); return go; }
	public static GameObject XZ1() { var go = P("XZ1"); go.AddComponent<XZ1>(); return go; }
	public static GameObject XuanZhuan() { var go = P("XuanZhuan"); go.AddComponent<XuanZhuan>().XZ_Speed_Y = 90; return go; }
	public static GameObject UFO() { var go = P("UFO"); go.AddComponent<UFO>(); return go; }
	public static GameObject Build_Yan() { var go = P("Build_Yan"); go.AddComponent<Build_Yan>(); return go; }

	public static GameObject Build_Ying()
	{
		var go = P("Build_Ying");
		var y = go.AddComponent<Build_Ying>();
		y.Build_Ying_Pos = new Vector3(0.5f, 0, 0.5f);
		y.Build_Ying_Size = new Vector3(2, 2, 2);
		return go;
	}

	/// <summary>An effect scaled with its holder: particle size and speed, light range and offset grow by PS_0's scale.</summary>
	public static GameObject PS()
	{
		var go = P("PS");
		go.AddComponent<ParticleSystem>();
		go.AddComponent<Light>();
		var holder = P("PS_0");
		holder.transform.localScale = new Vector3(2, 2, 2);
		go.AddComponent<PS>().PS_0 = holder.transform;
		return go;
	}

	/// <summary>A rotary gun: a shot every 0.5 s from its muzzle, the barrel drum turning.</summary>
	public static GameObject PS110()
	{
		var go = P("PS110");
		var g = go.AddComponent<PS110>();
		g.ps110_PT = C(go, "Drum").transform;
		g.ps110_1 = C(g.ps110_PT.gameObject, "Muzzle").transform;
		g.ps110_0[1] = Spark("PS110_Shot");
		g.time0 = 0.5f;
		return go;
	}

	/// <summary>Level-up ring: grows and fades.</summary>
	public static GameObject Tank_UP_TX()
	{
		var go = P("Tank_UP_TX");
		go.AddComponent<Tank_UP_TX>().qq = Quad(C(go, "Ring"), 1).transform;
		return go;
	}

	/// <summary>A text's shadow: copies the text it shades.</summary>
	public static GameObject Text_Ying(GUIText shaded)
	{
		var go = P("Text_Ying");
		go.AddComponent<GUIText>();
		go.AddComponent<Text_Ying>().Text_Ying_0 = shaded;
		return go;
	}

	/// <summary>Machine-gun fire: runs out along its local z, slower and longer-lived close in.</summary>
	public static GameObject MG() { var go = P("MG"); go.AddComponent<ParticleSystem>(); go.AddComponent<MG>(); return go; }

	/// <summary>Smoke over a damaged tank's screen: the lower the life, the thicker.</summary>
	public static GameObject HuaPing(Player1 player)
	{
		var go = P("HuaPing");
		var h = go.AddComponent<HuaPing>();
		h.player1 = player;
		h.HuaPing1 = C(go, "Smoke1").AddComponent<ParticleSystem>();
		h.HuaPing2 = C(go, "Smoke2").AddComponent<ParticleSystem>();
		return go;
	}

	/// <summary>A shadow that follows its holder at ground height.</summary>
	public static GameObject Ying() { var go = P("Ying"); go.AddComponent<Ying>(); return go; }

	/// <summary>A building's notice, gone once the building is destroyed.</summary>
	public static GameObject Build_Notice() { var go = P("Build_Notice"); go.AddComponent<Build_Notice>(); return go; }

	/// <summary>A tree that falls away below the ground and removes its trunk.</summary>
	public static GameObject Tree1() { var go = P("Tree1"); go.AddComponent<Tree1>().Tree_0 = C(go, "Trunk").transform; return go; }
}
