// Test helper: starts the host at a scene with fresh saved values and reads what it shows.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static StringWriter Out;
	public static string File;

	public static void Start(int scene, string lang = "en_US.UTF-8", params (string key, object value)[] saved)
	{
		PlayerPrefs.Load(File = Path.GetTempFileName());
		foreach (var (key, value) in saved)
			if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
		Environment.SetEnvironmentVariable("LANG", lang);
		main_B.pangtime = false;
		button_callback.backN = 0;
		sound_manger.sound_C = 1;
		UnityEngine.Random.seed = 7;
		Out = new StringWriter();
		Console.SetOut(Out);
		Host.Start(scene);
	}

	public static void Do(params string[] lines)
	{
		foreach (var line in lines) Host.Do(line);
	}

	/// <summary>Puts a copy of a prefab in the round, as its spawner does.</summary>
	public static GameObject Put(GameObject prefab, float x = 0, float y = 3) =>
		(GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

	/// <summary>A finger touches, for one frame, the screen over this object.</summary>
	public static void Tap(GameObject go)
	{
		Input.touches = new[] { new Touch { position = Camera.main.WorldToScreenPoint(go.transform.position), phase = TouchPhase.Began } };
		Engine.Frame();
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	public static string Text(string name) => Get<TextMesh>(name).text;
	public static string Texture(string name) => Find(name).renderer.material.mainTexture.name;

	/// <summary>What was printed since the last call.</summary>
	public static string Printed()
	{
		var s = Out.ToString();
		Out.GetStringBuilder().Clear();
		return s;
	}
}
