// Registers every scene and every Resources prefab the game loads, so the game runs from Logo into the menu and the
// battle. The engine's part, shared by the start and the tests.
using UnityEngine;

public static class GameScenes
{
	public static void RegisterAll()
	{
		EngineHost.RegisterScene("Logo", () => LogoScene.Build());
		EngineHost.RegisterScene("Load", () => LoadScene.Build());
		EngineHost.RegisterScene("NewPanel", () => MenuScene.Build());
		TankModels.Register();
		EngineHost.RegisterScene("Fight PVP 0", () => BattleScene.Build());
		EngineHost.RegisterScene("Training", () => TrainingScene.Build());
		BattlePrefabs.RegisterAll();
	}

	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}
}
