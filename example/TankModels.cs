// The tank models under Resources "Tank/Tank0N" (N < 10) and "Tank/TankNN", as the project's prefabs would hold them:
// blank, with the shape Tank.MX_Start and NewPanel.Tank_Show expect (root, child 0 the turret with a MeshRenderer,
// its child 0, or 1 for model 100, the hull with a MeshRenderer and a BoxCollider). The engine's part, for the
// garage and the battle alike.
using UnityEngine;

public static class TankModels
{
	/// <summary>Player and enemy models 1..31, the resource truck 71 and the turrets 100, 101, 105.</summary>
	public static void Register()
	{
		for (int n = 1; n <= 31; n++) EngineHost.RegisterResource(Path(n), n == 31 ? BattlePrefabs.DeputyGuns(Build(n, 0)) : Build(n, 0));
		EngineHost.RegisterResource(Path(71), Build(71, 0));
		EngineHost.RegisterResource(Path(100), Build(100, 1));
		EngineHost.RegisterResource(Path(101), Build(101, 0));
		EngineHost.RegisterResource(Path(105), Build(105, 0));
	}

	static string Path(int n) { return n < 10 ? "Tank/Tank0" + n : "Tank/Tank" + n; }

	/// <summary>Tank model n: root, child 0 the turret, its child `hull` the hull 1.2 below it, so that the turret
	/// pivot Tank.MX_Start puts 2.4 above the hull's offset leaves the hull on the ground.</summary>
	static GameObject Build(int n, int hull)
	{
		var root = EngineHost.Prefab("Tank" + n);
		var turret = Part(root, "Turret");
		if (hull == 1) BattlePrefabs.Child(turret, "Gun", 0, 0, 0);
		// Hulls are named S_<model>; the resource truck's (model 71) is "S_31", the name Navigation looks for.
		var h = Part(turret, n == 71 ? "S_31" : "S_" + n);
		h.transform.localPosition = new Vector3(0, -1.2f, 0);
		var box = h.AddComponent<BoxCollider>();
		box.size = new Vector3(1, 0.6f, 1.4f);
		box.center = new Vector3(0, 0.3f, 0);
		return root;
	}

	static GameObject Part(GameObject parent, string name)
	{
		var go = BattlePrefabs.Child(parent, name, 0, 0, 0);
		go.AddComponent<MeshRenderer>();
		return go;
	}
}
