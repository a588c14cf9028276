// Base of the battle tests: prepares the save as the menu's mission start leaves it and opens the battle scene
// through the scene switcher and the loading scene, as the game does.
using UnityEngine;
using Xunit;

public abstract class BattleTest : GameTest
{
	/// <summary>Starts the game at Logo, leaves the save as the menu's mission start does, then starts the battle of mission minMission (0 tutorial, 1..40 story, 10001..10003 modes) and runs it
	/// until Main has started; returns Main. `save` changes the save further before the battle opens.</summary>
	protected static Main StartBattle(int minMission, System.Action<GameData> save = null)
	{
		GameScenes.RegisterAll();
		EngineHost.StartScene("Logo");
		EngineHost.Step();
		var keep = GameDataManager.Instance;
		keep.Load();
		keep.gameData.Data_Challenge_MinMission = minMission;
		keep.gameData.Data_Challenge_Mission = minMission > 0 && minMission <= 40 ? (minMission - 1) / 5 + 1 : 1;
		keep.gameData.Player_Tank_Kind = 1;
		keep.gameData.Game_Player_Tank_Life = 300;
		keep.gameData.Game_Player_Tank_Att = 30;
		keep.gameData.Helper_Name = "助战";
		keep.gameData.Helper_Kind = 2;
		keep.gameData.Helper_Life = 250;
		keep.gameData.Helper_Att = 30;
		if (save != null) save(keep.gameData);
		keep.Save();
		Screen_QH.Instance.Screen_QH_0("Fight PVP 0");
		Assert.True(EngineHost.RunUntil(() => Main.Instance && Main.Instance.Main_Camera, 10f));
		return Main.Instance;
	}
}
