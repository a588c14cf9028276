// The battle scene "Fight PVP 0", as the Unity scene file would hold it: the battle's singletons with their tags,
// the HUD (NGUI labels and sprites, legacy GUI texts and pads), the player's tank "Player", the camera, the
// effect bank TX_Manage, and the objects of the mode the save names (tutorial, survival, resource rob). Values no
// file holds are plain values here (README "Battle values"). The engine's part, not the game's.
using UnityEngine;

/// <summary>
/// Builds the battle scene in code through one call to Build, which makes each singleton, HUD group
/// and template in turn and links them by direct field writes. Order matters: Main is made before
/// the rest, the AI object exists before Player writes to AI.Instance, and ExitGame exists before
/// Mode reads ExitGame.Instance.
/// </summary>
public static class BattleScene
{
	/// <summary>Builds the scene for the mission in the save (Data_Challenge_MinMission). Objects the menu carries
	/// over (save, scene switcher, messages and network) are made here only when the battle starts without the
	/// menu.</summary>
	public static Main Build()
	{
		// Carried must run first: the next line reads GameDataManager.Instance, which only exists
		// in a standalone start because Carried creates and loads it.
		Carried();
		// Here the mission only chooses Mode's extras: 0 is the tutorial, 10001 survival, 10002
		// and 10003 the rob modes, and any other value adds nothing.
		int mission = GameDataManager.Instance.gameData.Data_Challenge_MinMission;

		// Main first: its Start sets what the others read (save, layout, goals).
		var main = Obj("Main", "Main").AddComponent<Main>();
		main.Main_Pause = false;
		main.Challenge_TS_Text1 = Text(main.gameObject, "Challenge_TS_Text1");
		main.Challenge_TS_Text2 = Text(main.gameObject, "Challenge_TS_Text2");
		main.Main_Heiping = Tex(main.gameObject, "HeiPing").transform;
		main.Main_Hongping = Tex(main.gameObject, "HongPing").transform;
		main.Main_Challenge_Start_BMP = Tex(main.gameObject, "Challenge_Start");
		main.Main_Challenge_Start_BMP.enabled = false;
		// Eight blank 512x128 textures named Chapter1..Chapter8 fill Challenge_BMP indices 0..7;
		// Main_Challenge_Start_BMP above starts disabled.
		for (int i = 0; i < 8; i++) main.Challenge_BMP[i] = new Texture2D(512, 128) { name = "Chapter" + (i + 1) };
		main.Main_SJ00 = new GameObject("SJ00").transform;
		main.Main_Mass = new GameObject("Mass").transform;
		main.Main_Mass.position = new Vector3(30, 0, 19);
		main.Main_Camera_x = 4.8f;
		main.Main_Camera_y = 7.2f;
		// The reborn group's children are made and assigned before the group is deactivated, so
		// Main's fields point at real widgets even while the group is hidden.
		var reborn = Obj("Reborn", null);
		main.Reborn_Transform = reborn.transform;
		main.Reborn_Num = Text(reborn, "Reborn_Num");
		main.Reborn_Button = Tex(reborn, "Reborn_Button").gameObject.AddComponent<MY_Button>();
		main.Reborn_Button_BMP = main.Reborn_Button.GetComponent<GUITexture>();
		main.Reborn_Button_Text = Text(reborn, "Reborn_Button_Text");
		main.Reborn_Time = Tex(reborn, "Reborn_Time");
		// Ten 64x64 textures named "0".."9", so index i holds the texture named after the digit i.
		for (int i = 0; i < 10; i++) main.Reborn_Time_BMP[i] = new Texture2D(64, 64) { name = "" + i };
		reborn.SetActive(false);

		// The "MainCamera" tag lets Unity's Camera.main find this camera.
		var camera = Obj("Camera", "MainCamera");
		camera.transform.position = new Vector3(35, 7.2f, 10);
		camera.transform.eulerAngles = new Vector3(56, 270, 0);
		main.Main_Camera1 = camera.AddComponent<Camera>();
		main.Main_Camera1.fieldOfView = 40;
		// Camera_0 gets Main's SJ00 transform for both camera_SJ00 and InCamera_Transform, so all
		// three fields share one object.
		var cam = camera.AddComponent<Camera_0>();
		cam.camera_SJ00 = main.Main_SJ00;
		cam.InCamera_Transform = main.Main_SJ00;

		var challenge = Obj("Challenge", "Challenge").AddComponent<Challenge>();
		challenge.Challenge_0 = true;
		var hud = Obj("War_UI", null);
		// Eight labels, Challenge_Text0..Challenge_Text7, go under the War_UI object, which later
		// also gets the War_UI script.
		for (int i = 0; i < 8; i++) challenge.Challenge_Text[i] = Label(hud, "Challenge_Text" + i);
		challenge.Challenge1_HP = Sprite(hud, "Challenge1_HP");
		challenge.PlayerHp = Child<UISlider>(hud, "PlayerHp");
		// HP holds the slider's own GameObject; SpereToXY later receives it as one of its HUD
		// objects.
		challenge.HP = challenge.PlayerHp.gameObject;
		challenge.Challenge2_HP = Sprite(hud, "Challenge2_HP");
		challenge.Challenge2_HP0 = Sprite(hud, "Challenge2_HP0");
		challenge.servivalController = Obj("ServivalScore", null);
		challenge.servivalController.transform.parent = hud.transform;
		challenge.robNum = Label(hud, "robNum");
		challenge.BB = BossMarker();

		// AI receives the Challenge built just above and the enemy prefab from
		// BattlePrefabs.Enemy, which it clones.
		var ai = Obj("AI", null).AddComponent<AI>();
		ai.AI_0 = true;
		ai.AI_Team_Born_Place = false;
		ai.AI_Challenge = challenge;
		ai.AI_Enemy1 = BattlePrefabs.Enemy();
		ai.boss_ts1 = Obj("Boss_TS1", null).AddComponent<Boss_TS1>();
		ai.boss_ts1.Text1 = Label(ai.boss_ts1.gameObject, "Text1");

		// The clock carries a GUIText of its own and also a child GUIText named "Time".
		var clock = Obj("WarTime", null);
		clock.AddComponent<GUIText>();
		Text(clock, "Time");
		var warTime = clock.AddComponent<WarTime>();
		warTime.WarTime_0 = true;
		warTime.Environment_Light = Child<Light>(clock, "Light");
		warTime.Environment_Rain = Child<ParticleSystem>(clock, "Rain");

		var warUI = hud.AddComponent<War_UI>();
		warUI.skill = Obj("Skill", null);
		warUI.skill.transform.parent = hud.transform;
		warUI.Magic1_CD_time = 20;
		warUI.Magic2_CD_time = 15;
		warUI.Magic_Button1 = Sprite(warUI.skill, "SkillButton1").gameObject;
		warUI.Magic_Button1_BJ_BMP = Sprite(warUI.Magic_Button1, "BJ");
		warUI.Magic_Button1_BMP1 = Sprite(warUI.Magic_Button1, "BMP1");
		warUI.Magic_Button1_BMP0 = Sprite(warUI.Magic_Button1, "BMP0");
		warUI.Magic_Button2 = Sprite(warUI.skill, "SkillButton2").gameObject;
		warUI.Magic_Button2_BJ_BMP = Sprite(warUI.Magic_Button2, "BJ");
		warUI.Magic_Button2_BMP1 = Sprite(warUI.Magic_Button2, "BMP1");
		warUI.Magic_Button2_BMP0 = Sprite(warUI.Magic_Button2, "BMP0");
		// NGUI sends clicks only to objects with colliders, so both skill buttons get a
		// BoxCollider.
		foreach (var b in new[] { warUI.Magic_Button1, warUI.Magic_Button2 })
			b.AddComponent<BoxCollider>();
		var result = Obj("Result", null);
		result.transform.parent = hud.transform;
		warUI.Result_BJ = Sprite(result, "Result_BJ");
		warUI.Result_BJ0 = Sprite(result, "Result_BJ0");
		warUI.Result_result = Sprite(result, "Result_result");
		warUI.Result_Gold_Title = Label(result, "Result_Gold_Title");
		warUI.Result_Black_BJ = Sprite(result, "Result_Black_BJ");
		// Each pass adds one of every result widget, so the arrays and the star_reward list share
		// the indices 0..2; star_reward is appended to, so it must start empty.
		for (int i = 0; i < 3; i++)
		{
			warUI.Result_Star[i] = Sprite(result, "Result_Star" + i);
			warUI.Result_Star_Label[i] = Label(result, "Result_Star_Label" + i);
			warUI.Result_Label_Star[i] = Sprite(result, "Result_Label_Star" + i);
			warUI.Result_Gold[i] = Sprite(result, "Result_Gold" + i);
			warUI.Result_Gold_Num[i] = Label(result, "Result_Gold_Num" + i);
			warUI.star_reward.Add(Label(result, "Star_Reward" + i));
		}
		warUI.Result_Button = Sprite(result, "Result_Button").gameObject;
		warUI.BackBackButton = Sprite(result, "BackBackButton").gameObject;
		warUI.BackBackButton.AddComponent<BoxCollider>();
		// The back button and the whole rob info group start inactive.
		warUI.BackBackButton.SetActive(false);
		warUI.battleInfo_Rob = Obj("BattleInfo_Rob", null);
		warUI.battleInfo_Rob.transform.parent = hud.transform;
		warUI.robTimeLabel = Label(warUI.battleInfo_Rob, "robTimeLabel");
		warUI.robRemainEnemyNum = Label(warUI.battleInfo_Rob, "robRemainEnemyNum");
		warUI.robTimeLabel_P = warUI.robTimeLabel.gameObject;
		warUI.robRemainEnemyNum_P = warUI.robRemainEnemyNum.gameObject;
		// Five sprites Res0..Res4 are added to resSp hidden, in index order.
		for (int i = 0; i < 5; i++)
		{
			var sp = Sprite(warUI.battleInfo_Rob, "Res" + i).gameObject;
			sp.SetActive(false);
			warUI.resSp.Add(sp);
		}
		warUI.battleInfo_Rob.SetActive(false);

		var miniMap = Obj("Mini_Map", null).AddComponent<Mini_Map>();
		// Mini_map_0 is the map's own transform; Mini_map_1 is the marker template from
		// MiniMapMarker.
		miniMap.Mini_map_0 = miniMap.transform;
		miniMap.Mini_map_1 = MiniMapMarker();

		var worldUI = Obj("World_UI", null).AddComponent<World_UI>();
		// The four world overlay templates come from Overlay, which also attaches the life sprites
		// and rank object when the script type has those fields.
		worldUI.WorldUI_Name = Overlay<World_Name>("World_Name");
		worldUI.WorldUI_tankname = Overlay<WordUI_TankName>("WordUI_TankName");
		worldUI.WorldUI_buildname = Overlay<World_UI_BuildName>("World_UI_BuildName");
		worldUI.WorldUI_hitTS = Overlay<World_UI_HitTS>("World_UI_HitTS");

		var kills = Obj("Kill_Message", null).AddComponent<Kill_Message>();
		for (int i = 0; i < 5; i++)
		{
			kills.KM_GUIText[i] = Text(kills.gameObject, "KM" + i);
			kills.KM_GUIText_Ying[i] = Text(kills.gameObject, "KM_Ying" + i);
			// Only the five shadow texts, KM_Ying0..4, get font size 20; the main texts keep the
			// default.
			kills.KM_GUIText_Ying[i].fontSize = 20;
		}

		var item = Obj("Item", null).AddComponent<Item>();
		// Four item buttons, ItemButton1..ItemButton4, sit on the HUD at indices 0..3, each with a
		// collider and its Texture and Cold sprites.
		for (int i = 0; i < 4; i++)
		{
			item.Item_Button[i] = Sprite(hud, "ItemButton" + (i + 1)).gameObject;
			item.Item_Button[i].AddComponent<BoxCollider>();
			item.Item_texture[i] = Sprite(item.Item_Button[i], "Texture");
			item.Item_cold_texture[i] = Sprite(item.Item_Button[i], "Cold");
		}

		var exit = Obj("ExitGame", null).AddComponent<ExitGame>();
		exit.Exit_transform = Obj("Exit", null).transform;
		exit.Exit_transform.parent = exit.transform;
		exit.Button1 = Sprite(exit.Exit_transform.gameObject, "Button1").gameObject;
		exit.Button2 = Sprite(exit.Exit_transform.gameObject, "Button2").gameObject;
		exit.ButtonBJ = Sprite(exit.Exit_transform.gameObject, "ButtonBJ").gameObject;
		// The exit panel is filled in first, then hidden.
		exit.Exit_transform.gameObject.SetActive(false);
		var pause = Sprite(hud, "PauseGame").gameObject;
		pause.AddComponent<BoxCollider>();
		pause.AddComponent<PauseGame>();

		Obj("Girl_Talk", null).AddComponent<Girl_Talk>();
		// Girl_Talk.Instance is read right after AddComponent; the fields below are written
		// through it.
		var talk = Girl_Talk.Instance;
		talk.Girl_Talk_Panel = Obj("Girl_Talk_Panel", null);
		talk.Girl_Talk_Panel.transform.parent = talk.transform;
		talk.Girl_Talk_Text = Label(talk.Girl_Talk_Panel, "Text");
		talk.Girl_Talk_Button = Sprite(talk.Girl_Talk_Panel, "Button").gameObject;
		talk.Girl_Talk_Button.AddComponent<BoxCollider>();

		var tx = Obj("TX_Manage", null).AddComponent<TX_Manage>();
		// Effects fills the effect bank before any mode objects are made.
		Effects(tx);
		Obj("GameDictionary", null).AddComponent<GameDictionary>();
		Obj("NewBornManage", null).AddComponent<NewBornManage>();
		var mapNew = Obj("Map_New", null).AddComponent<Map_New>();
		for (int i = 0; i < 10; i++) mapNew.Map_New_Place[i] = Obj("Place" + i, null).transform;
		var map = Obj("Map", null).AddComponent<Map>();
		map.Map_Plane = Obj("Plane", null).transform;
		map.Map_Quad = Obj("Quad", null).transform;
		map.Map_Born = Obj("Born", null).transform;
		// Map_Build_0 holds six empty slot transforms; Map_Net holds three prefabs,
		// Map_Net1..Map_Net3.
		map.Map_Build_0 = new Transform[6];
		for (int i = 0; i < 6; i++) map.Map_Build_0[i] = Obj("Build_0_" + i, null).transform;
		map.Map_Net = new Transform[3];
		for (int i = 0; i < 3; i++) map.Map_Net[i] = EngineHost.Prefab("Map_Net" + (i + 1)).transform;

		var music = Obj("Music", null).AddComponent<Music>();
		// The loop runs to music1.Length, so the track count follows the size of Music's own
		// array.
		for (int i = 0; i < music.music1.Length; i++) music.music1[i] = Child<AudioSource>(music.gameObject, "Track" + i);
		var xy = Obj("SpereToXY", null).AddComponent<SpereToXY>();
		// SpereToXY_HUD holds exactly two objects: the skill group and the HP slider.
		xy.SpereToXY_HUD = new[] { warUI.skill, challenge.HP };

		// The pads: knobs (tags YG1/YG2, Touch0's YG_A/YG_B), their bases and glows, two Joysticks, six buttons.
		var touch = Obj("Touch0", null).AddComponent<Touch0>();
		touch.YG_A = Tex(touch.gameObject, "YG_A").transform;
		touch.YG_A.tag = "YG1";
		touch.YG_B = Tex(touch.gameObject, "YG_B").transform;
		touch.YG_B.tag = "YG2";
		touch.YG_1 = Tex(touch.gameObject, "YG_1").transform;
		touch.YG_2 = Tex(touch.gameObject, "YG_2").transform;
		touch.YG1_Light = Tex(touch.gameObject, "YG1_Light").transform;
		touch.YG2_Light = Tex(touch.gameObject, "YG2_Light").transform;
		// A legacy GUITexture's x and y are screen fractions, so the two knobs mirror about the
		// centre (1 - 0.17 = 0.83) at a quarter of the height.
		touch.YG_A.position = new Vector3(0.17f, 0.25f, 30);
		touch.YG_B.position = new Vector3(0.83f, 0.25f, 30);
		touch.gameObject.tag = "YG";
		var left = Child<Joystick>(touch.gameObject, "JoystickLeft");
		left.tank_yg = touch.YG_A;
		var right = Child<Joystick>(touch.gameObject, "JoystickRight");
		right.tank_yg = touch.YG_B;
		// Only the right stick gets yg1_0, which repeats YG_B's screen position (0.83, 0.25).
		right.yg1_0 = new Vector2(0.83f, 0.25f);
		// The pads' own six buttons, apart from the HUD's: a VirtualButton takes over its object's onClick.
		foreach (var b in new[] { "ItemButton1", "ItemButton2", "ItemButton3", "ItemButton4", "SkillButton1", "SkillButton2" })
			Child<VirtualButton>(touch.gameObject, b);

		// Player and Mode run last: Player writes to the AI made above, and survival's Mode uses
		// ExitGame.Instance.
		Player(main);
		Mode(mission);
		return main;
	}

	/// <summary>The player's tank "Player" (tag Player_1): Player1 with its input parts, the tank body, the
	/// descriptor Player1_0, the reload bar and the aim glow.</summary>
	static void Player(Main main)
	{
		// The descriptor's tag "Player_1" matches the tag given to the tank object below.
		var desc = Obj("Player1_0", null).AddComponent<Player1_0>();
		desc.Player1_0_Tag = "Player_1";
		desc.Player1_0_ID = 1;
		desc.Player1_No = 1;

		var go = Obj("Player", "Player_1");
		go.transform.position = new Vector3(24, 0, 10);
		go.AddComponent<InputStatus>();
		go.AddComponent<InputJoystick>();
		var player = go.AddComponent<Player1>();
		// TankParts sets Tank_0 to the player object and adds its child parts, collider and
		// Rigidbody before the player fields are filled in.
		BattlePrefabs.TankParts(go, player);
		player.Player1_0_0 = desc;
		// SJ0 sits 0.67 behind the tank's root, and Player_SJ refers to the same transform.
		player.SJ0 = BattlePrefabs.Child(go, "SJ0", 0, 0, -0.67f).transform;
		player.Player_SJ = player.SJ0;
		player.ZDMZ_TX = BattlePrefabs.Child(go, "ZDMZ_TX", 0, 0, 0).transform;
		player.Player_MB_TX = BattlePrefabs.Child(go, "Player_MB_TX", 0, 0, 0).transform;
		var reload = Obj("ReLoading", null).AddComponent<ReLoading>();
		reload.ReLoading0 = Tex(reload.gameObject, "ReLoading0");
		reload.ReLoading1 = Tex(reload.gameObject, "ReLoading1");
		reload.ReLoading_Text = Text(reload.gameObject, "ReLoading_Text");
		reload.Reloading_Guang = Tex(reload.gameObject, "Reloading_Guang");
		var glow = BattlePrefabs.Child(go, "JD2_Guang", 0, 0, 0).AddComponent<PlayerJD2_Guang>();
		glow.player1 = player;
		glow.guang1 = Child<MeshRenderer>(glow.gameObject, "Guang1").transform;
		glow.guang2 = Child<MeshRenderer>(glow.gameObject, "Guang2").transform;
		glow.guang3 = Child<MeshRenderer>(glow.gameObject, "Guang3").transform;
		// This write needs AI.Instance, so it only works because the AI object was made earlier in
		// Build.
		AI.Instance.W_Player1 = player;
	}

	/// <summary>Objects only the tutorial, survival or rob scenes hold.</summary>
	static void Mode(int mission)
	{
		if (mission == 0)
		{
			var learn = Obj("Learn", null).AddComponent<Learn>();
			for (int i = 0; i < 4; i++) learn.Learn_Text[i] = Text(learn.gameObject, "Learn_Text" + i);
			// Fill creates every widget the Learn script left empty, and the lines that follow
			// need it to have set Learn_Button_BMP.
			Fill(learn);
			learn.Learn_Button_BMP.transform.position = new Vector3(0.8f, 0.15f, 1);
			learn.Learn_Button_BMP.transform.localScale = new Vector3(0.15f, 0.1f, 1);
			learn.Learn_Button = learn.Learn_Button_BMP.gameObject.AddComponent<MY_Button>();
			learn.Learn_Boss_Begin = Obj("Learn_Boss_Begin", null).AddComponent<Boss_Begin>();
			// The goal marker is a column of light: its trigger reaches up to the hull, 2.4 above the tank.
			var goal = learn.Learn_Boss_Begin.gameObject.AddComponent<BoxCollider>();
			goal.isTrigger = true;
			goal.size = new Vector3(1.5f, 8, 1.5f);
		}
		else if (mission == 10001)
		{
			// The survival warning label is tagged "Warn"; the tag goes on the label child, not on
			// its parent.
			Label(Obj("Warn", null), "Label").gameObject.tag = "Warn";
			var waves = Obj("CreateEnemyController2", null).AddComponent<CreateEnemyController2>();
			// Fill runs before the tweens are added, because the tween targets are widgets Fill
			// creates.
			Fill(waves);
			waves.nextWaveEnemyLabel.gameObject.AddComponent<TweenScale>();
			foreach (var go in new[] { waves.warn.gameObject, waves.enemyTankRemainCountLabel.gameObject })
			{
				go.AddComponent<TweenPosition>();
				go.AddComponent<TweenScale>();
				go.AddComponent<TweenAlpha>();
			}
			waves._ExitGame = ExitGame.Instance.transform;
			var guider = Obj("Servival_Guider", null);
			Sprite(guider, "BJ1").gameObject.AddComponent<TweenAlpha>();
			var g = guider.AddComponent<Servival_Guider>();
			Fill(g);
			// The guider's next button calls nextStep through NGUI's UIEventListener, replacing
			// any earlier onClick.
			UIEventListener.Get(g.next_Button).onClick = go => g.nextStep();
			waves.girl_Guide = guider.transform;
			var exit = ExitGame.Instance;
			// Fill leaves fields ExitGame already holds, such as Exit_transform and the buttons
			// set in Build, and only fills the empty ones.
			Fill(exit);
			Label(exit.backNewPanel_bn, "Num0");
			// The settlement's two buttons go by their names' steps (ExitGame.openItemEquipPanel, exitServival).
			exit.nextWaveEnemy.name = "equip";
			exit.backNewPanel_bn.name = "leave";
			foreach (var go in new[] { exit.equipItem, exit.coinPanel, exit.settlementLabel })
			{
				go.AddComponent<UISprite>();
				go.AddComponent<TweenAlpha>();
				go.AddComponent<TweenPosition>();
			}
			exit.settlementLabel.AddComponent<TweenScale>();
			exit.warn.AddComponent<UILabel>();
			exit.warn.AddComponent<TweenPosition>();
			exit.warn.AddComponent<TweenAlpha>();
			var buy = Obj("ServivalBuyItem", null).AddComponent<ServivalBuyItem>();
			Fill(buy);
			// + and - go by "Add" and "Minus" in their names (ServivalBuyItem.addRoMinusNum).
			buy.addButton.name = "AddButton";
			buy.minusButton.name = "MinusButton";
			var change = Obj("ChangeItem", null).AddComponent<ChangeItem>();
			Fill(change);
			change.BuyItemPanel = buy.gameObject;
			// Ten left slots and four right slots; each count label is child 2 of its left slot,
			// because Slot adds Icon, Frame and Num in that order.
			for (int i = 0; i < 10; i++)
			{
				if (i < 4) change.rightItem.Add(Slot(change.gameObject, "RightItem", i));
				change.leftItem.Add(Slot(change.gameObject, "LeftItem", i));
				change.itemLabel.Add(change.leftItem[i].transform.GetChild(2).GetComponent<UILabel>());
			}
		}
		else if (mission == 10002 || mission == 10003)
			Obj("CreateResourceEnemyRule", null).AddComponent<CreateResourceEnemyRule>();
	}

	/// <summary>An item slot of the survival item panel: picture, frame, count.</summary>
	static readonly int[] ItemCodes = { 1, 2, 3, 5, 6, 11, 12, 13, 14, 15 };
	/// <summary>
	/// Makes a slot sprite named tag plus index and tagged with that tag, with a collider so NGUI
	/// can click it.
	/// </summary>
	static GameObject Slot(GameObject parent, string tag, int i)
	{
		var go = Sprite(parent, tag + i).gameObject;
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		// The icon names the item (its slot code); it fades and grows in when the slot fills.
		var icon = Sprite(go, "Icon");
		// A left slot's icon takes its code from ItemCodes, so left slot 3 shows "5"; a right slot
		// starts with a blank, fully transparent icon.
		icon.spriteName = tag == "LeftItem" ? "" + ItemCodes[i] : "";
		if (tag == "RightItem") icon.alpha = 0;
		var fade = icon.gameObject.AddComponent<TweenAlpha>();
		// Both 0.3-second tweens start disabled, so nothing plays until they are enabled.
		fade.from = 0;
		fade.duration = 0.3f;
		fade.enabled = false;
		var grow = icon.gameObject.AddComponent<TweenScale>();
		grow.duration = 0.3f;
		grow.enabled = false;
		Sprite(go, "Frame");
		Label(go, "Num").text = "0";
		return go;
	}

	/// <summary>Gives every unset widget field of a HUD script a blank child of that name, as the scene's HUD
	/// holds one widget per field.</summary>
	public static void Fill(MonoBehaviour script)
	{
		// GetFields() with no arguments returns public fields only, so private fields are never
		// filled.
		foreach (var f in script.GetType().GetFields())
		{
			// Static fields are skipped, and so is any field already holding a live Unity object;
			// the `as Object` cast with Unity's bool test counts a destroyed object as empty.
			if (f.IsStatic || f.GetValue(script) as Object) continue;
			var t = f.FieldType;
			// A GameObject or Transform field gets a plain object named after the field, while the
			// four widget types get a new object with that component; any other type is left
			// alone.
			Component c = t == typeof(GameObject) || t == typeof(Transform) ? Obj(f.Name, null).transform
				: t == typeof(UILabel) || t == typeof(UISprite) || t == typeof(GUIText) || t == typeof(GUITexture) ? new GameObject(f.Name).AddComponent(t)
				: null;
			if (c == null) continue;
			c.transform.parent = script.transform;
			// A GameObject field stores the object itself rather than its transform.
			f.SetValue(script, t == typeof(GameObject) ? c.gameObject : c);
		}
	}

	// ---- the menu's carried objects, when the battle starts on its own ----
	static void Carried()
	{
		// Each carried object is made only when no instance exists, so starting from the menu
		// keeps the menu's objects; the new GameDataManager loads the save at once.
		if (!GameDataManager.Instance)
			new GameObject("GameDataManager") { tag = "GameDataManager" }.AddComponent<GameDataManager>().Load();
		if (!Screen_QH.Instance)
			new GameObject("Screen_QH") { tag = "Screen_QH" }.AddComponent<Screen_QH>();
		// Data is looked up by tag, not through an Instance property.
		if (!GameObject.FindGameObjectWithTag("Data"))
			new GameObject("Data") { tag = "Data" }.AddComponent<Data>();
		if (!MessageManager.Instance)
		{
			var m = new GameObject("MessageManager") { tag = "Message" };
			// The survival stage NewUI_Survive would have chosen: the first.
			m.AddComponent<MessageManager>().choose_mission = 1;
			m.AddComponent<NetManager>();
			var wait = new GameObject("Net_wait").AddComponent<Net_wait>();
			wait.Net_wait_gameobject = Sprite(wait.gameObject, "Wait").gameObject;
			wait.NW_Sprite = wait.Net_wait_gameobject.GetComponent<UISprite>();
			wait.NW_Label = Label(wait.gameObject, "NW_Label");
			wait.Net_Close_gameobject = Sprite(wait.gameObject, "Close").gameObject;
			wait.Net_Close_Button = Sprite(wait.Net_Close_gameobject, "Retry").gameObject;
			// The wait and close panels exist but start hidden.
			wait.Net_wait_gameobject.SetActive(false);
			wait.Net_Close_gameobject.SetActive(false);
		}
	}

	// ---- effect bank ----
	static void Effects(TX_Manage tx)
	{
		// TX_Bullet5_5 must be set before BattlePrefabs.Bank runs, because Bank reads it for the
		// bomber's blast and bomb.
		tx.TX_Bullet5_5 = BattlePrefabs.Blast("Bullet5_5");
		tx.TX_Can_Bullet5_5 = BattlePrefabs.Blast("Can_Bullet5_5");
		tx.TX_Bullet_JiChuan = BattlePrefabs.Effect("JiChuan");
		tx.TX_Bullet_Tankai = BattlePrefabs.Effect("Tankai");
		tx.TX_Bullet_Des = BattlePrefabs.Effect("Bullet_Des");
		tx.TX_Hit = BattlePrefabs.Effect("Hit");
		tx.TX_Tank_Fire = BattlePrefabs.Effect("Tank_Fire");
		tx.gunShot = BattlePrefabs.Effect("GunShot");
		tx.Tank_BoomOver = BattlePrefabs.Effect("Tank_BoomOver");
		// Five TankDead prefabs, TankDead0..TankDead4, are made without the self-removing effect
		// component.
		for (int i = 0; i < 5; i++) tx.TankDead[i] = EngineHost.Prefab("TankDead" + i);
		tx.TX_Build_Des = BattlePrefabs.Effect("Build_Des");
		tx.TX_Build_Hit = BattlePrefabs.Effect("Build_Hit");
		tx.BuildDestoryYan = EngineHost.Prefab("BuildDestoryYan").AddComponent<ParticleSystem>();
		tx.woodBoom = BattlePrefabs.Effect("WoodBoom");
		tx.wallBoom = BattlePrefabs.Effect("WallBoom");
		tx.stoneBoom = BattlePrefabs.Effect("StoneBoom");
		tx.TX_Hui = EngineHost.Prefab("Hui").transform;
		tx.Eat = BattlePrefabs.Effect("Eat");
		tx.PS_TankLVUP = BattlePrefabs.Effect("TankLVUP");
		BattlePrefabs.Bank(tx);
	}

	// ---- templates ----
	static Mini_Map_1 MiniMapMarker()
	{
		var go = EngineHost.Prefab("Mini_Map_1");
		go.AddComponent<GUITexture>();
		var m = go.AddComponent<Mini_Map_1>();
		// Most marker textures are separate 8x8 textures; MM_BMP5 and MM_BMP6 share MM_BMP4's
		// texture.
		m.MM_BMP1 = new Texture2D(8, 8) { name = "bmp1" };
		m.MM_BMP2 = new Texture2D(8, 8) { name = "bmp2" };
		m.MM_BMP3 = new Texture2D(8, 8) { name = "bmp3" };
		m.MM_BMP4 = new Texture2D(8, 8) { name = "dead2(1)" };
		m.MM_BMP5 = m.MM_BMP4;
		m.MM_BMP6 = m.MM_BMP4;
		m.MM_BMP7 = new Texture2D(8, 8) { name = "bmp22" };
		m.MM_BMP8 = new Texture2D(8, 8) { name = "bmp8" };
		m.MM_BMP10 = new Texture2D(8, 8) { name = "bmp10" };
		m.MM_Box_RW = new Texture2D(8, 8) { name = "Box2" };
		return m;
	}

	/// <summary>
	/// Builds an overlay template with a UILabel and the script, then uses reflection to attach
	/// optional parts: any of the fields Master_Life0..Master_Life3 that exist get a life sprite,
	/// and a "rank" field gets a Rank object; types without these fields get nothing extra.
	/// </summary>
	static T Overlay<T>(string name) where T : Component
	{
		var go = EngineHost.Prefab(name);
		go.AddComponent<UILabel>();
		var t = go.AddComponent<T>();
		var f = typeof(T);
		for (int i = 0; i < 4; i++)
		{
			var field = f.GetField("Master_Life" + i);
			if (field != null) field.SetValue(t, Sprite(go, "Life" + i));
		}
		var rank = f.GetField("rank");
		if (rank != null) rank.SetValue(t, Sprite(go, "Rank").gameObject);
		return t;
	}

	static Boss_Begin BossMarker()
	{
		// The boss marker's 3x6x3 trigger is tall enough to reach a tank's hull, like the goal
		// columns' triggers.
		var go = EngineHost.Prefab("Boss_Begin");
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(3, 6, 3);
		return go.AddComponent<Boss_Begin>();
	}

	// ---- helpers ----
	static GameObject Obj(string name, string tag)
	{
		// A null tag leaves the object with Unity's default tag.
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		return go;
	}

	static T Child<T>(GameObject parent, string name) where T : Component { return GameScenes.Child<T>(parent, name); }
	static UILabel Label(GameObject parent, string name) { return Child<UILabel>(parent, name); }
	static UISprite Sprite(GameObject parent, string name) { return Child<UISprite>(parent, name); }
	static GUIText Text(GameObject parent, string name) { return Child<GUIText>(parent, name); }
	static GUITexture Tex(GameObject parent, string name) { return Child<GUITexture>(parent, name); }
}
