// Register, log-in, commander name, daily sign-in and the network's wait, retries and failure prompt,
// played from the menu scene against the server stand-in; then the refusals and error paths they rest on.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests drive the menu's widgets with Click, edit server records directly through FindAccount, and
/// wait with WaitFor until the server and the save agree.
/// </summary>
public class LoginTests : ServerTest
{
	/// <summary>
	/// This is the name panel's local position while it is open; when hidden, its x is positive.
	/// </summary>
	static readonly Vector3 Open = Vector3.zero;

	/// <summary>The save of a player who took the newcomer gift and named a commander before.</summary>
	static void Returning()
	{
		// A separate manager writes the file before the menu loads, so the menu's own manager
		// reads these values at start.
		var m = new GameDataManager();
		m.Load();
		m.gameData.NewPlayer_Present_Get = true;
		m.gameData.PlayerName = "老玩家";
		m.gameData.UI_Learn_Pass = -1;
		m.Save();
	}

	/// <summary>Restarts the menu, whose log-in form holds the saved account, and logs in; waits for the event list,
	/// the last of the lists the profile asks for.</summary>
	NewPanel LogInAgain()
	{
		var panel = OpenMenu();
		// The log-in uses whatever the form holds from the save, so the account must already be
		// registered.
		Click(Net_Login.Instance.Logon_Button1);
		Assert.True(WaitFor(() => MessageManager.Instance.ColTime_s.Count == 2));
		return panel;
	}

	static void Name(string name)
	{
		// The label text is written directly and the click sends it; any server reply arrives in
		// later frames.
		NewPanel.Instance.SetPlayerName_Label.text = name;
		Click(NewPanel.Instance.SetPlayerName_Button);
	}

	[Fact]
	public void Register_then_log_in_loads_the_profile_and_the_lists()
	{
		Returning();
		Register("tanker01");
		var a = server.FindAccount("tanker01");
		// These values are edited on the server after registering, so only a fresh log-in brings
		// them into the save.
		a.Money = 1234;
		a.Gold = 56;
		a.Stamina = 77;
		a.Tanks[0].Unlocked = true;
		a.Tanks[0].Grade = 3;
		a.Items[2] = 9;
		a.Stars.AddRange(new[] { 3, 2 });

		var data = LogInAgain().NewPanel_GameData.gameData;
		Assert.Equal("tanker01", data.Player_ID);
		Assert.Equal(1234, data.User_Money);
		Assert.Equal(56, data.User_Gold);
		Assert.Equal(77, data.Mission_Life);
		// The countdown is the server's, so the frame after the log-in adds no point the server has not.
		EngineHost.Step();
		Assert.Equal(77, Stored().Mission_Life);
		// Server tank IDs start at 1, while save arrays index by ID minus 1.
		int kind = a.Tanks[0].TankId - 1;
		Assert.Equal(1, data.Player_Tank_LockOpen[kind]);
		Assert.Equal(3, data.Player_Tank_Level[kind]);
		Assert.Equal(9, data.User_Bag_Box_Num[2]);
		// Two slots come from the server and the third is still 0; the highest open mission is 3,
		// one past the two starred missions.
		Assert.Equal(new[] { 3, 2, 0 }, data.Mission_Result_Star.Take(3));
		Assert.Equal(3, data.Data_Challenge_MinMission_Max);
		Assert.Equal(1234, Stored().User_Money);

		// 17/0, 29/0, 14/0 and 15/0 followed the profile and were read.
		var mm = MessageManager.Instance;
		Assert.Equal(new[] { 10, 50, 100, 200 }, mm.Price_Money.Take(4));
		Assert.Equal(1600, mm.Price_Item[0]);
		Assert.Equal(6, mm.net_UserColTreasure.Count);
		Assert.Equal(6, mm.MissionBox_Parent_s.Count);
		Assert.Equal("黄金争夺战", mm.ColTime_s[1].name);
		// Unity's == reports the destroyed log-in form as null once the log-in succeeds.
		Assert.True(Net_Login.Instance == null);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Guest_log_in_then_an_account_log_in_reloads_the_profile()
	{
		Register("tanker02");
		server.FindAccount("tanker02").Money = 500;
		OpenMenu();
		var login = Net_Login.Instance;
		Click(login.Title_Button3);
		Assert.True(WaitFor(() => MessageManager.Instance.ColTime_s.Count == 2));
		// The guest's account name is read back from the input with its guest suffix removed.
		string guest = login.logon_input1.value.Replace("(游客账号)", "");
		// The password shown once is the guest's own, not one that every guest shares.
		string password = server.FindAccount(guest).Password;
		Assert.Equal(password + "(游客密码，仅显示一次)", login.Password.text);
		Assert.NotEqual("123456", password);
		Assert.True(MessageManager.Instance.ZD_Login_suc);

		// From the guest's panel to the account: register form, back, log in.
		Click(login.Title_Button2);
		Click(login.Login_ButtonBack);
		login.logon_input1.value = "tanker02";
		login.logon_input2.value = "secret1";
		Click(login.Logon_Button1);
		// The wait requires both the lists and the account's 500 money, so the second profile has
		// replaced the guest's.
		Assert.True(WaitFor(() => MessageManager.Instance.ColTime_s.Count == 2 && NewPanel.Instance.NewPanel_GameData.gameData.User_Money == 500));
		Assert.Equal("tanker02", Stored().Player_ID);
		// The second shop list replaces the first (MessageManager.GetShopAllSuc starts its counts again).
		Assert.Equal(10, MessageManager.Instance.Price_Item.Count(p => p > 0));
		Assert.Equal(4, MessageManager.Instance.Price_Money.Count(p => p > 0));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Input_checks_refuse_before_sending()
	{
		OpenMenu();
		var login = Net_Login.Instance;
		Click(login.Title_Button2);
		Click(login.Login_Button1);
		Assert.Equal("账号或密码未输入！", login.login_Error.text);
		login.login_input1.value = "abc";
		// An account name of 3 characters and passwords of 5 are below the 6-character minimum.
		login.login_input2.value = login.login_input3.value = "12345";
		Click(login.Login_Button1);
		Assert.Equal("账号或密码不得小于6位！", login.login_Error.text);
		login.login_input1.value = "tanker03";
		login.login_input2.value = "secret1";
		login.login_input3.value = "secret2";
		Click(login.Login_Button1);
		Assert.Equal("两次输入密码不一致！", login.login_Error.text);

		Click(login.Login_ButtonBack);
		// The placeholder texts count as empty input.
		login.logon_input1.value = "请输入账号";
		login.logon_input2.value = "请输入密码";
		Click(login.Logon_Button1);
		Assert.Equal("账号或密码未输入！", login.logon_Error.text);
		login.logon_input1.value = "tanker03";
		login.logon_input2.value = "12345";
		Click(login.Logon_Button1);
		Assert.Equal("账号或密码不得小于6位！", login.logon_Error.text);
		EngineHost.Run(0.5f);
		// Each refusal happens before any request: the wait overlay stays hidden and the server
		// holds no account for either name.
		Assert.False(Net_wait.Instance.Net_wait_gameobject.activeSelf);
		Assert.Null(server.FindAccount("tanker03"));
		Assert.Null(server.FindAccount("abc"));
	}

	[Fact]
	public void Server_refusals_show_their_messages()
	{
		Register("tanker04");
		OpenMenu();
		var login = Net_Login.Instance;
		// A wrong password comes first, then an unknown account; each attempt changes one field
		// and keeps the other.
		login.logon_input2.value = "wrongpw";
		Click(login.Logon_Button1);
		Assert.True(WaitFor(() => login.logon_Error.text == "登录失败！用户密码错误！"));
		login.logon_input1.value = "nobody99";
		Click(login.Logon_Button1);
		Assert.True(WaitFor(() => login.logon_Error.text == "登录失败！该用户不存在！"));

		Click(login.Title_Button2);
		login.login_input1.value = "tanker04";
		login.login_input2.value = login.login_input3.value = "other12";
		Click(login.Login_Button1);
		Assert.True(WaitFor(() => login.login_Error.text == "注册失败！该用户名已存在！"));
		// The refused duplicate leaves the password from Register unchanged.
		Assert.Equal("secret1", server.FindAccount("tanker04").Password);
		Assert.False(Net_wait.Instance.Net_wait_gameobject.activeSelf);
		Assert.True(Net_Login.Instance != null);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Fresh_account_opens_the_name_panel_and_stores_a_free_name()
	{
		Returning();
		var panel = OpenMenu();
		// Before registering, the name panel is hidden (x > 0); a fresh account opens it.
		Assert.True(panel.SetPlayerName_Transform.localPosition.x > 0);
		panel = Register("tanker05");
		Assert.Equal(Open, panel.SetPlayerName_Transform.localPosition);

		Name("钢铁洪流");
		Assert.True(WaitFor(() => panel.SetPlayerName_Transform.localPosition.x > 0));
		Assert.Equal("钢铁洪流", server.FindAccount("tanker05").NickName);
		Assert.Equal("钢铁洪流", Stored().PlayerName);
		Assert.Equal("钢铁洪流", panel.Player_Name_Label.text);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Short_long_and_taken_names_are_refused()
	{
		Returning();
		Register("tanker06");
		Name("钢铁洪流");
		Assert.True(WaitFor(() => server.FindAccount("tanker06").NickName == "钢铁洪流"));

		var panel = Register("tanker07");
		// Two characters are too short and nine too long, while four are accepted.
		Name("坦克");
		Assert.Equal("输入名称过短", panel.SetPlayerName_Error_Label.text);
		Name("一二三四五六七八九");
		Assert.Equal("输入名称过长", panel.SetPlayerName_Error_Label.text);
		Name("钢铁洪流");
		// A taken name is refused only by the server's reply; the panel stays open and the
		// nickname keeps its default.
		Assert.True(WaitFor(() => panel.SetPlayerName_Error_Label.text == "该昵称已存在！"));
		Assert.Equal(Open, panel.SetPlayerName_Transform.localPosition);
		Assert.Equal("无昵称", server.FindAccount("tanker07").NickName);
		Assert.Equal("无昵称", Stored().PlayerName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Sign_in_on_a_new_day_gives_that_days_reward()
	{
		Returning();
		Register("tanker08");
		server.FindAccount("tanker08").NickName = "签到兵";
		var panel = LogInAgain();
		var sign = panel.newui_sign;
		Assert.True(sign.gameObject.activeSelf);
		Assert.Equal(Vector3.one, sign.transform.localScale);
		int money = panel.NewPanel_GameData.gameData.User_Money;

		Click(sign.Sign_Button[0]);
		Assert.True(WaitFor(() => sign.Sign_sign[0].enabled));
		var data = Stored();
		// The first day's reward adds 200 money and leaves 5 in bag slot 2.
		Assert.Equal(money + 200, data.User_Money);
		Assert.Equal(5, data.User_Bag_Box_Num[2]);
		Assert.Equal(1, server.FindAccount("tanker08").SignNum);
		Assert.False(sign.Sign_Button[0].GetComponent<BoxCollider>().enabled);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Sign_in_is_offered_once_a_day_and_the_next_day_gives_the_next_reward()
	{
		Returning();
		Register("tanker09");
		// Signed in today for the first day's reward.
		var a = server.FindAccount("tanker09");
		a.NickName = "签到兵";
		a.SignNum = 1;
		// SignDay is milliseconds since the Unix epoch at the server's current time, marking today
		// as already signed.
		a.SignDay = (long)(server.Now - DateTime.UnixEpoch).TotalMilliseconds;

		Assert.False(LogInAgain().newui_sign.gameObject.activeSelf);

		// Moving the server clock a day ahead makes the sign-in due again, and the second day pays
		// 500.
		server.Clock = TimeSpan.FromDays(1);
		var panel = LogInAgain();
		var sign = panel.newui_sign;
		Assert.True(sign.gameObject.activeSelf);
		int money = panel.NewPanel_GameData.gameData.User_Money;
		Click(sign.Sign_Button[1]);
		Assert.True(WaitFor(() => sign.Sign_sign[1].enabled));
		Assert.Equal(money + 500, Stored().User_Money);
		Assert.True(sign.Sign_sign[0].enabled);
		Assert.Equal(2, server.FindAccount("tanker09").SignNum);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Wait_shows_while_waiting_and_a_failed_request_is_sent_again_on_retry()
	{
		Returning();
		OpenMenu();
		var login = Net_Login.Instance;
		var wait = Net_wait.Instance;
		Click(login.Title_Button2);
		login.login_input1.value = "tanker10";
		login.login_input2.value = login.login_input3.value = "secret1";
		// SendMessage runs OnClick at once, so the overlay can be checked in the same frame,
		// before any reply.
		login.Login_Button1.SendMessage("OnClick");
		Assert.True(wait.Net_wait_gameobject.activeSelf);
		Assert.True(WaitFor(() => MessageManager.Instance.ColTime_s.Count == 2));
		Assert.False(wait.Net_wait_gameobject.activeSelf);

		// With the server stopped, the naming request fails: the wait overlay gives way to the
		// failure prompt and the server keeps the default nickname.
		server.Stop();
		Name("断线重连");
		Assert.True(wait.Net_wait_gameobject.activeSelf);
		Assert.True(WaitFor(() => wait.Net_Close_gameobject.activeSelf));
		Assert.False(wait.Net_wait_gameobject.activeSelf);
		Assert.Equal("无昵称", server.FindAccount("tanker10").NickName);

		server.Restart();
		// The prompt's button sends the same request again, now to the restarted server.
		Click(wait.Net_Close_Button);
		Assert.False(wait.Net_Close_gameobject.activeSelf);
		Assert.True(WaitFor(() => Stored().PlayerName == "断线重连"));
		Assert.Equal("断线重连", server.FindAccount("tanker10").NickName);
		Assert.False(wait.Net_wait_gameobject.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Log_in_gives_up_at_once_other_requests_try_three_times()
	{
		// A port that takes each connection and drops it unanswered, counting them.
		var port = new TcpListener(IPAddress.Loopback, 0);
		// Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
		port.Start();
		int tries = 0;
		new Thread(() =>
		{
			// port.Stop makes AcceptTcpClient throw, and the empty catch lets the background
			// thread end.
			try { while (true) { port.AcceptTcpClient().Close(); Interlocked.Increment(ref tries); } }
			catch (Exception) { }
		}) { IsBackground = true }.Start();
		// Every HTTP request now goes to the dropping port under the server's path.
		NetConfig.URL_NOW = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + GameServer.PATH;
		try
		{
			OpenMenu();
			var wait = Net_wait.Instance;
			Net_Login.Instance.logon_input1.value = "tanker11";
			Net_Login.Instance.logon_input2.value = "secret1";
			Click(Net_Login.Instance.Logon_Button1);
			Assert.True(WaitFor(() => wait.Net_Close_gameobject.activeSelf));
			Thread.Sleep(200);
			// Log-in makes a single attempt; the 200 ms sleep lets the counting thread catch up.
			Assert.Equal(1, tries);

			Click(wait.Net_Close_Button);
			Assert.True(WaitFor(() => wait.Net_Close_gameobject.activeSelf));
			Thread.Sleep(200);
			// A retry from the prompt makes exactly one more attempt.
			Assert.Equal(2, tries);

			tries = 0;
			Name("断线重连");
			Assert.True(WaitFor(() => wait.Net_Close_gameobject.activeSelf));
			Thread.Sleep(200);
			// Other requests, such as naming, try three times before the prompt shows.
			Assert.Equal(3, tries);
		}
		finally { port.Stop(); }
	}

	[Fact]
	public void A_reply_on_the_log_on_socket_reaches_the_menu_and_a_closed_socket_shows_the_failure_prompt()
	{
		OpenMenu();
		var port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		int logon = NetConfig.LOGONPOST;
		// The log-on socket port is pointed at the local listener and restored in finally.
		NetConfig.LOGONPOST = ((IPEndPoint)port.LocalEndpoint).Port;
		try
		{
			// Constructing NetSocket opens the connection that the listener must accept within 5
			// seconds.
			new NetSocket();
			var accept = port.AcceptTcpClientAsync();
			Assert.True(accept.Wait(5000));
			using (var peer = accept.Result)
			{
				var np = new NetProtocol(NetConfig.MODULE_USER, NetConfig.USER_LOGON, 0);
				// A content value of 2 is the reply that produces the unknown-user error checked
				// below.
				np.content.writeInt(2);
				var frame = NetHttp.createNPBytes(np);
				// The length prefix comes in two pieces.
				peer.GetStream().Write(frame, 0, 2);
				// The pause makes the two writes arrive separately, so the reader has to assemble
				// a split length prefix.
				Thread.Sleep(100);
				peer.GetStream().Write(frame, 2, frame.Length - 2);
				Assert.True(WaitFor(() => Net_Login.Instance.logon_Error.text == "登录失败！该用户不存在！"));
			}
			// Disposing the peer closes the socket, which must bring up the failure prompt.
			Assert.True(WaitFor(() => Net_wait.Instance.Net_Close_gameobject.activeSelf));
		}
		finally
		{
			NetConfig.LOGONPOST = logon;
			port.Stop();
		}
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void Lists_lost_after_a_relogin_leave_the_event_clock_quiet()
	{
		Register("tanker12");
		OpenMenu();
		var login = Net_Login.Instance;
		Click(login.Title_Button3);
		Assert.True(WaitFor(() => MessageManager.Instance.ColTime_s.Count == 2));
		Click(login.Title_Button2);
		Click(login.Login_ButtonBack);
		login.logon_input1.value = "tanker12";
		login.logon_input2.value = "secret1";
		Click(login.Logon_Button1);
		// The profile is in; the server goes before the lists that follow it are answered.
		Assert.True(WaitFor(() => MessageManager.Instance.ColTime_s.Count == 0));
		server.Stop();
		Assert.True(WaitFor(() => Net_wait.Instance.Net_Close_gameobject.activeSelf));
		// Two seconds pass with the event list missing, and no exception may be logged.
		EngineHost.Run(2f);
		Assert.Empty(EngineHost.Exceptions);
	}
}
