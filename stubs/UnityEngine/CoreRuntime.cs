// Stand-in for UnityEngine.dll (Unity 4): time, application, resources, scene loading and coroutine types.
// The values are set by EngineHost's frame loop; scenes and resources are whatever the host registered.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = 0; frameCount = 0; scale = 1f; }
	}

	public static class Application
	{
		/// <summary>
		/// Android unless the host sets another; Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
		public static string dataPath { get; internal set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');
		public static string persistentDataPath { get; internal set; } = System.IO.Path.GetTempPath();
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.LoadAsync(name); }
		public static void Quit() { EngineHost.QuitRequested = true; }
		/// <summary>
		/// Only records the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.OpenedUrls.Add(url); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
		/// <summary>
		/// Frees nothing and returns an operation already done; Unity unloads unreferenced assets.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progressValue = 1f, done = true }; }
	}

	public class AsyncOperation
	{
		internal float progressValue;
		internal bool done;
		internal string level;
		public bool isDone { get { return done; } }
		public float progress { get { return progressValue; } }
		public bool allowSceneActivation { get; set; } = true;
	}

	public sealed class WaitForSeconds { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal int yieldedFrame;
		internal bool done;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
	}
}
