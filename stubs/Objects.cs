// Stand-in for the Unity engine (not the engine itself): objects, components, behaviours and
// transforms, with only the members the game's scripts call and the little the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The object itself, or a component's object.</summary>
		static GameObject Of(Object obj) => obj as GameObject ?? (obj as Component)?.gameObject;

		public static Object Instantiate(Object original)
		{
			var source = Of(original);
			// The copy keeps the original's name in this stub, unlike Unity, which adds "(Clone)"
			// to it.
			var copy = source.Copy(null);
			if (original is GameObject) return copy;
			return copy.components[source.components.IndexOf((Component)original)];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			// The rotation argument is ignored in this stub, unlike Unity, which gives the copy
			// that rotation.
			Of(copy).transform.position = position;
			return copy;
		}

		/// <summary>Takes effect at the end of the frame, children included.</summary>
		public static void Destroy(Object obj)
		{
			var go = Of(obj);
			if (go != null && !Engine.destroyQueue.Contains(go)) Engine.destroyQueue.Add(go);
		}

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, destroyed;

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			inScene = true;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
			if (parent != null) transform.SetParent(parent.transform);
		}

		public bool activeInHierarchy =>
			active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool live => inScene && activeInHierarchy;

		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponentInChildren(Type type) =>
			GetComponent(type) ?? transform.children.Select(c => c.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (inScene) Engine.components.Add(c);
		}

		/// <summary>Keeps the object and its children out of the scene, to be copied only.</summary>
		public GameObject AsPrefab()
		{
			inScene = false;
			Engine.objects.Remove(this);
			foreach (var c in components) Engine.components.Remove(c);
			foreach (var child in transform.children) child.gameObject.AsPrefab();
			return this;
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			if (!state) Engine.StopRoutines(this);
			foreach (var child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(c, methodName, value);
		}

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name, parent?.gameObject) { tag = tag, active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (var c in components.Skip(1)) copy.Attach(c.Clone());
			foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}

		static IEnumerable<GameObject> Live => Engine.objects.Where(o => o.live);
		public static GameObject Find(string name) => Live.FirstOrDefault(o => o.name == name);
		/// <summary>
		/// A tag not defined in the project gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Live.FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Clone()
		{
			var c = (MonoBehaviour)base.Clone();
			c.awoken = c.started = false;
			return c;
		}

		/// <summary>Calls the named method, public or not; an IEnumerator it returns runs as a coroutine.</summary>
		public void StartCoroutine(string methodName) => Engine.Call(this, methodName, null);

		public void StartCoroutine(IEnumerator routine) => Engine.Run(new Engine.Routine { owner = this, body = routine });

		public void Invoke(string methodName, float time) =>
			Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.now + time });
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>World position: a child moves with its parent.</summary>
		public Vector3 position
		{
			// Only the parent's position is added in this stub, while Unity also applies the
			// parent's rotation and scale.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			if (p != null && !p.gameObject.inScene) gameObject.AsPrefab();
		}

		public void Translate(Vector3 translation) => position = position + translation;
		public void Rotate(Vector3 angles) => eulerAngles = eulerAngles + angles;
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	}
}
