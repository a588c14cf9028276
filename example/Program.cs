// Starts the game: the engine stand-in builds the first scene (Logo) and plays it through the loading scene into the
// menu. Arguments (both optional): the game server's address (sets NetConfig.URL_NOW; without it nothing is sent)
// and the folder used as Application.persistentDataPath.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string server = null;
		string saves = Path.Combine(Path.GetTempPath(), "tank-game-save");
		foreach (var a in args)
		{
			if (a.StartsWith("http://")) server = a;
			else saves = a;
		}
		if (server != null) NetConfig.URL_NOW = server;
		Directory.CreateDirectory(saves);
		EngineHost.SetDataPaths(null, saves);
		GameScenes.RegisterAll();
		EngineHost.StartScene("Logo");
		var logo = Logo.Instance;
		string shown = "";
		bool menu = EngineHost.RunUntil(() =>
		{
			if (logo && logo.guitext0.text != shown)
			{
				shown = logo.guitext0.text;
				Console.WriteLine("status: " + shown.Replace("\n", " | "));
			}
			return EngineHost.LoadedScenes.Contains("NewPanel");
		}, 30f);
		EngineHost.Run(2f);
		Console.WriteLine("save written to: " + Path.Combine(Application.persistentDataPath, GameDataManager.GDM_FileName));
		if (menu)
		{
			var login = Net_Login.Instance;
			Console.WriteLine("menu: " + NewPanel.Instance.Panel1_Label.text + " | commander " + NewPanel.Instance.Player_Name_Label.text
				+ " | tank " + NewPanel.Instance.TankUP11_Text[0].text);
			Console.WriteLine("log-in panel: account [" + login.logon_input1.value + "] password [" + login.logon_input2.value
				+ "] register hidden: " + !login.login_transform.gameObject.activeSelf);
		}
		if (menu && server != null)
		{
			Console.WriteLine("guest log-in at " + server);
			Net_Login.Instance.Title_Button3.SendMessage("OnClick");
			// Replies come on the network's threads: each frame also waits a little real time.
			bool done = EngineHost.RunUntil(() => { System.Threading.Thread.Sleep(10); return MessageManager.Instance.Login0; }, 30f);
			var data = GameDataManager.Instance.gameData;
			Console.WriteLine(done ? "logged in: " + data.PlayerName + ", money " + data.User_Money + ", gold " + data.User_Gold
				+ ", stamina " + data.Mission_Life : "no profile from the server");
			menu = done;
		}
		else if (menu) Console.WriteLine("no server address given: nothing sent");
		foreach (var e in EngineHost.Exceptions) Console.WriteLine("error: " + e);
		return menu && EngineHost.Exceptions.Count == 0 ? 0 : 1;
	}
}
