// Stand-in for the Unity engine's built-in components and assets: state only, nothing is drawn,
// heard or simulated. AddForce and AddTorque change the velocity by force x 0.02 / mass; the host
// sends the trigger and collision messages itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public static readonly Texture2D whiteTexture = new Texture2D { name = "white" };
	}

	public class Sprite : Object { }

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		private Material instance;
		public Material material
		{
			get { return instance ?? (instance = new Material()); }
			set { instance = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		/// <summary>The line's points, as SetVertexCount and SetPosition leave them.</summary>
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleEmitter : Behaviour
	{
		public bool emit = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		/// <summary>Not a Unity member: every trigger set, in order, for the host to read.</summary>
		[NonSerialized] public readonly List<string> triggers = new List<string>();
		[NonSerialized] private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public class Collider : Behaviour { }

	public class Collider2D : Behaviour { }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity, angularVelocity;
		public void AddForce(Vector3 force) { velocity += force * 0.02f / mass; }
		public void AddTorque(Vector3 torque) { angularVelocity += torque * 0.02f / mass; }
	}

	public class Rigidbody2D : Component
	{
		public float mass = 1;
		public Vector2 velocity;
		public float angularVelocity;
		public void AddForce(Vector2 force) { velocity = (Vector3)velocity + (Vector3)force * (0.02f / mass); }
		public void AddTorque(float torque) { angularVelocity += torque * 0.02f / mass; }
	}

	/// <summary>Sent by the host with OnCollisionEnter and OnCollisionStay, for the other object.</summary>
	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Collision(GameObject other) { gameObject = other; }
	}

	/// <summary>Sent by the host with OnCollisionEnter2D, for the other object.</summary>
	public class Collision2D
	{
		public GameObject gameObject { get; private set; }
		public Collision2D(GameObject other) { gameObject = other; }
	}

	/// <summary>Orthographic: orthographicSize world units from the centre to the top of the screen.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		float unit { get { return orthographicSize * 2 / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x / unit + Screen.width / 2f, d.y / unit + Screen.height / 2f, d.z);
		}

		/// <summary>The ray starts on the camera's plane and looks along +z.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
		}
	}
}
