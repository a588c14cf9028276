// Base of the tests that play the menu against the game server stand-in, started in-process on a loopback port.
// Replies arrive on the client's own worker thread, so waiting steps frames with short real pauses.
using UnityEngine;
using Xunit;

public abstract class ServerTest : MenuTest
{
	protected readonly GameServer server = GameServer.Start();

	protected ServerTest() { NetConfig.URL_NOW = server.Url; }

	public override void Dispose()
	{
		base.Dispose();
		server.Dispose();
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
