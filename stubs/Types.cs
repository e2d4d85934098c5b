// Stand-in for the Unity engine (not the engine itself): values, time, input, screen and camera,
// physics queries, rendering and sound placeholders, saved preferences and the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static bool operator ==(Vector3 a, Vector3 b) { var d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	public enum SystemLanguage { English, Korean }

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set => rng = new System.Random(value); }
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		/// <summary>The int form excludes its maximum.</summary>
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
	}

	/// <summary>Input of the current frame, set by the host and cleared after the frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static KeyCode keyUp;
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
		/// <summary>
		/// Only button 0 is ever reported down in this stub, while Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		internal static void Clear() { touches = new Touch[0]; mouseDown = false; keyUp = KeyCode.None; }
	}

	public static class Screen
	{
		public static int width = 480, height = 800, sleepTimeout;
		/// <summary>
		/// The fullscreen flag is ignored in this stub, unlike Unity, which switches fullscreen
		/// mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
		float halfWidth => orthographicSize * Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 p)
		{
			var c = transform.position;
			return new Ray(new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - c.x) / halfWidth / 2 * Screen.width + Screen.width / 2f,
				(p.y - c.y) / orthographicSize / 2 * Screen.height + Screen.height / 2f, p.z - c.z);
		}
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		Vector3 min => transform.position - size * 0.5f;
		Vector3 max => transform.position + size * 0.5f;

		internal bool Overlaps(Collider o) =>
			min.x <= o.max.x && o.min.x <= max.x && min.y <= o.max.y && o.min.y <= max.y && min.z <= o.max.z && o.min.z <= max.z;

		internal bool Under(Ray r) =>
			min.x <= r.origin.x && r.origin.x <= max.x && min.y <= r.origin.y && r.origin.y <= max.y && max.z >= r.origin.z;

		internal float Near => min.z;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest active collider under the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit
			{
				collider = Engine.components.OfType<Collider>().Where(c => c.gameObject.live && c.Under(ray))
					.OrderBy(c => c.Near).FirstOrDefault()
			};
			return hit.collider != null;
		}
	}

	/// <summary>A named placeholder: no image ships.</summary>
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Clone()
		{
			var c = (Renderer)base.Clone();
			c.material = material.Copy();
			return c;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleEmitter : Component
	{
		public Vector3 localVelocity;
	}

	/// <summary>A named placeholder: no sound ships.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool mute, loop;
		public AudioClip clip;

		/// <summary>Prints the clip's name while sound is on.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume > 0) Console.WriteLine("sound: " + clip?.name);
		}

		/// <summary>
		/// A muted source still prints its clip in this stub, unlike Unity, where mute silences it.
		/// </summary>
		public void Play() => PlayClipAtPoint(clip, transform.position);
	}

	public static class Resources
	{
		/// <summary>Finds nothing: no assets ship.</summary>
		public static Object Load(string path) => null;
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Only English or Korean comes back in this stub, chosen from LANG, while Unity reports
		/// the device's language from many more values.
		/// </summary>
		public static SystemLanguage systemLanguage =>
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ko") ? SystemLanguage.Korean : SystemLanguage.English;

		/// <summary>Loads scene n at the end of the frame.</summary>
		public static void LoadLevel(int n) => Engine.levelToLoad = n;

		/// <summary>Prints the address; nothing is fetched.</summary>
		public static void OpenURL(string url) => Console.WriteLine("open: " + url);
	}

	/// <summary>Kept in memory and written to a file on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string file;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) Load(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt");
				return values;
			}
		}

		/// <summary>Reads the saved values from a file, as at a program's start.</summary>
		public static void Load(string path)
		{
			file = path;
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var f = line.Split('\t');
				values[f[0]] = f[1] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
			}
		}

		static void Save() =>
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));

		static void Set(string key, object value) { Values[key] = value; Save(); }
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => Set(key, value);
		public static string GetString(string key) => Values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetString(string key, string value) => Set(key, value);
	}
}
