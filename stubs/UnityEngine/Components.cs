// Stand-in for the Unity engine (not rebuilt): cameras, audio and rendering components. Nothing is
// drawn and no sound comes out; cameras map points between world, viewport and screen.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Orthographic, looking down -z from its position.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		/// <summary>
		/// The enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject obj = Engine.scene.Find(item => item.activeInHierarchy && item.CompareTag("MainCamera")
					&& item.GetComponent<Camera>() != null && item.GetComponent<Camera>().enabled);
				return obj == null ? null : obj.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// None renders here.
		/// </summary>
		public static Camera current
		{
			get { return null; }
		}

		private Vector3 Size()
		{
			float height = 2 * orthographicSize;
			return new Vector3(height * Screen.width * rect.width / (Screen.height * rect.height), height, 1);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			Vector3 size = Size();
			return new Vector3(offset.x / size.x + 0.5f, offset.y / size.y + 0.5f, offset.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 size = Size();
			return transform.position + new Vector3((position.x - 0.5f) * size.x, (position.y - 0.5f) * size.y, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>
	/// A device: no sound comes out. Each play and stop prints a line; it is playing until its
	/// clip's length has played.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		private float end = -1;

		public bool isPlaying
		{
			get { return Time.time < end; }
		}

		public void Play()
		{
			PlayDelayed(0);
		}

		public void PlayDelayed(float delay)
		{
			end = Time.time + delay + clip.length;
			Console.WriteLine("Sound play " + name + " at volume " + volume.ToString("0.###") + (delay > 0 ? " after " + delay + " s" : ""));
		}

		public void Stop()
		{
			end = -1;
			Console.WriteLine("Sound stop " + name + " at volume " + volume.ToString("0.###"));
		}
	}

	/// <summary>
	/// A blank placeholder.
	/// </summary>
	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
		public Texture2D mainTexture;

		public Material()
		{
		}

		public Material(Material source)
		{
			mainTexture = source.mainTexture;
		}
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}
