// The tank models under Resources "Tank/Tank0N" (N < 10) and "Tank/TankNN", as the project's prefabs would hold them:
// blank, with the shape Tank.MX_Start and NewPanel.Tank_Show expect (root, child 0 the turret with a MeshRenderer,
// its child 0, or 1 for model 100, the hull with a MeshRenderer and a BoxCollider). The engine's part.
using UnityEngine;

public static class TankModels
{
	/// <summary>Models N = first..last.</summary>
	public static void Register(int first, int last)
	{
		for (int n = first; n <= last; n++) EngineHost.RegisterResource(n < 10 ? "Tank/Tank0" + n : "Tank/Tank" + n, Build(n));
	}

	static GameObject Build(int n)
	{
		var root = EngineHost.Prefab("Tank" + n);
		var turret = Part(root, "Turret");
		for (int i = n == 100 ? 0 : 1; i < 2; i++) Part(turret.gameObject, i == 1 ? "Hull" : "Barrel");
		turret.GetChild(turret.childCount - 1).gameObject.AddComponent<BoxCollider>();
		return root;
	}

	static Transform Part(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.AddComponent<MeshRenderer>();
		return go.transform;
	}
}
