// Each test starts on an empty engine with its own save folder; the engine and the game's singletons are static,
// so tests run one at a time.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string saves = Path.Combine(Path.GetTempPath(), "tank-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		EngineHost.Reset();
		Directory.CreateDirectory(saves);
		EngineHost.SetDataPaths(null, saves);
	}

	public virtual void Dispose()
	{
		// Requests still queued or on the way, replies not yet handled and a pending failure prompt would reach the
		// next test's menu (NetManager's queues and flags are static), so the test's own scene handles them first.
		WaitFor(() => Idle() && !NetManager.sureShowPrompt, 5f);
		EngineHost.Reset();
		Directory.Delete(saves, true);
	}

	/// <summary>No request is queued or on the way and no reply waits to be handled.</summary>
	protected static bool Idle() { return NetManager.httpNum == 0 && !NetManager.sureNeting; }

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

	/// <summary>The profile as the file holds it, read by a GameDataManager of its own.</summary>
	protected static GameData Stored()
	{
		var reader = new GameDataManager();
		reader.Load();
		return reader.gameData;
	}

	/// <summary>Clicks a legacy GUI button (MY_Button) with the mouse.</summary>
	protected static void Press(MY_Button button)
	{
		var p = button.transform.position;
		EngineHost.SetMouse(new Vector3(p.x * Screen.width, p.y * Screen.height, 0));
		EngineHost.MouseButton(0, true);
		EngineHost.Step(2);
		EngineHost.MouseButton(0, false);
		EngineHost.SetMouse(new Vector3(-1, -1, 0));
		EngineHost.Step();
	}
}
