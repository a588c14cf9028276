// The menu scene "NewPanel", as the Unity scene file would hold it: NewPanel and its screens (main menu, garage,
// survival, sign-in, music, tutorial overlay, chapter map with its six mission maps, treasure boxes, difficulty
// switch, log-in panel, pop-up), the name tables, unlock rules and data tables, and the objects the battle also uses
// (MessageManager, NetManager, Net_wait, Data tagged "Data"). The engine's part, not the game's.
// Art is blank: every inspector reference the scene leaves unset is a placeholder child named after its field (see
// Wire); the wiring and values below are what the code needs beyond that.
using System;
using System.Reflection;
using UnityEngine;

public static class MenuScene
{
	public static readonly string[] MapNames = { "诺曼底", "卡昂", "法莱斯", "巴黎", "阿登", "柏林" };
	// Icons of the nine bag slots: items 1-4, then 5 and 11-14 (the sprite names the main menu and shop use).
	static readonly string[] BagIcons = { "1", "2", "3", "5", "6", "11", "12", "13", "15" };
	static readonly Vector3 Away = new Vector3(10000, 0, 0);
	static readonly Vector3 Aside = new Vector3(-5000, 0, 700);

	public static NewPanel Build()
	{
		// Made by the Logo scene and kept; made here when the menu is the first scene (tests).
		if (GameDataManager.Instance == null) new GameObject("GameDataManager") { tag = "GameDataManager" }.AddComponent<GameDataManager>();
		if (Screen_QH.Instance == null) new GameObject("Screen_QH") { tag = "Screen_QH" }.AddComponent<Screen_QH>();

		// NewPanel first: the screens' Start methods read the save it loads in its own Start.
		var root = new GameObject("NewPanel");
		root.SetActive(false);
		var panel = root.AddComponent<NewPanel>();
		var main = Part<NewUI_MainMenu>(root, "NewUI_MainMenu");
		var garage = Part<NewUI_Tank>(root, "NewUI_Tank");
		var survive = Part<NewUI_Survive>(root, "NewUI_Survive");
		var sign = Part<NewUI_Sign>(root, "NewUI_Sign");
		var music = Part<NewUI_Music>(root, "NewUI_Music");
		var learn = Part<NewUI_Learn>(root, "NewUI_Learn");
		var login = Part<Net_Login>(root, "Net_Login");
		var hard = Part<NewUI_HardChange>(root, "NewUI_HardChange");
		var breakOut = Part<MessageBreakOut>(root, "MessageBreakOut");
		Part<GD_Name>(root, "GD_Name");
		var locks = Part<OpenLockManage>(root, "OpenLockManage");

		// Chapter map: six mission maps of 20 buttons (two parts of "MissionButton1..10"), the map switch
		// "MaxMissionChange" and the treasure boxes.
		var kh = new GameObject("KH");
		kh.transform.parent = root.transform;
		kh.transform.localPosition = new Vector3(0, 10000, 700);
		var maps = new KH_Mission[6];
		for (int m = 0; m < 6; m++)
		{
			maps[m] = Part<KH_Mission>(kh, "KH_Mission" + (m + 1));
			maps[m].max_mission = m + 1;
			for (int p = 0; p < 2; p++)
			{
				maps[m].kh_mission_part[p] = GameScenes.Child<BoxCollider>(maps[m].gameObject, "Part" + (p + 1)).transform;
				for (int b = 1; b <= 10; b++)
				{
					var button = GameScenes.Child<UISprite>(maps[m].kh_mission_part[p].gameObject, "MissionButton" + b);
					button.gameObject.AddComponent<BoxCollider>();
					button.gameObject.AddComponent<MissionButton>();
				}
			}
			maps[m].gameObject.SetActive(m == 0);
		}
		var change = Part<NewUI_MaxMissionChange>(kh, "MaxMissionChange");
		var chapters = change.gameObject.AddComponent<ButtonBreakOut>();
		var boxes = Part<MissionBoxManager>(kh, "MissionBoxManager");
		change.kh_mission = maps;
		change.mbm = boxes;
		boxes.mmc = change;
		chapters.Child_Button_Num = 6;
		for (int m = 0; m < 6; m++)
		{
			chapters.Child_Button[m] = Button(change.gameObject, "Child_Button" + m);
			chapters.Child_Button[m].transform.localPosition = new Vector3(0, -60 * (m + 1), 0);
		}
		Wire(change);
		for (int m = 0; m < 6; m++) change.label[m].text = MapNames[m];
		Wire(chapters);
		Wire(boxes);
		foreach (var map in maps) Wire(map);

		// NewPanel: the preview stand, the tank-upgrade effect, the map it starts on and the slot marks the main
		// menu mirrors; then the blank rest.
		panel.Tank_Show0 = new GameObject("Tank_Show0").transform;
		panel.Tank_Show0.parent = root.transform;
		panel.Tank_Show1 = new GameObject("Tank_Show1").transform;
		panel.Tank_Show1.parent = panel.Tank_Show0;
		panel.TankUPTX = GameScenes.Child<MeshRenderer>(root, "TankUPTX").gameObject.AddComponent<TankUP_TX1>();
		panel.newui_sign = sign;
		panel.KH_transform = kh.transform;
		panel.KH_Mission_transform = maps[0].kh_mission_part[0].Find("MissionButton10");
		panel.KH_Collider1 = maps[0].kh_mission_part[0].GetComponent<BoxCollider>();
		panel.KH_Collider2 = maps[0].kh_mission_part[1].GetComponent<BoxCollider>();
		panel.TankUP11_Text = new UILabel[7];
		for (int i = 0; i < 4; i++)
		{
			panel.Tank_Bar_Lock_PNG[i] = GameScenes.Child<UILabel>(root, "Tank_Bar_Lock_PNG" + i).gameObject;
			panel.Tank_Bar_Buy_PNG[i] = GameScenes.Child<UILabel>(root, "Tank_Bar_Buy_PNG" + i).gameObject;
			panel.Tank_Bar_Lock_PNG[i].SetActive(false);
			panel.Tank_Bar_Buy_PNG[i].SetActive(false);
		}
		Wire(panel);
		foreach (var t in new[] { panel.SetPlayerName_Transform, panel.NewPlayer_Present, panel.BuyBuyBuy_Transform,
			panel.GotoBuyBuyBuy_Transform, panel.Tank_OpenLock_Transform, panel.BoxToShop, panel.NewPanel_Transform[7],
			panel.NewPanel_Transform[14], panel.NewPanel_Transform[17] })
			t.localPosition = Away;
		foreach (var t in panel.Message_BJ) t.localPosition = new Vector3(-1000, 0, 700);
		panel.Tank_Bar_Lock_TS_Transform.gameObject.SetActive(false);
		panel.Tank_Bar_Buy_Transform.SetActive(false);
		panel.SetPlayerName_Label.text = "请输入指挥官名称：";
		panel.Panel1_Label.text = "点击屏幕开始游戏";
		for (int i = 0; i < 9; i++) panel.Bag_Box_BMP[i].spriteName = BagIcons[i];

		// Main menu, garage and survival screens start aside; the main menu mirrors the garage's item slots.
		main.transform.localPosition = Aside;
		main.Servival_Transform = survive.transform;
		main.ItemBmp0 = panel.Tank_Box_BMP;
		for (int i = 0; i < 4; i++)
		{
			main.ItemBmp0_lock_label[i] = panel.Tank_Bar_Lock_PNG[i].GetComponent<UILabel>();
			main.ItemBmp0_null_label[i] = panel.Tank_Bar_Buy_PNG[i].GetComponent<UILabel>();
		}
		Wire(main);
		main.NewShop_Transform.localPosition = new Vector3(-10000, 0, 0);
		main.MainMenu_Acticity.gameObject.SetActive(false);
		garage.transform.localPosition = Aside;
		garage.NewUI_TankMeg_BJ = new GameObject("NewUI_TankMeg_BJ").transform;
		garage.NewUI_TankMeg_BJ.parent = garage.transform;
		for (int i = 0; i < 26; i++)
			GameScenes.Child<UILabel>(GameScenes.Child<UILabel>(garage.NewUI_TankMeg_BJ.gameObject, "meg" + i).gameObject, "Label");
		Wire(garage);
		garage.Item_Transform.gameObject.SetActive(false);
		survive.transform.localPosition = Aside;
		Wire(survive);
		survive.Suivive_BreakOut.gameObject.SetActive(false);

		Wire(sign);
		sign.transform.localScale = Vector3.zero;
		sign.gameObject.SetActive(false);
		Wire(music);
		Wire(hard);
		Wire(breakOut);
		Wire(locks);

		// Tutorial overlay: its highlight starts as the round light; it locks the buttons of the first map (slot n
		// holds mission 1-n's button, slot 0 the map's last) and the three story-mode buttons, the first of which
		// opens the tank factory.
		Wire(learn);
		learn.Light_Button = learn.Light_Button1;
		for (int i = 0; i < 20; i++)
			learn.KH_Mission[(i + 1) % 20] = maps[0].kh_mission_part[i / 10].Find("MissionButton" + (i % 10 + 1)).GetComponent<UISprite>();
		for (int i = 0; i < 3; i++)
		{
			learn.KH_Button[i].gameObject.AddComponent<BoxCollider>();
			learn.KH_Button[i].gameObject.AddComponent<MissionButton>();
		}
		UIEventListener.Get(learn.KH_Button[0].gameObject).onClick = main.MainTank_CallBack;
		learn.transform.localScale = Vector3.zero;

		// Log-in panel: the log-in form shows, the register form is hidden; the fields hold their prompts.
		Wire(login);
		login.login_transform.gameObject.SetActive(false);
		login.login_input1.value = login.logon_input1.value = "请输入账号";
		login.login_input2.value = login.logon_input2.value = "请输入密码";
		login.login_input3.value = "请再次输入密码";

		// Objects the battle uses too; each is a root of its own so the switch to the battle keeps only them.
		// MessageManager holds the session and comes back from the battle (Screen_QH); there is none the first time.
		if (MessageManager.Instance == null) new GameObject("MessageManager").AddComponent<MessageManager>();
		new GameObject("NetManager").AddComponent<NetManager>();
		var wait = new GameObject("Net_wait").AddComponent<Net_wait>();
		Wire(wait);
		wait.Net_wait_gameobject.SetActive(false);
		wait.Net_Close_gameobject.SetActive(false);
		new GameObject("Data") { tag = "Data" }.AddComponent<Data>();
		new GameObject("GameDictionary").AddComponent<GameDictionary>();

		root.SetActive(true);
		return panel;
	}

	static T Part<T>(GameObject parent, string name) where T : Component { return GameScenes.Child<T>(parent, name); }

	static GameObject Button(GameObject parent, string name)
	{
		var go = GameScenes.Child<UISprite>(parent, name).gameObject;
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>Fills what the scene file would: every public reference of script that is still unset gets a
	/// blank placeholder child named after the field (a GameObject is a button: sprite and collider; a Transform a
	/// sprite; a widget, input, collider, sound or particle system its own component), array slots included;
	/// strings left null become "", as Unity stores them.</summary>
	public static void Wire(MonoBehaviour script)
	{
		foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var value = f.GetValue(script);
			if (f.FieldType == typeof(string) && value == null) f.SetValue(script, "");
			else if (value is string[] texts) for (int i = 0; i < texts.Length; i++) texts[i] = texts[i] ?? "";
			else if (value is Array slots && Blank(f.FieldType.GetElementType()))
			{
				for (int i = 0; i < slots.Length; i++)
					if (slots.GetValue(i) == null) slots.SetValue(Placeholder(script, f.Name + i, f.FieldType.GetElementType()), i);
			}
			else if (value == null && Blank(f.FieldType)) f.SetValue(script, Placeholder(script, f.Name, f.FieldType));
		}
	}

	static bool Blank(Type t)
	{
		return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)
			&& (t.Assembly == typeof(GameObject).Assembly || typeof(UIWidget).IsAssignableFrom(t) || t == typeof(UIInput));
	}

	static object Placeholder(MonoBehaviour owner, string name, Type t)
	{
		if (t == typeof(GameObject)) return Button(owner.gameObject, name);
		if (t == typeof(Transform)) return GameScenes.Child<UISprite>(owner.gameObject, name).transform;
		var go = new GameObject(name);
		go.transform.parent = owner.transform;
		return go.AddComponent(t);
	}
}
