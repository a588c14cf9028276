// Base of the tests that play the menu against the game server stand-in, started in-process on a loopback port.
// Replies arrive on the client's own worker thread, so waiting steps frames with short real pauses.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

public abstract class ServerTest : MenuTest
{
	protected readonly GameServer server = GameServer.Start();

	protected ServerTest() { NetConfig.URL_NOW = server.Url; }

	public override void Dispose()
	{
		// Requests still queued or on the way would reach the next test's menu (NetManager's queues are static).
		WaitFor(() => NetManager.httpNum == 0 && !NetManager.sureNeting, 5f);
		base.Dispose();
		server.Dispose();
	}

	/// <summary>Steps frames, pausing a little between them, until the condition holds or the real time runs out.</summary>
	protected static bool WaitFor(Func<bool> condition, float seconds = 10f)
	{
		var clock = Stopwatch.StartNew();
		while (!condition())
		{
			if (clock.Elapsed.TotalSeconds > seconds) return false;
			EngineHost.Step();
			Thread.Sleep(5);
		}
		return true;
	}

	/// <summary>Opens the menu and registers a new account through the register form; waits for the profile.</summary>
	protected NewPanel Register(string user, string password = "secret1")
	{
		var panel = OpenMenu();
		var login = Net_Login.Instance;
		Click(login.Title_Button2);
		login.login_input1.value = user;
		login.login_input2.value = password;
		login.login_input3.value = password;
		Click(login.Login_Button1);
		Assert.True(WaitFor(() => MessageManager.Instance.Login0));
		return panel;
	}
}
