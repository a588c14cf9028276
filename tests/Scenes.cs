// What the game's scene files would hold, built the way Unity would load them. Shared by the tests.
using UnityEngine;

public static class Scenes
{
	/// <summary>The loading scene (Load.cs) with its bar and labels.</summary>
	public static Load Loading()
	{
		var root = new GameObject("Load");
		root.SetActive(false);
		var load = root.AddComponent<Load>();
		load.Load_Tiao = Child<UISprite>(root, "Load_Tiao");
		load.T1 = Child<UILabel>(root, "T1");
		load.TS0 = Child<UILabel>(root, "TS0");
		load.TS1 = Child<UILabel>(root, "TS1");
		root.SetActive(true);
		return load;
	}

	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}
}
