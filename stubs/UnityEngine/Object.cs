// Stand-in for the Unity engine, not the engine itself: objects, components and behaviours that the scripts use.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.Destroy((GameObject)obj, t);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public string name { get; set; } = "New Game Object";
		public Transform transform { get; }

		public GameObject()
		{
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>Like the engine, calls Awake at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Send(component, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var component in components)
				if (component is T found)
					return found;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			var found = GetComponent<T>();
			foreach (var child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	/// <summary>Positions add up along the parents; rotation is kept but does not move children.</summary>
	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 eulerAngles { get; set; }

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}

		/// <summary>Keeps the world position, as the engine does.</summary>
		public Transform parent
		{
			get => _parent;
			set
			{
				var world = position;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = world;
			}
		}
	}

	public sealed class Coroutine
	{
		internal string methodName;
		internal IEnumerator routine;
		internal bool stopped;
	}

	/// <summary>Coroutines run to their first yield at once, then one step a frame after Update.</summary>
	public class MonoBehaviour : Component
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(string methodName)
		{
			return Run(methodName, (IEnumerator)Engine.Find(this, methodName).Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Run(null, routine);
		}

		/// <summary>Stops only the coroutines started by that name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (var coroutine in coroutines)
				coroutine.stopped |= coroutine.methodName == methodName;
			coroutines.RemoveAll(c => c.stopped);
		}

		private Coroutine Run(string methodName, IEnumerator routine)
		{
			var coroutine = new Coroutine { methodName = methodName, routine = routine };
			coroutines.Add(coroutine);
			if (!routine.MoveNext())
				coroutines.Remove(coroutine);
			return coroutine;
		}
	}
}
