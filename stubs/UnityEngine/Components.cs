// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the game's
// scripts use. No renderer and no sound device: they keep their values and do no drawing or playing.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// Orthographic, looking along +z: pixels map linearly onto the world around the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 at = transform.position;
			return new Vector3(at.x + (position.x - Screen.width / 2f) * unit, at.y + (position.y - Screen.height / 2f) * unit, at.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), new Vector3(0f, 0f, 1f));
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void Play() => isPlaying = true;

		public void Pause() => isPlaying = false;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animation : Behaviour
	{
		public bool Play(string animation) => true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

		// A body of mass 1: a force acts over one physics step, an impulse at once.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime;

		// Rotation is not modelled here.
		public void AddTorque(float x, float y, float z)
		{
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	// A box around the object's position.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		public Bounds bounds => new Bounds(transform.position, size);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
