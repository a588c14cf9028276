// Libraries and small tools: each runs on the engine stand-in as its scene or its caller holds it.
using System.Linq;
using Ralmerex.Logger;
using Ralmerex.Performance;
using Ralmerex.Schedule;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact builds its own scene objects by hand on EngineHost, then steps frames or runs seconds
/// and checks transforms, logs, labels and loaded scenes; most end by asserting that
/// EngineHost.Exceptions is empty, so a thrown error fails the fact even when the values look
/// right.
/// </summary>
public class ToolTests : GameTest
{
	// A scene object that a PeSendMessage node calls.
	class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Counts the runs of Arrived; the performance facts expect exactly 1 after extra seconds,
		/// which shows the send-message node fired once and did not repeat.
		/// </summary>
		public int calls;
		/// <summary>
		/// No code calls this directly: it is reached by name through the string "Arrived" given to
		/// PeSendMessage._methodName, so renaming it makes those facts fail.
		/// </summary>
		void Arrived() { calls++; }
	}

	/// <summary>
	/// A curve with one key and zero tangents evaluates to the same value at every time, so the
	/// speed it scales stays constant; Flat(2) doubles the base speed throughout.
	/// </summary>
	static AnimationCurve Flat(float value) { return new AnimationCurve(new Keyframe(0, value, 0, 0)); }

	[Fact]
	public void Root_plays_move_turn_approach_in_order_and_calls_once()
	{
		// The Scheduler goes into the scene before the performance is built; the schedule fact
		// further down shows that a Seqeunce run without one only logs an error.
		new GameObject("Scheduler").AddComponent<Scheduler>();
		var tank = new GameObject("Tank");
		var target = new GameObject("Target").transform;
		target.position = new Vector3(40, 0, 2);
		var receiver = new GameObject("Receiver").AddComponent<Receiver>();
		var flag = new GameObject("Flag");
		flag.SetActive(false);

		var root = new GameObject("Performance").AddComponent<PeRoot>();
		root._autoStart = true;
		// Move, Turn, Approach and Call sit under one PeSequenceChildren, so each starts after the
		// one before it ends; Light is a sibling of Show directly under the root.
		var show = GameScenes.Child<PeSequenceChildren>(root.gameObject, "Show");
		var move = GameScenes.Child<PeObjectMove>(show.gameObject, "Move");
		move._targetGameObject = tank;
		move._duration = 1;
		move._direction = Vector3.forward;
		move._speedCurve = Flat(1);
		move._baseSpeed = 2;
		var turn = GameScenes.Child<PeObjectRotateTo>(show.gameObject, "Turn");
		turn._srcObject = tank;
		turn._lookAtTarget = target;
		turn._duration = 0.5f;
		var approach = GameScenes.Child<PeObjectApproachTarget>(show.gameObject, "Approach");
		approach._srcObject = tank.transform;
		approach._duration = 1;
		approach._direction = Vector3.forward;
		approach._speedCurve = Flat(2);
		var call = GameScenes.Child<PeSendMessage>(show.gameObject, "Call");
		call._targetGameObject = receiver.gameObject;
		call._methodName = "Arrived";
		// Because Light is not inside the sequence, its flag is already active after two frames,
		// well before Move has finished.
		GameScenes.Child<PeObjectActive>(root.gameObject, "Light")._targetGameObject = flag;

		EngineHost.Step(2);
		Assert.True(flag.activeSelf);
		// Move runs for 1 s at base speed 2 times curve value 1 along forward, so z ends near 2
		// (hence 1.9 to 2.05); Turn and Approach are still due, so Call has not fired.
		EngineHost.Run(1.1f);
		Assert.Equal(0, receiver.calls);
		Assert.InRange(tank.transform.position.z, 1.9f, 2.05f);
		// Waits up to 3 s for Call, then runs 2 s more so a second call would be caught by the
		// count check.
		Assert.True(EngineHost.RunUntil(() => receiver.calls > 0, 3));
		EngineHost.Run(2);

		Assert.Equal(1, receiver.calls);
		// From (0,0,2) the target at (40,0,2) lies straight along +x, so Turn faces the tank to
		// Vector3.right and Approach, with curve 2 for 1 s, carries it 2 units to (2,0,2).
		Assert.True(Vector3.Distance(new Vector3(2, 0, 2), tank.transform.position) < 0.1f, tank.transform.position.ToString());
		Assert.True(Vector3.Angle(Vector3.right, tank.transform.forward) < 0.5f);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Turn_node_completes_when_it_faces_the_target_and_turns_no_more()
	{
		new GameObject("Scheduler").AddComponent<Scheduler>();
		var turret = new GameObject("Turret");
		var target = new GameObject("Target").transform;
		// With _ignoreY the height of 3 is dropped, so the expected facing from the origin is
		// (-5,0,5), that is (-1,0,1).
		target.position = new Vector3(-5, 3, 5);
		var receiver = new GameObject("Receiver").AddComponent<Receiver>();
		var root = new GameObject("Performance").AddComponent<PeRoot>();
		root._autoStart = true;
		var show = GameScenes.Child<PeSequenceChildren>(root.gameObject, "Show");
		var turn = GameScenes.Child<PeObjectRotateTo>(show.gameObject, "Turn");
		turn._srcObject = turret;
		turn._lookAtTarget = target;
		turn._duration = 0.5f;
		turn._ignoreY = true;
		var call = GameScenes.Child<PeSendMessage>(show.gameObject, "Call");
		call._targetGameObject = receiver.gameObject;
		call._methodName = "Arrived";

		Assert.True(EngineHost.RunUntil(() => receiver.calls > 0, 2));
		// The facing is taken the moment Call fires and compared after another second; equality
		// shows the turn node stops once it faces the target.
		var facing = turret.transform.forward;
		EngineHost.Run(1);

		Assert.True(Vector3.Angle(new Vector3(-1, 0, 1), facing) < 0.5f);
		Assert.Equal(facing, turret.transform.forward);
		Assert.Equal(1, receiver.calls);
	}

	[Fact]
	public void Performance_ignoring_time_scale_runs_through_a_pause_and_resumes_it()
	{
		new GameObject("Scheduler").AddComponent<Scheduler>();
		var panel = new GameObject("Panel").AddComponent<RectTransform>();
		var image = new GameObject("Image").AddComponent<UnityEngine.UI.Image>();
		image.transform.parent = panel.gameObject.transform;
		image.color = new Color(1, 1, 1, 0);

		var root = new GameObject("Performance").AddComponent<PeRoot>();
		root._autoStart = true;
		// _ignoreTimeScale lets the fade advance while the Pause node holds Time.timeScale at 0;
		// otherwise alpha would stay 0 until Resume, which only runs after the fade.
		root._ignoreTimeScale = true;
		var show = GameScenes.Child<PeSequenceChildren>(root.gameObject, "Show");
		GameScenes.Child<PeTimeScalePause>(show.gameObject, "Pause");
		var fade = GameScenes.Child<PeUIFade>(show.gameObject, "Fade");
		// The fade is aimed at the panel, but the checks read the alpha of its child Image, which
		// starts at 0.
		fade.target = panel;
		fade._duration = 1;
		GameScenes.Child<PeTimeScaleResume>(show.gameObject, "Resume");

		// Three frames bring the sequence into its pause; after 0.5 s of the 1 s fade alpha is
		// near 0.5, and after 1 s more the Resume node has set the scale back to 1.
		EngineHost.Step(3);
		Assert.Equal(0f, Time.timeScale);
		EngineHost.Run(0.5f);
		Assert.InRange(image.color.a, 0.4f, 0.7f);
		EngineHost.Run(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.InRange(image.color.a, 0.95f, 1f);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Schedule_turns_over_its_duration_then_calls_once_and_needs_a_scheduler()
	{
		var t = new GameObject("Turret").transform;
		int calls = 0;
		// With no Scheduler in the scene this run only logs the error; the fact checks the log
		// line and nothing else from it.
		Seqeunce.Create(RotateTo.Create(t, 1, Quaternion.Euler(new Vector3(0, 90, 0))), CallFunc.CreateOnce(() => calls++)).Run();
		Assert.Contains(EngineHost.Log, l => l.StartsWith("Error: scheduler has not been added"));

		new GameObject("Scheduler").AddComponent<Scheduler>();
		// RotateTo turns the y angle to 90 over 1 s, so at 0.5 s it is about 45 (40 to 50);
		// CallFunc waits for the rotation, and CreateOnce keeps the count at 1 after it ends.
		Seqeunce.Create(RotateTo.Create(t, 1, Quaternion.Euler(new Vector3(0, 90, 0))), CallFunc.CreateOnce(() => calls++)).Run();
		EngineHost.Run(0.5f);
		Assert.InRange(t.eulerAngles.y, 40f, 50f);
		Assert.Equal(0, calls);
		EngineHost.Run(1);
		Assert.Equal(90f, t.eulerAngles.y, 2);
		Assert.Equal(1, calls);
	}

	static string Received(System.Net.Sockets.UdpClient udp)
	{
		// Blocks for one datagram and decodes it as UTF-8; with the 5000 ms ReceiveTimeout set by
		// Listener, a missing datagram throws instead of hanging the fact.
		var from = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
		return System.Text.Encoding.UTF8.GetString(udp.Receive(ref from));
	}

	static System.Net.Sockets.UdpClient Listener(out int port)
	{
		// Binding to port 0 lets the system pick a free loopback port, which is read back from
		// LocalEndPoint and handed to the remote log.
		var udp = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
		udp.Client.ReceiveTimeout = 5000;
		port = ((System.Net.IPEndPoint)udp.Client.LocalEndPoint).Port;
		return udp;
	}

	[Fact]
	public void Log_shows_info_and_above_on_the_console_and_sends_every_line_to_the_remote_log()
	{
		int port;
		using (var udp = Listener(out port))
		{
			var remote = new RemoteLog();
			Assert.True(remote.Init("127.0.0.1", port));
			// The static remoteLog is cleared in finally, so later facts' Log calls are not sent
			// to this port after the listener is disposed.
			Log.remoteLog = remote;
			try
			{
				Log.d("net", "frame sent");
				Log.d("net", "save \"7\" to C:\\tank\nagain");
				Log.w("net", "link lost");
			}
			finally { Log.remoteLog = null; }

			// The three datagrams are read in the order of the three Log calls: two debug lines,
			// then the warning.
			var debug = Received(udp);
			var quoted = Received(udp);
			var warn = Received(udp);
			Assert.StartsWith("{\"LEVEL\":\"DEBUG\",", debug);
			Assert.Contains("\"MESSAGE\":\"frame sent\"", debug);
			// Parsing the second line as JSON checks that its quotes, backslash and newline were
			// escaped, since the message round-trips unchanged.
			Assert.Equal("save \"7\" to C:\\tank\nagain", System.Text.Json.JsonDocument.Parse(quoted).RootElement.GetProperty("MESSAGE").GetString());
			Assert.StartsWith("{\"LEVEL\":\"WARN\",", warn);
			Assert.Contains("\"MODULE\":\"Unity\",\"CLASS\":\"Logger.cs\",\"TAG\":\"net\",\"MESSAGE\":\"link lost\"", warn);
		}
		// Only the warning reaches the console log, as "Warning: tag:message"; the two Log.d lines
		// go to the remote log alone.
		Assert.Equal(new[] { "Warning: net:link lost" }, EngineHost.Log);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Remote_log_names_its_callers_file_and_line_and_refuses_a_bad_address()
	{
		// "127.0.0.x" is not an address, so Init returns false and the FormatException is written
		// to the log.
		Assert.False(new RemoteLog().Init("127.0.0.x", 9));
		Assert.Contains(EngineHost.Log, l => l.StartsWith("Exception: System.FormatException"));

		int port;
		using (var udp = Listener(out port))
		{
			var remote = new RemoteLog();
			remote.Init("127.0.0.1", port);
			remote.Log(RemoteLog.LogLevel.ERROR, "Unity", "save", "disk full");
			var line = Received(udp);
			// Called directly, RemoteLog names the calling file, ToolTests.cs, where a line sent
			// through Log.w names Logger.cs; LINE is a positive number in quotes and closes the
			// JSON object.
			Assert.Contains("\"CLASS\":\"ToolTests.cs\"", line);
			Assert.Matches("\"LINE\":\"[1-9][0-9]*\"}$", line);
		}
	}

	[Fact]
	public void Stat_sheet_is_read_through_ODBC_into_one_record_per_tank()
	{
		var load = new GameObject("EX_Load").AddComponent<EX_Load>();
		load.EX_sj = EngineHost.Prefab("EX_SHUJU").AddComponent<EX_ShuJu>();
		var reader = new GameObject("EXCELREADER").AddComponent<EXCELREADER>();
		load.EX_load_ex = reader;
		// EX_Load and EXCELREADER are wired to each other in both directions before the two frames
		// in which the sheet is read.
		reader.EX_load = load;
		reader.aa = 3;
		EngineHost.Step(2);

		// The sheet gives ten non-null records, and record 3 is a child of the loader's transform.
		Assert.Equal(10, load.EX_SJ0.Count(s => s != null));
		var third = load.Get_EX_SJ(3);
		Assert.Equal("Tank3", third.EX_SJ_Name);
		Assert.Equal("Tank3", reader.E_name);
		Assert.Equal(1100, third.EX_SJ_Life_Basic);
		Assert.Equal(45, third.EX_SJ_LV_Life);
		Assert.Equal(35, third.EX_SJ_QH_Life);
		Assert.Same(load.transform, third.transform.parent);
		// Level 2, upgraded 3 times: each level adds the LV step, each upgrade the QH step.
		Assert.Equal(1100 + 2 * 45 + 3 * 35, third.EX_SJ_GetLife(2, 3));
		// Attack follows the same rule as life: base 116, plus 2 levels of 7, plus 3 upgrades of
		// 6, giving 148 (life gives 1100 + 90 + 105 = 1295).
		Assert.Equal(116 + 2 * 7 + 3 * 6, third.EX_SJ_GetAtt(2, 3));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Items_are_equipped_by_id_attached_to_their_points_and_moved_through_slots()
	{
		var db = new GameObject("Items").AddComponent<InvDatabase>();
		// Minimum and maximum level are both 5, so the equipped sword's level is 5 whatever is
		// chosen between them.
		var sword = new InvBaseItem { id = 1, slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 5, attachment = EngineHost.Prefab("Sword") };
		var shield = new InvBaseItem { id = 2, slot = InvBaseItem.Slot.Shield, attachment = EngineHost.Prefab("Shield") };
		db.items.Add(sword);
		db.items.Add(shield);
		var knight = new GameObject("Knight");
		var hand = GameScenes.Child<InvAttachmentPoint>(knight, "Hand");
		hand.slot = InvBaseItem.Slot.Weapon;
		GameScenes.Child<InvAttachmentPoint>(knight, "Arm").slot = InvBaseItem.Slot.Shield;
		// Id 99 is not in the database: it is skipped with a warning while 1 and 2 are equipped,
		// and the EquipItems component is gone after the frame.
		knight.AddComponent<EquipItems>().itemIDs = new[] { 1, 99, 2 };
		EngineHost.Step();

		var eq = knight.GetComponent<InvEquipment>();
		Assert.Same(sword, eq.GetItem(InvBaseItem.Slot.Weapon).baseItem);
		Assert.Equal(5, eq.GetItem(InvBaseItem.Slot.Weapon).itemLevel);
		Assert.Same(shield, eq.GetItem(InvBaseItem.Slot.Shield).baseItem);
		// The sword prefab is instantiated under the Weapon attachment point, the Hand child, at
		// local position zero.
		Assert.Equal("Sword(Clone)", hand.transform.GetChild(0).name);
		Assert.Equal(Vector3.zero, hand.transform.GetChild(0).localPosition);
		Assert.Contains("Warning: Can't resolve the item ID of 99", EngineHost.Log);
		Assert.Null(knight.GetComponent<EquipItems>());

		var weaponSlot = GameScenes.Child<UIEquipmentSlot>(new GameObject("Equipment"), "Weapon");
		weaponSlot.equipment = eq;
		weaponSlot.slot = InvBaseItem.Slot.Weapon;
		var bag = new GameObject("Bag").AddComponent<UIItemStorage>();
		var bagSlot = GameScenes.Child<UIStorageSlot>(bag.gameObject, "Slot0");
		bagSlot.storage = bag;
		var worn = eq.GetItem(InvBaseItem.Slot.Weapon);
		// Clicking the weapon slot and then the empty bag slot moves the worn item into bag slot
		// 0; the Step lets the removed attachment's destruction finish before its child count is
		// checked.
		weaponSlot.gameObject.SendMessage("OnClick");
		bagSlot.gameObject.SendMessage("OnClick");
		EngineHost.Step();
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Equal(0, hand.transform.childCount);
		Assert.Same(worn, bag.GetItem(0));

		var button = new GameObject("Random").AddComponent<EquipRandomItem>();
		button.equipment = eq;
		var shieldBefore = eq.GetItem(InvBaseItem.Slot.Shield);
		button.gameObject.SendMessage("OnClick");
		// The random pick may fill the weapon slot or replace the shield, so the check accepts
		// either.
		Assert.True(eq.GetItem(InvBaseItem.Slot.Weapon) != null || eq.GetItem(InvBaseItem.Slot.Shield) != shieldBefore);
		Assert.Empty(EngineHost.Exceptions);
	}

	static GUITexture Picture(string name, float x, float y)
	{
		var t = new GameObject(name).AddComponent<GUITexture>();
		// x and y are viewport fractions from 0 to 1 and z is 30; the joystick checks compare
		// positions in this same space, such as (0.83, 0.25, 30).
		t.transform.position = new Vector3(x, y, 30);
		return t;
	}

	[Fact]
	public void Old_intro_menu_fades_in_slides_and_loads_level1_once_when_started()
	{
		// The data object is tagged GameDataManager; after the level load it is still alive while
		// the menu, camera and black picture have been destroyed.
		var data = new GameObject("GameDataManager") { tag = "GameDataManager" };
		data.AddComponent<GameDataManager>();
		var menu = new GameObject("Menu").AddComponent<Menu>();
		menu.Menu_Plane = new GameObject("Plane").transform;
		menu.Menu_Fire_0 = new GameObject("Fire0").transform;
		menu.Menu_Fire_1 = new GameObject("Fire1").transform;
		var black = Picture("HeiPing", 0.5f, 0.5f);
		menu.Menu_HeiPing = black.transform;
		var camera = new GameObject("Camera");
		menu.Menu_Camera = camera.transform;

		// Sixty frames bring the black picture's alpha to about 0.4; once Menu_0 is set to 20 it
		// nears full opacity within 2.9 s with no scene loaded, and level1 loads exactly once
		// within the next 4 s.
		EngineHost.Step(60);
		Assert.InRange(black.color.a, 0.35f, 0.45f);
		Assert.True(menu.menu_x < Screen.width);
		menu.Menu_0 = 20;
		EngineHost.Run(2.9f);
		Assert.Empty(EngineHost.LoadedScenes);
		Assert.True(black.color.a > 0.9f);
		EngineHost.Run(4);

		Assert.Equal(new[] { "level1" }, EngineHost.LoadedScenes);
		Assert.True(data != null);
		Assert.True(menu == null && camera == null && black == null);
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>Steps frames until the condition holds, waiting real time for replies from other threads.</summary>
	static bool Await(System.Func<bool> condition)
	{
		var clock = System.Diagnostics.Stopwatch.StartNew();
		// Stops after 10 s of real time; the 5 ms sleep gives the reply from another thread time
		// to arrive between frames.
		while (!condition() && clock.Elapsed.TotalSeconds < 10) { EngineHost.Step(); System.Threading.Thread.Sleep(5); }
		return condition();
	}

	[Fact]
	public void GetTime_fetches_its_time_page_and_logs_each_field()
	{
		// HttpListener needs an explicit port, so a TcpListener on port 0 borrows a free port
		// number and gives it up before the HTTP server takes it.
		var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		var server = new System.Net.HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		// Serves exactly one request on another thread and returns its path, which shows the tool
		// asked for /time.asp.
		var served = System.Threading.Tasks.Task.Run(() =>
		{
			var ctx = server.GetContext();
			var body = System.Text.Encoding.UTF8.GetBytes("nyear=2026;nmonth=12;nday=14");
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.Close();
			return ctx.Request.Url.AbsolutePath;
		});
		try
		{
			var tool = new GameObject("GetTime").AddComponent<GetTime>();
			tool.timeURL = "http://127.0.0.1:" + port + "/time.asp";
			// "14" is the last field logged, so its arrival means the whole page has been handled.
			Assert.True(Await(() => EngineHost.Log.Contains("14")));
		}
		finally { server.Stop(); }

		Assert.Equal("/time.asp", served.Result);
		Assert.Contains("Finish getting web time and whole xml is :   nyear=2026;nmonth=12;nday=14", EngineHost.Log);
		// The lines after the "Finish" line are the page split at ';' and '=': each name followed
		// by its value.
		var fields = EngineHost.Log.SkipWhile(l => !l.StartsWith("Finish")).Skip(1);
		Assert.Equal(new[] { "nyear", "2026", "nmonth", "12", "nday", "14" }, fields);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void JianCe_counts_down_ten_seconds_then_scores_frames_against_physics_steps()
	{
		new GameObject("JianCe").AddComponent<JianCe>();
		// During the first seconds two labels show the test in progress with its countdown; after
		// ten more seconds only the score label remains.
		EngineHost.Run(1);
		Assert.Equal("检测中...", EngineHost.Labels[0]);
		Assert.StartsWith("倒计时", EngineHost.Labels[1]);
		EngineHost.Run(10);
		// 30 frames a second at 0.111 each against 50 physics steps a second: 100 * 3.33 / 50 = 6.
		Assert.Equal(new[] { "检测分数为：6分" }, EngineHost.Labels);
	}

	[Fact]
	public void Glass_splash_button_lifts_its_panel_and_frees_the_shards()
	{
		// Three panels; the shard with its collider and rigidbody belongs to the third, and after
		// one frame both the collider and gravity are off.
		var panels = new[] { "Glass1", "Glass2", "Glass3" }.Select(n => new GameObject(n).AddComponent<Glass_2>()).ToArray();
		var shard = new GameObject("Shard");
		shard.transform.parent = panels[2].transform;
		var collider = shard.AddComponent<BoxCollider>();
		var body = shard.AddComponent<Rigidbody>();
		shard.AddComponent<Glass_1>();
		var buttons = new GameObject("Buttons").AddComponent<Glass_3>();
		buttons.g1 = panels[0];
		buttons.g2 = panels[1];
		buttons.g3 = panels[2];
		EngineHost.Step();
		Assert.False(collider.enabled || body.useGravity);

		// The right-hand button, as the mouse presses it (screen y up).
		EngineHost.SetMouse(new Vector3(0.75f * Screen.width, 0.325f * Screen.height, 0));
		// The button is held for a single frame and then released; one second is enough for the
		// panel to move.
		EngineHost.MouseButton(0, true);
		EngineHost.Step();
		EngineHost.MouseButton(0, false);
		EngineHost.Run(1);

		// Only the third panel is flagged and lifted to about y 25 and z -20; the first stays at
		// the origin, and its shard gets its collider and gravity back.
		Assert.True(panels[2].glass2 && !panels[0].glass2 && !panels[1].glass2);
		Assert.InRange(panels[2].transform.position.y, 24, 26);
		Assert.InRange(panels[2].transform.position.z, -21, -19);
		Assert.Equal(Vector3.zero, panels[0].transform.position);
		Assert.True(collider.enabled && body.useGravity);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void DllTest_prints_the_library_sum_and_makes_its_object()
	{
		new GameObject("DllTest").AddComponent<DllTest>();
		EngineHost.Step();
		// The log holds exactly the two lines "123" and "5", and an object with the default name
		// "New Game Object" exists.
		Assert.Equal(new[] { "123", "5" }, EngineHost.Log);
		Assert.NotNull(GameObject.Find("New Game Object"));
	}

	[Fact]
	public void Mouse_tools_turn_and_fly_the_debug_camera_and_spawn_a_copy_per_click()
	{
		var cam = new GameObject("DebugCamera").AddComponent<Mouse_Move>();
		cam.MM_speed = 90;
		cam.MM_speed1 = 3;
		var clicker = new GameObject("Clicker").AddComponent<testMouseClick>();
		clicker.g = EngineHost.Prefab("Marker").transform;
		clicker.g.position = new Vector3(5, 5, 5);
		// Mouse X at 1 for 1 s turns the yaw to 90 at MM_speed 90; W for 1 s then moves 3 units
		// (MM_speed1) along the new forward, +x, to (3,0,0).
		EngineHost.SetAxis("Mouse X", 1);
		EngineHost.Run(1);
		EngineHost.SetAxis("Mouse X", 0);
		EngineHost.PressKey(KeyCode.W);
		EngineHost.Run(1);
		EngineHost.ReleaseKey(KeyCode.W);
		Assert.True(Vector3.Distance(new Vector3(3, 0, 0), cam.transform.position) < 0.01f);
		// Mouse Y at 0.5 for 1 s pitches by 45, read back as 315, while the yaw stays 90.
		EngineHost.SetAxis("Mouse Y", 0.5f);
		EngineHost.Run(1);
		Assert.True(Vector3.Distance(new Vector3(315, 90, 0), cam.transform.eulerAngles) < 0.1f, cam.transform.eulerAngles.ToString());

		// Held for three frames, the button makes exactly one copy, placed at the origin and not
		// at the marker's (5,5,5).
		EngineHost.MouseButton(0, true);
		EngineHost.Step(3);
		var copy = GameObject.Find("Marker(Clone)");
		Assert.Equal(Vector3.zero, copy.transform.position);
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Marker(Clone)");
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void RunTest_sends_its_agent_to_the_target()
	{
		var runner = new GameObject("Runner");
		var agent = runner.AddComponent<NavMeshAgent>();
		var test = runner.AddComponent<RunTest>();
		test.TargetObject = new GameObject("Target").transform;
		test.TargetObject.position = new Vector3(7, 0, 0);
		EngineHost.Run(1);
		// After 1 s the agent's destination is the target and it is between x 3 and 4; by 3 s it
		// stands exactly on (7,0,0).
		Assert.Equal(new Vector3(7, 0, 0), agent.destination);
		Assert.InRange(runner.transform.position.x, 3, 4);
		EngineHost.Run(2);
		Assert.Equal(new Vector3(7, 0, 0), runner.transform.position);
	}

	[Fact]
	public void Joysticks_follow_their_fingers_light_up_and_go_home_on_release()
	{
		// The battle's Main holds the pause flag and the screen ratio the joysticks read.
		var main = new GameObject("Main").AddComponent<Main>();
		// Main is disabled so its own update never runs; the joysticks only read its pause flag
		// and its height-to-width ratio.
		main.enabled = false;
		main.Main_Pause = false;
		main.Main_BL = (float)Screen.height / Screen.width;
		var right = Picture("YG1", 0.83f, 0.25f).gameObject.AddComponent<Touch1>();
		right.YG_1 = new GameObject("YG1_Base").transform;
		var rightLight = Picture("YG1_Light", 0.83f, 0.25f);
		right.YG1_Light = rightLight.transform;
		var left = Picture("YG2", 0.17f, 0.25f).gameObject.AddComponent<Touch2>();
		left.YG_2 = new GameObject("YG2_Base").transform;
		left.YG2_Light = Picture("YG2_Light", 0.17f, 0.25f).transform;
		var glow = new GameObject("Tank_Guang1").transform;
		var marker = new GameObject("YG5").AddComponent<YG5>();
		marker.YG5_YG2 = right;
		marker.Tank_Guang1 = glow;
		EngineHost.Step();
		// Before any touch the glow has zero scale.
		Assert.Equal(Vector3.zero, glow.localScale);

		// Both fingers are close to home, the right 0.05 to the side and the left 0.03 to the side
		// and 0.04 up, so the sticks follow them exactly.
		Vector2 rightFinger = new Vector2(0.88f * Screen.width, 0.25f * Screen.height), leftFinger = new Vector2(0.14f * Screen.width, 0.29f * Screen.height);
		EngineHost.SetTouches(new Touch(rightFinger, TouchPhase.Began), new Touch(leftFinger, TouchPhase.Began));
		EngineHost.Step();
		EngineHost.SetTouches(new Touch(rightFinger, TouchPhase.Stationary), new Touch(leftFinger, TouchPhase.Stationary));
		EngineHost.Step(5);
		Assert.True(Vector3.Distance(new Vector3(0.88f, 0.25f, 30), right.transform.position) < 1e-4f);
		Assert.True(Vector3.Distance(new Vector3(0.14f, 0.29f, 30), left.transform.position) < 1e-4f);
		Assert.True(right.YG1_Light_0 && left.YG2_Light_0);
		Assert.InRange(rightLight.color.a, 0.38f, 0.62f);
		// While the right stick is held the glow scales to 12 and the YG5 marker sits at local x
		// 5; the two labels report each stick's touch index.
		Assert.Equal(new Vector3(12, 12, 12), glow.localScale);
		Assert.Equal(5f, marker.transform.localPosition.x, 3);
		Assert.Equal(new[] { "j1:0False", "j2:1False" }, EngineHost.Labels);
		Assert.Empty(EngineHost.Exceptions);

		// An Ended phase and then no touches at all: within ten frames both sticks are back home
		// and the right light has faded out.
		EngineHost.SetTouches(new Touch(rightFinger, TouchPhase.Ended), new Touch(leftFinger, TouchPhase.Ended));
		EngineHost.Step();
		EngineHost.SetTouches();
		EngineHost.Step(10);
		Assert.Equal(new Vector3(0.83f, 0.25f, 30), right.transform.position);
		Assert.Equal(new Vector3(0.17f, 0.25f, 30), left.transform.position);
		Assert.True(rightLight.color.a <= 0);
		Assert.Equal(Vector3.zero, glow.localScale);

		// The other order: the right stick's finger is the second touch, then touch 0 once the left finger has lifted.
		EngineHost.SetTouches(new Touch(leftFinger, TouchPhase.Began));
		EngineHost.Step();
		EngineHost.SetTouches(new Touch(leftFinger, TouchPhase.Stationary), new Touch(rightFinger, TouchPhase.Began));
		EngineHost.Step();
		EngineHost.SetTouches(new Touch(leftFinger, TouchPhase.Ended), new Touch(rightFinger, TouchPhase.Stationary));
		EngineHost.Step();
		Vector2 rightMoved = new Vector2(0.8f * Screen.width, 0.22f * Screen.height);
		EngineHost.SetTouches(new Touch(rightMoved, TouchPhase.Moved));
		EngineHost.Step();
		Assert.True(Vector3.Distance(new Vector3(0.8f, 0.22f, 30), right.transform.position) < 1e-4f);
		Assert.Equal(new Vector3(0.17f, 0.25f, 30), left.transform.position);
		EngineHost.SetTouches(new Touch(rightMoved, TouchPhase.Ended));
		EngineHost.Step();
		Assert.Equal(new Vector3(0.83f, 0.25f, 30), right.transform.position);

		// A press 0.06 above home may go 0.08 (times the screen ratio) to the side; one beyond 0.1 sits on the rim.
		foreach (var press in new[] { new[] { 0.05f, 0.06f, 0.045f, 0.06f }, new[] { 0.1f, 0.1f, 0.0707f, 0.1257f } })
		{
			// Each row holds the finger's offset from home and then the stick's expected offset,
			// applied around both homes; the second row's press is beyond the reach and ends on
			// the rim.
			EngineHost.SetTouches(new Touch(new Vector2((0.83f + press[0]) * Screen.width, (0.25f + press[1]) * Screen.height), TouchPhase.Began),
				new Touch(new Vector2((0.17f + press[0]) * Screen.width, (0.25f + press[1]) * Screen.height), TouchPhase.Began));
			EngineHost.Step();
			Assert.True(Vector3.Distance(new Vector3(0.83f + press[2], 0.25f + press[3], 30), right.transform.position) < 1e-3f);
			Assert.True(Vector3.Distance(new Vector3(0.17f + press[2], 0.25f + press[3], 30), left.transform.position) < 1e-3f);
			// Ended touches followed by an empty touch list reset both sticks before the next
			// press.
			EngineHost.SetTouches(new Touch(Vector2.zero, TouchPhase.Ended), new Touch(Vector2.zero, TouchPhase.Ended));
			EngineHost.Step();
			EngineHost.SetTouches();
			EngineHost.Step();
		}
		Assert.Empty(EngineHost.Exceptions);
	}
}
