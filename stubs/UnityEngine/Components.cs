// Stand-in for the Unity engine's built-in components (not Unity's code): bodies, colliders,
// renderers, particles, audio and the uGUI parts. They hold their values; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Mass 1, no gravity: Host moves the object by its velocity each fixed step.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		/// <summary>
		/// Velocity changes at once by force times the fixed step, as for mass 1; Unity's default
		/// mode instead applies force divided by mass in the next physics step.
		/// </summary>
		public void AddForce(Vector2 force) { velocity += force * Time.fixedDeltaTime; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public struct ContactPoint2D
	{
		public Vector2 normal;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; private set; }
		public ContactPoint2D[] contacts { get; private set; }
		internal Collision2D(GameObject other, Vector2 normal)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint2D { normal = normal } };
		}
	}

	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Gives a new shader for any name; Unity gives null when no shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public Material material;
		public Vector3[] positions = new Vector3[0];
		public float startWidth, endWidth;
		public Color startColor, endColor;
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public float emissionRate = 10;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		/// <summary>
		/// isPlaying stays true; in Unity it turns false once a clip that doesn't loop has ended.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
