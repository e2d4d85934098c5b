// The host: a small console program that plays the part of the Unity player. It loads the
// scenes from its scene table and plays them from commands typed one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	public static void Start(int scene)
	{
		Engine.Reset();
		Engine.buildScene = Scenes.Build;
		Engine.LoadLevel(scene);
	}

	/// <summary>Plays one command: wait, tap, click, key escape, press, pause or show.</summary>
	public static void Do(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		System.Action events = null;
		switch (w[0])
		{
			case "wait":
				Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
				return;
			case "tap":
			case "click":
				var target = GameObject.FindWithTag(w[1]);
				if (target == null) { Console.WriteLine("nothing tagged " + w[1]); return; }
				var point = Camera.main.WorldToScreenPoint(target.transform.position);
				if (w[0] == "tap") Input.touches = new[] { new Touch { position = point, phase = TouchPhase.Began } };
				else { Input.mousePosition = point; Input.mouseDown = true; }
				break;
			case "key":
				Input.keyUp = KeyCode.Escape;
				break;
			case "press":
				events = () =>
				{
					var receiver = GameObject.Find(w[1]);
					if (receiver == null) Console.WriteLine("nothing named " + w[1]);
					else receiver.SendMessage(w[2]);
				};
				break;
			case "pause":
				events = () => Engine.Broadcast("OnApplicationPause", true);
				break;
			case "show":
				Show();
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		Engine.Frame(events);
	}

	/// <summary>Prints each active object with a renderer or a text, and the camera size.</summary>
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + ", camera size " +
			Camera.main?.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (var go in Engine.Scene)
		{
			var r = go.renderer;
			var text = go.GetComponent<TextMesh>();
			if (r == null && text == null) continue;
			Console.WriteLine("  " + go.name + " " + go.transform.position +
				(r != null ? " " + r.material.mainTexture?.name + " alpha " + r.material.color.a.ToString("0.00", CultureInfo.InvariantCulture) : "") +
				(text != null ? " \"" + text.text + "\"" : ""));
		}
	}
}
