// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts call, in their Unity 4 form.
// Host runs their messages. Rotations are kept as Euler angles, and a parent's rotation does not
// move its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Each GameObject creates its own Transform, joins Host.scene when constructed and keeps its
	/// components in a list. Destruction sets destroyed flags, so references then compare equal to
	/// null. Transform works out position, scale and rotation along the parent chain on every read.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		public string name { get; set; }

		// As in Unity, a destroyed object equals null and tests false.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>
		/// Removal takes effect at once, so the object equals null straight after the call, unlike
		/// Unity, which destroys at the end of the current frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject go)
				go.Remove();
			else if (o is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object o)
		{
			(o as GameObject ?? (o as Component).gameObject).kept = true;
		}

		public static Object Instantiate(Object original) { return Host.Copy(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Host.Copy(original);
			Transform t = (copy as GameObject)?.transform ?? (copy as Component).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy && Host.scene.Contains(this))
				Host.Awaken(b);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string className) { return GetComponent(Host.FindType(className)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponentsInChildren<T>()
		{
			if (!activeInHierarchy)
				return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Host.Call(b, methodName, value);
		}

		/// <summary>
		/// A tag that is not defined gives null here and an empty array below, unlike Unity, where
		/// both calls throw for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		internal void Remove()
		{
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Remove();
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			transform.parent?.children.Remove(transform);
			Host.scene.Remove(this);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

		public Renderer renderer { get { return owner.renderer; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		[NonSerialized] private Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : Quaternion.Euler(parent.rotation.eulerAngles + localRotation.eulerAngles); }
			set { localRotation = parent == null ? value : Quaternion.Euler(value.eulerAngles - parent.rotation.eulerAngles); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }

		public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 d = p - position, s = lossyScale;
			return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
		}
	}
}
