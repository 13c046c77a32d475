// Stand-in for Unity's devices, physics and renderer parts: plain components that keep their state;
// nothing is played, simulated or drawn. Not Unity's code.
namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class Animator : Component {
	}

	public class Canvas : Component {
	}

	public class Rigidbody2D : Component {
		public float mass = 1;
		public float angularVelocity;
		public bool simulated = true;
	}

	public class PolygonCollider2D : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// The host hands one to OnCollisionEnter2D when it reports a contact.
	/// </summary>
	public class Collision2D {
		public GameObject gameObject;
	}

	public class Mesh : Object {
		public Bounds bounds;
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Material : Object {
	}

	public class MeshRenderer : Component {
		public Material material;
	}
}

namespace UnityEngine.UI {

	public class Image : Component {
		public float fillAmount = 1;
	}

	public class Text : Component {
		public string text;
	}
}
