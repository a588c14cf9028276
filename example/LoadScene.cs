// The loading scene ("Load", Load.cs) with its bar and labels, as the scene file would hold it. The engine's part.
using UnityEngine;

public static class LoadScene
{
	public static Load Build()
	{
		var root = new GameObject("Load");
		root.SetActive(false);
		var load = root.AddComponent<Load>();
		load.Load_Tiao = GameScenes.Child<UISprite>(root, "Load_Tiao");
		load.T1 = GameScenes.Child<UILabel>(root, "T1");
		load.TS0 = GameScenes.Child<UILabel>(root, "TS0");
		load.TS1 = GameScenes.Child<UILabel>(root, "TS1");
		root.SetActive(true);
		return load;
	}
}
