// Stand-in for UnityEngine.dll (Unity 4): Object, the script attributes and Debug.
// Plain .NET code written from the game's calls; the engine's behaviour lives in EngineHost.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;
		static int nextId;
		readonly int id = ++nextId;

		public string name
		{
			get { return this is Component c && c.go != null ? c.go.name : _name; }
			set { if (this is Component c && c.go != null) c.go.name = value; else _name = value; }
		}
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return id; }

		// Unity's null check: a destroyed object compares equal to null.
		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { EngineHost.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DontDestroyOnLoad(Object target) { EngineHost.KeepOnLoad(target); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineHost.Clone(original, position, rotation); }

		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in EngineHost.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (var c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			}
			return found.ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { var all = FindObjectsOfType<T>(); return all.Length > 0 ? all[0] : null; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	/// <summary>
	/// The required type is not stored, so nothing can read it here; Unity instead adds the named
	/// component whenever this script is added to a GameObject.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	// Debug: the engine console. Lines are kept (EngineHost.Log) and echoed when EngineHost.Echo is set.
	public static class Debug
	{
		public static void Log(object message) { EngineHost.Write("Log", message); }
		public static void LogWarning(object message) { EngineHost.Write("Warning", message); }
		public static void LogError(object message) { EngineHost.Write("Error", message); }
		public static void LogException(Exception exception) { EngineHost.Write("Exception", exception); }
	}
}
