// Stand-in for the Unity player (the host part of the UnityEngine.dll stand-in): it runs the game's scripts the way
// Unity calls them. One frame = Start of new scripts, FixedUpdate steps, trigger test, Update, coroutines, Invoke,
// LateUpdate, OnGUI, end-of-frame destroys and scene loads. The example and the tests use it to build scenes, step
// frames and set input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		// ---- what the host sets and reads ----
		public static float FrameTime = 1f / 30f;
		public static bool Echo;
		public static bool QuitRequested;
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> Log = new List<string>();
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static readonly List<string> LoadedScenes = new List<string>();
		/// <summary>The texts of the GUI labels drawn in the last frame's OnGUI.</summary>
		public static readonly List<string> Labels = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset) { Resources.assets[path] = asset; }
		/// <summary>A prefab: an inactive asset that gets no messages and is not found in the scene; Instantiate
		/// clones it. Parent children to it before adding their components.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, true); }
		public static void SetPlatform(RuntimePlatform p) { Application.platform = p; }
		public static void SetDataPaths(string dataPath, string persistentDataPath)
		{
			if (dataPath != null) Application.dataPath = dataPath;
			if (persistentDataPath != null) Application.persistentDataPath = persistentDataPath;
		}
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		// Input: held keys stay held until released; "down" lasts one frame.
		public static void PressKey(KeyCode k) { Input.heldKeys.Add(k); Input.downKeys.Add(k); }
		public static void ReleaseKey(KeyCode k) { Input.heldKeys.Remove(k); }
		public static void SetMouse(Vector3 position) { Input.mouse = position; }
		public static void MouseButton(int button, bool down)
		{
			if (down && !Input.mouseHeld[button]) Input.mouseDown[button] = true;
			Input.mouseHeld[button] = down;
		}
		public static void SetTouches(params Touch[] touches) { Input.touchList.Clear(); Input.touchList.AddRange(touches); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

		/// <summary>Back to an empty engine: no objects, scenes, resources, input or time.</summary>
		public static void Reset()
		{
			// The player quits: every script that woke gets OnDestroy (the game unsubscribes static events there).
			foreach (var go in all.ToList())
				foreach (var c in go.components.ToList())
					if (c is MonoBehaviour mb && mb.awoken && !c.destroyed) Call(mb, "OnDestroy", null, false);
			foreach (var go in all) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			all.Clear();
			destroyQueue.Clear();
			timedDestroys.Clear();
			routines.Clear();
			invokes.Clear();
			asyncLoads.Clear();
			triggerPairs.Clear();
			scenes.Clear();
			Resources.assets.Clear();
			Log.Clear();
			Exceptions.Clear();
			OpenedUrls.Clear();
			LoadedScenes.Clear();
			Labels.Clear();
			pendingLevel = null;
			QuitRequested = false;
			Time.Reset();
			fixedTime = 0;
			Application.platform = RuntimePlatform.Android;
			Input.Clear();
			Screen.width = 1280;
			Screen.height = 720;
		}

		/// <summary>Builds a registered scene now, as the first scene of the player.</summary>
		public static void StartScene(string name) { LoadLevelNow(name); }

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-5f; t += FrameTime) Frame();
		}
		/// <summary>Steps frames until the condition holds; false when it still fails after the given seconds.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds)
		{
			for (float t = 0; t < seconds; t += FrameTime) { if (condition()) return true; Frame(); }
			return condition();
		}

		// ---- objects ----
		static readonly List<GameObject> all = new List<GameObject>();
		internal static void Register(GameObject go) { all.Add(go); }
		internal static bool InScene(GameObject go) { return !go.destroyed && !go.transform.root.gameObject.isAsset; }
		internal static List<GameObject> SceneObjects() { return all.Where(InScene).ToList(); }
		internal static IEnumerable<Collider> AllColliders()
		{
			foreach (var go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (var c in go.components) if (c is Collider col && !col.destroyed && col.enabled) yield return col;
		}
		internal static bool PathMatches(Transform t, string path)
		{
			var parts = path.Trim('/').Split('/');
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.gameObject.name != parts[i]) return false;
			return !path.StartsWith("/") || t == null;
		}
		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (var c in go.transform.children.ToArray()) foreach (var g in Tree(c.gameObject)) yield return g;
		}
		static IEnumerable<MonoBehaviour> Scripts(GameObject go) { return go.components.OfType<MonoBehaviour>().ToArray(); }
		static bool Live(GameObject go) { return InScene(go) && go.activeInHierarchy; }

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb && Live(c.go)) Wake(mb);
		}
		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (!InScene(go)) return;
			foreach (var g in Tree(go).ToArray())
			{
				if (nowActive && !g.activeInHierarchy) continue;
				foreach (var mb in Scripts(g))
				{
					if (nowActive) Wake(mb);
					else
					{
						if (mb.onEnableSent) { mb.onEnableSent = false; Call(mb, "OnDisable", null, false); }
						StopRoutines(mb);
					}
				}
			}
		}
		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!InScene(mb.go)) return;
			if (mb.enabledValue) Wake(mb);
			else if (mb.onEnableSent) { mb.onEnableSent = false; Call(mb, "OnDisable", null, false); }
		}
		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
			if (mb.enabledValue && !mb.onEnableSent && Live(mb.go) && !mb.destroyed) { mb.onEnableSent = true; Call(mb, "OnEnable", null, false); }
		}
		internal static void KeepOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.go;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}
		/// <summary>Calls the most-derived method of that name, as Unity's messages do; an exception is logged and
		/// kept (EngineHost.Exceptions), and the frame goes on.</summary>
		internal static void Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			var m = Method(mb.GetType(), name);
			if (m == null) return;
			var ps = m.GetParameters();
			try
			{
				var result = m.Invoke(mb, ps.Length == 0 ? null : new[] { hasArg || arg != null ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
				// A Start returning IEnumerator runs as a coroutine, as in Unity; Awake returning
				// one is run the same way here, whereas Unity refuses a coroutine Awake with an
				// error.
				if (result is IEnumerator e && (name == "Start" || name == "Awake" || name == "OnEnable")) StartRoutine(mb, e);
			}
			catch (TargetInvocationException ex)
			{
				Exceptions.Add(ex.InnerException);
				Write("Exception", ex.InnerException);
			}
		}
		internal static void Send(GameObject go, string name, object arg, bool hasArg)
		{
			foreach (var mb in Scripts(go)) if (!mb.destroyed) Call(mb, name, arg, hasArg);
		}
		internal static void Write(string kind, object message)
		{
			string line = kind == "Log" ? Convert.ToString(message) : kind + ": " + message;
			lock (Log) Log.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		// ---- coroutines and invokes ----
		static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine(owner, routine);
			routines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopRoutines(MonoBehaviour owner)
		{
			foreach (var co in routines.ToArray()) if (co.owner == (object)owner) { co.done = true; routines.Remove(co); }
		}
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Exceptions.Add(ex); Write("Exception", ex); co.done = true; break; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				var cur = top.Current;
				if (cur is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingFor = cur;
				co.yieldedFrame = Time.frameCount;
				if (cur is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return;
			}
			routines.Remove(co);
		}
		static bool Ready(Coroutine co)
		{
			switch (co.waitingFor)
			{
				case WaitForSeconds _: return Time.time >= co.resumeAt - 1e-5f;
				case AsyncOperation op: return op.isDone;
				case Coroutine other: return other.done;
				case WWW www: return www.isDone;
				default: return co.yieldedFrame < Time.frameCount;
			}
		}
		class Invocation { public MonoBehaviour owner; public string name; public float at, repeat; }
		static readonly List<Invocation> invokes = new List<Invocation>();
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = mb, name = name, at = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvokes(MonoBehaviour mb) { invokes.RemoveAll(i => i.owner == (object)mb); }

		// ---- destroy ----
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<(Object obj, float at)> timedDestroys = new List<(Object, float)>();
		internal static void QueueDestroy(Object obj, float t)
		{
			if ((object)obj == null) return;
			if (t > 0) timedDestroys.Add((obj, Time.time + t));
			else destroyQueue.Add(obj);
		}
		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var g in Tree(go).Reverse().ToArray()) Dispose(g);
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (obj is Component c && !(c is Transform)) DisposeComponent(c);
			else obj.destroyed = true;
		}
		static void Dispose(GameObject g)
		{
			bool live = Live(g);
			foreach (var c in g.components.ToArray()) if (!(c is Transform)) DisposeComponent(c, live);
			g.transform.destroyed = true;
			g.destroyed = true;
			all.Remove(g);
		}
		static void DisposeComponent(Component c) { DisposeComponent(c, c.go != null && Live(c.go)); }
		static void DisposeComponent(Component c, bool live)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb && InScene(c.go))
			{
				if (mb.onEnableSent && live) Call(mb, "OnDisable", null, false);
				if (mb.awoken) Call(mb, "OnDestroy", null, false);
				StopRoutines(mb);
				CancelInvokes(mb);
			}
			c.destroyed = true;
			c.go?.components.Remove(c);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcRoot = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = CloneTree(srcRoot, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			root.name = srcRoot.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (var g in Tree(root).ToArray())
				if (Live(g)) foreach (var mb in Scripts(g)) Wake(mb);
			return original is GameObject ? root : (Object)map[original];
		}
		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, true) { tag = src.tag };
			go.activeSelfValue = src.activeSelfValue;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				if (c is Behaviour b) ((Behaviour)copy).enabledValue = b.enabledValue;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in src.transform.children)
			{
				var cc = CloneTree(child.gameObject, map);
				cc.isAsset = false;
				cc.transform.SetParent(go.transform, false);
			}
			go.isAsset = false;
			return go;
		}
		// Unity copies what it serialises: public fields and [SerializeField] ones of scripts (all state of engine
		// components); references into the copied hierarchy point at the copies.
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			bool engine = src.GetType().Assembly == typeof(Object).Assembly;
			for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map, engine));
				}
		}
		static object Remap(object v, Dictionary<object, object> map, bool engine)
		{
			if (v == null) return null;
			object m;
			if (map.TryGetValue(v, out m)) return m;
			if (v is Object) return v;
			if (v is Array a && !a.GetType().GetElementType().IsPrimitive)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map, engine), i);
				return copy;
			}
			if (v is Array prim) return prim.Clone();
			var type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var item in (IList)v) list.Add(Remap(item, map, engine));
				return list;
			}
			// A [Serializable] class is rebuilt with every writable field copied, private ones
			// included, where Unity copies only its public and [SerializeField] fields.
			if (!engine && type.IsClass && type.IsSerializable && !(v is string) && !(v is Delegate))
			{
				var copy = Activator.CreateInstance(type, true);
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly) f.SetValue(copy, Remap(f.GetValue(v), map, engine));
				return copy;
			}
			// Any other reference, such as an instance of a class without [Serializable], is
			// shared with the original, where Unity leaves such a field as the clone's own
			// initialiser set it.
			return v;
		}

		// ---- scenes ----
		internal static string pendingLevel;
		static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		internal static AsyncOperation LoadAsync(string name)
		{
			var op = new AsyncOperation { level = name };
			asyncLoads.Add(op);
			return op;
		}
		static void LoadLevelNow(string name)
		{
			foreach (var go in SceneObjects())
				if (go.transform.parent == null && !go.keepOnLoad && !go.destroyed) DestroyNow(go);
			LoadedScenes.Add(name);
			Action build;
			if (scenes.TryGetValue(name, out build)) build();
		}

		// ---- triggers ----
		static readonly HashSet<(Collider, Collider)> triggerPairs = new HashSet<(Collider, Collider)>();
		/// <summary>
		/// Contacts come from overlapping bounds boxes once per rendered frame, after all
		/// FixedUpdate steps, not per physics step as in Unity; a pair with no trigger gets only
		/// OnCollisionEnter, never the OnCollisionStay or OnCollisionExit that Unity also sends.
		/// </summary>
		static void Triggers()
		{
			var cols = AllColliders().ToList();
			var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
			var bounds = cols.Select(c => c.bounds).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					if (bodies[i] == null && bodies[j] == null) continue;
					if (bodies[i] != null && bodies[i] == bodies[j]) continue;
					if (!bounds[i].Intersects(bounds[j])) continue;
					now.Add((cols[i], cols[j]));
				}
			foreach (var pair in now)
			{
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				bool entered = triggerPairs.Remove(pair);
				if (trigger) { Contact(pair.Item1, pair.Item2, entered ? "OnTriggerStay" : "OnTriggerEnter"); }
				else if (!entered) { Contact(pair.Item1, pair.Item2, "OnCollisionEnter"); }
			}
			foreach (var pair in triggerPairs)
				if ((pair.Item1.isTrigger || pair.Item2.isTrigger) && pair.Item1 && pair.Item2) Contact(pair.Item1, pair.Item2, "OnTriggerExit");
			triggerPairs.Clear();
			triggerPairs.UnionWith(now);
		}
		static void Contact(Collider a, Collider b, string message)
		{
			Deliver(a, b, message);
			if (a && b) Deliver(b, a, message);
		}
		static void Deliver(Collider self, Collider other, string message)
		{
			object arg = message == "OnCollisionEnter" ? new Collision(other) : other;
			var targets = new List<GameObject> { self.gameObject };
			var body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
			foreach (var go in targets) if (go && go.activeInHierarchy) Send(go, message, arg, true);
		}

		// ---- the frame ----
		static float fixedTime;
		static void Frame()
		{
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;

			for (int pass = 0; pass < 10; pass++)
			{
				var pending = LiveScripts().Where(mb => !mb.started && mb.enabledValue && mb.awoken).ToList();
				if (pending.Count == 0) break;
				foreach (var mb in pending) if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; Call(mb, "Start", null, false); }
			}
			// Fixed steps catch up with no limit, where Unity caps a frame's catch-up at
			// Time.maximumDeltaTime; with FrameTime 1/30 and fixedDeltaTime 0.02, frames alternate
			// one step (0.02 by 0.033) and two (0.04 and 0.06 by 0.067).
			for (; fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f; fixedTime += Time.fixedDeltaTime) ForEachStarted("FixedUpdate");
			Triggers();
			ForEachStarted("Update");
			foreach (var co in routines.ToArray()) if (!co.done && co.owner && Ready(co)) Advance(co);
			foreach (var inv in invokes.ToArray())
			{
				if (!inv.owner) { invokes.Remove(inv); continue; }
				if (Time.time < inv.at - 1e-5f || !inv.owner.gameObject.activeInHierarchy) continue;
				if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
				Call(inv.owner, inv.name, null, false);
			}
			ForEachStarted("LateUpdate");
			Labels.Clear();
			ForEachStarted("OnGUI");

			foreach (var op in asyncLoads.ToArray())
			{
				// Progress is made up here, 0.3 a frame up to 0.9 (0.3, 0.6, 0.9 over three
				// frames), and the load is queued that frame if activation is allowed and no level
				// is pending; Unity's progress follows the real load.
				op.progressValue = Math.Min(0.9f, op.progressValue + 0.3f);
				if (op.progressValue >= 0.9f && op.allowSceneActivation && pendingLevel == null)
				{
					asyncLoads.Remove(op);
					pendingLevel = op.level;
					op.progressValue = 1f;
					op.done = true;
				}
			}
			foreach (var d in timedDestroys.ToArray()) if (Time.time >= d.at - 1e-5f) { timedDestroys.Remove(d); destroyQueue.Add(d.obj); }
			var queue = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (var obj in queue) DestroyNow(obj);
			if (pendingLevel != null) { var level = pendingLevel; pendingLevel = null; LoadLevelNow(level); }
			Input.EndFrame();
		}
		static List<MonoBehaviour> LiveScripts()
		{
			var l = new List<MonoBehaviour>();
			foreach (var go in SceneObjects()) if (go.activeInHierarchy) l.AddRange(Scripts(go));
			return l;
		}
		static void ForEachStarted(string message)
		{
			foreach (var mb in LiveScripts())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, message, null, false);
		}
	}
}
