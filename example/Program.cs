// The host's part, on the stand-in engine in stubs/: it builds each scene's objects, feeds clicks,
// collisions and UI messages, runs the frames and prints what happened. Arguments, in order:
// Key=Value (a PlayerPrefs value), a script's name (a scene holding it), click:Name, hit:Tag,
// send:Method.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	static readonly Type[] filled = { typeof(GUITexture), typeof(GUIText), typeof(GameObject), typeof(ParticleSystem), typeof(Transform) };
	static MonoBehaviour script;

	public static void Main(string[] args)
	{
		Host.Reset();
		// Created once for the whole run, as the game's first scene does.
		foreach (string service in new[] { "CallbacksController", "AdManager", "InAppController", "FacebookController", "CoinsAddedPopUp" })
			Build(service);
		foreach (GameObject service in Host.objects)
			Object.DontDestroyOnLoad(service);
		foreach (string arg in args)
			Do(arg);
		foreach (GameObject gameObject in Host.objects)
			Console.WriteLine(Describe(gameObject));
		Console.WriteLine("Time.timeScale=" + Time.timeScale);
		foreach (var pref in PlayerPrefs.All)
			Console.WriteLine("PlayerPrefs " + pref.Key + "=" + pref.Value);
	}

	/// <summary>One argument, then 1.5 seconds of frames.</summary>
	public static void Do(string arg)
	{
		string[] pair = arg.Split('=', 2), step = arg.Split(':', 2);
		if (pair.Length == 2)
		{
			if (int.TryParse(pair[1], out int number))
				PlayerPrefs.SetInt(pair[0], number);
			else
				PlayerPrefs.SetString(pair[0], pair[1]);
			return;
		}
		if (step[0] == "click")
		{
			Rect rect = Host.objects.Find(o => o.name == step[1]).GetComponent<GUITexture>().GetScreenRect();
			Host.Click(new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0));
		}
		else if (step[0] == "hit")
			script.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject(step[1]) { tag = step[1] } });
		else if (step[0] == "send")
			script.gameObject.SendMessage(step[1]);
		else
			Load(arg);
		Host.Frames(1.5f);
	}

	/// <summary>Clears the last scene and builds one of that name holding that script.</summary>
	public static void Load(string scene)
	{
		Host.Clear();
		Application.LoadLevel(scene);
		new GameObject("Main Camera") { tag = "MainCamera" };
		script = Build(scene);
	}

	/// <summary>The script on an object of its name, each public field of the filled types holding an
	/// object named after it (arrays: 16 of them, levels3 for levels[3]).</summary>
	static MonoBehaviour Build(string type)
	{
		var built = (MonoBehaviour)new GameObject(type).AddComponent(Type.GetType(type + ", Game"));
		int cell = 0;
		foreach (FieldInfo field in built.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type kind = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (!filled.Contains(kind))
				continue;
			if (!field.FieldType.IsArray)
			{
				field.SetValue(built, Make(kind, field.Name, ref cell));
				continue;
			}
			Array array = Array.CreateInstance(kind, 16);
			for (int i = 0; i < array.Length; i++)
				array.SetValue(Make(kind, field.Name + i, ref cell), i);
			field.SetValue(built, array);
		}
		return built;
	}

	/// <summary>Each GUITexture gets a cell of its own, 0.21 by 0.16 of the screen, from the second row
	/// up, so that buttons no tween moves don't overlap each other or the tweened ones.</summary>
	static object Make(Type kind, string name, ref int cell)
	{
		var gameObject = new GameObject(name);
		// The code only switches these on.
		if (name == "GameWin" || name == "RatePopUp")
			gameObject.SetActive(false);
		if (kind == typeof(GUITexture))
		{
			gameObject.transform.position = new Vector3(cell % 5 * 0.21f, (1 + cell / 5) * 0.16f, 0);
			cell++;
		}
		return kind == typeof(GameObject) ? gameObject : kind == typeof(Transform) ? gameObject.transform : gameObject.AddComponent(kind);
	}

	static string Describe(GameObject gameObject)
	{
		string line = gameObject.name + " active=" + gameObject.activeInHierarchy;
		GUITexture texture = gameObject.GetComponent<GUITexture>();
		GUIText text = gameObject.GetComponent<GUIText>();
		if (texture)
		{
			Rect rect = texture.GetScreenRect();
			line += $" rect=({rect.x:0.#},{rect.y:0.#},{rect.width:0.#},{rect.height:0.#})";
		}
		if (text)
			line += " text=\"" + text.text + "\"";
		return line;
	}
}
