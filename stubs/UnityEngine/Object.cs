// Stand-in for the Unity engine (not Unity's code): its object model, only as far as the game's
// scripts and the example use it. Components live on GameObjects; Awake runs when a component is
// added, and Host runs Start, Update and the Invokes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		/// <summary>False when null or destroyed, as `if (AdManager.instance)` needs.</summary>
		public static implicit operator bool(Object target) => target != null && !target.destroyed;

		public static void Destroy(Object target)
		{
			target.destroyed = true;
			if (target is GameObject gameObject)
			{
				Host.objects.Remove(gameObject);
				foreach (Component component in gameObject.components)
					component.destroyed = true;
			}
			else if (target is Component component)
				component.gameObject.components.Remove(component);
		}

		/// <summary>Keeps the object through Host.Clear, as scene loads keep it in Unity.</summary>
		public static void DontDestroyOnLoad(Object target) => Host.kept.Add(target);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Calls the named method after the given seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeInHierarchy => active && this;
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Host.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method, with the value where it takes one, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				Host.Call(component, methodName, value);
		}

		public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>No parents here, so the local rotation is the rotation.</summary>
		public Quaternion localRotation { get => rotation; set => rotation = value; }
	}
}
