// Plain stand-in for the Unity engine's built-in components, assets and immediate-mode GUI, with
// only the members that the game calls. Nothing is drawn or heard. It is not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual float Radius { get { return 0; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float Radius { get { return radius; } }
	}

	public static class Physics
	{
		// Colliders of active objects whose sphere reaches within radius of position.
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			var found = new List<Collider> ();
			foreach (Object o in Object.FindObjectsOfType (typeof(Collider))) {
				var c = (Collider)o;
				if (Vector3.Distance (position, c.transform.position) <= radius + c.Radius)
					found.Add (c);
			}
			return found.ToArray ();
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float playingUntil;

		// True while a clip played here has time left.
		public bool isPlaying { get { return Time.time < playingUntil; } }

		public void Play ()
		{
			if (clip)
				PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip clip)
		{
			if (clip)
				playingUntil = System.Math.Max (playingUntil, Time.time + clip.length);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		public bool Play ()
		{
			return true;
		}

		public bool Play (string animation)
		{
			return true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	// Moves straight toward its destination at its speed each frame; there is no mesh to path on.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public bool autoBraking = true;
		Vector3 target;
		bool hasPath;

		public Vector3 destination {
			get { return target; }
			set {
				target = value;
				hasPath = true;
			}
		}

		// Paths are straight lines, ready as soon as the destination is set.
		public bool pathPending {
			get { return false; }
		}

		public float remainingDistance {
			get { return hasPath ? Vector3.Distance (transform.position, target) : 0; }
		}

		internal override void Tick ()
		{
			float d = remainingDistance;
			if (d > 0)
				transform.position = transform.position + (target - transform.position) * (System.Math.Min (d, speed * Time.deltaTime) / d);
		}
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle ();
	}

	public static class GUI
	{
		static GUISkin current;

		public static GUISkin skin {
			get { return current ?? (current = new GUISkin ()); }
			set { current = value; }
		}

		// Draws nothing; the host reads the frame's labels.
		public static void Label (Rect position, string text)
		{
			Host.Labels.Add (text);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name };
		}
	}
}
