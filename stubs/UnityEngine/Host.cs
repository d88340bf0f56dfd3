// Stand-in for the Unity engine's player loop (not Unity's code): it holds the live objects, runs
// the frames on scaled time and takes the host's clicks.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Object> kept = new HashSet<Object>();
		internal static readonly List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static Vector3? click;

		/// <summary>A click at this screen point, seen by the scripts in the next frame.</summary>
		public static void Click(Vector3 point) => click = point;

		/// <summary>Runs frames of 20 ms for this many seconds.</summary>
		public static void Frames(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds * 50); frame++)
				Step(0.02f);
		}

		/// <summary>One frame: Start once, then Update, on the scripts of active objects, then the due Invokes.</summary>
		static void Step(float seconds)
		{
			Time.time += seconds * Time.timeScale;
			Input.down = click != null;
			Input.mousePosition = click ?? Input.mousePosition;
			click = null;
			foreach (GameObject gameObject in objects.ToArray())
				foreach (Component component in gameObject.components.ToArray())
					if (component is MonoBehaviour script && script && gameObject.activeInHierarchy)
					{
						if (!script.started)
						{
							script.started = true;
							Call(script, "Start");
						}
						Call(script, "Update");
					}
			foreach (var call in invokes.FindAll(call => call.due <= Time.time))
			{
				invokes.Remove(call);
				if (call.script)
					Call(call.script, call.method);
			}
			Input.down = false;
		}

		/// <summary>Calls the named method, public or not, where the component has it.</summary>
		internal static void Call(Component component, string method, object value = null)
		{
			MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			info?.Invoke(component, info.GetParameters().Length == 0 ? null : new[] { value });
		}

		/// <summary>Ends the scene: destroys every object not kept.</summary>
		public static void Clear()
		{
			foreach (GameObject gameObject in objects.ToArray())
				if (!kept.Contains(gameObject))
					Object.Destroy(gameObject);
			invokes.RemoveAll(call => !call.script);
		}

		/// <summary>A fresh start: no objects, saved values or time.</summary>
		public static void Reset()
		{
			kept.Clear();
			Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.time = 0;
		}
	}
}
