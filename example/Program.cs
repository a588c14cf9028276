// Starts the game: the engine stand-in builds the first scene (Logo) and plays it until Logo hands over to the menu.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string saves = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "tank-game-save");
		Directory.CreateDirectory(saves);
		EngineHost.SetDataPaths(null, saves);
		GameScenes.RegisterAll();
		EngineHost.StartScene("Logo");
		var logo = Logo.Instance;
		string shown = "";
		bool asked = EngineHost.RunUntil(() =>
		{
			if (logo && logo.guitext0.text != shown)
			{
				shown = logo.guitext0.text;
				Console.WriteLine("status: " + shown.Replace("\n", " | "));
			}
			return Screen_QH.Instance.loadName == "NewPanel";
		}, 30f);
		foreach (var e in EngineHost.Exceptions) Console.WriteLine("error: " + e);
		Console.WriteLine("scene asked for: " + (asked ? Screen_QH.Instance.loadName : "(none)") + " (through the loading scene)");
		Console.WriteLine("save written to: " + Path.Combine(Application.persistentDataPath, GameDataManager.GDM_FileName));
		Console.WriteLine("saved version: " + GameDataManager.Instance.gameData.Game_Version);
		return asked && EngineHost.Exceptions.Count == 0 ? 0 : 1;
	}
}
