// Stand-in for UnityEngine.dll (Unity 4): GameObject, Component, Behaviour and MonoBehaviour.
// Objects hold values; messages, coroutines and invokes are run by EngineHost's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		string _tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false) { foreach (var t in components) AddComponent(t); }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			var tr = new Transform();
			tr.go = this;
			components.Add(tr);
			EngineHost.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return _tag; } set { _tag = value; } }
		public int layer { get; set; }
		public bool CompareTag(string tag) { return _tag == tag; }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { var p = transform.parent; return activeSelfValue && (p == null || p.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) EngineHost.ActivationChanged(this, !was);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			EngineHost.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(EngineHost.FindType(className)); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in components)
				if (!c.destroyed)
					for (var t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() { var l = new List<T>(); Collect(typeof(T), false, true, o => l.Add((T)(object)o)); return l.ToArray(); }
		public Component[] GetComponents(Type type) { var l = new List<Component>(); Collect(type, false, true, l.Add); return l.ToArray(); }
		public T GetComponentInChildren<T>() { var l = GetComponentsInChildren<T>(); return l.Length > 0 ? l[0] : default(T); }
		public Component GetComponentInChildren(Type type) { var l = new List<Component>(); Collect(type, true, false, l.Add); return l.Count > 0 ? l[0] : null; }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(typeof(T), true, includeInactive, o => l.Add((T)(object)o)); return l.ToArray(); }
		public Component[] GetComponentsInChildren(Type type) { var l = new List<Component>(); Collect(type, true, false, l.Add); return l.ToArray(); }
		internal void Collect(Type type, bool children, bool includeInactive, Action<Component> add)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) add(c);
			if (children) foreach (var child in transform.children.ToArray()) child.gameObject.Collect(type, true, includeInactive, add);
		}

		public void SendMessage(string methodName) { EngineHost.Send(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { EngineHost.Send(this, methodName, value, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { EngineHost.Send(this, methodName, value, true); }
		public void SendMessage(string methodName, SendMessageOptions options) { EngineHost.Send(this, methodName, null, false); }
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, false); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, true); }
		void BroadcastMessage(string methodName, object value, bool hasValue)
		{
			if (!activeInHierarchy) return;
			EngineHost.Send(this, methodName, value, hasValue);
			foreach (var child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value, hasValue);
		}

		public static GameObject Find(string name)
		{
			foreach (var go in EngineHost.SceneObjects())
				if (go.activeInHierarchy && EngineHost.PathMatches(go.transform, name)) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (var go in EngineHost.SceneObjects()) if (go.activeInHierarchy && go._tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var l = new List<GameObject>();
			foreach (var go in EngineHost.SceneObjects()) if (go.activeInHierarchy && go._tag == tag) l.Add(go);
			return l.ToArray();
		}

		// Unity 4 shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string tag) { return go.tag == tag; }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { go.BroadcastMessage(methodName, value); }

		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Camera camera { get { return go.camera; } }
		public Light light { get { return go.light; } }
		public GUIText guiText { get { return go.guiText; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour mb && go != null && go.activeInHierarchy) EngineHost.EnabledChanged(mb);
			}
		}
		public bool isActiveAndEnabled { get { return enabledValue && go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableSent;

		public bool useGUILayout { get; set; }
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var routine = (IEnumerator)EngineHost.Call(this, methodName, value, value != null, true);
			return routine == null ? null : EngineHost.StartRoutine(this, routine, methodName);
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void StopCoroutine(string methodName) { EngineHost.StopRoutines(this, c => c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { EngineHost.StopRoutines(this, c => c.Runs(routine)); }
		public void StopCoroutine(Coroutine routine) { EngineHost.StopRoutines(this, c => c == routine); }
		public void StopAllCoroutines() { EngineHost.StopRoutines(this, c => true); }

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineHost.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvokes(this, methodName); }
		public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }
	}
}
