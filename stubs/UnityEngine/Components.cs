// Stand-in for the Unity engine, which can't be had here: screen elements, sound, look and camera.
// Nothing is drawn or heard; each keeps the state that the scripts set and read.
using System;
using System.Linq;

namespace UnityEngine
{
	public sealed class GUITexture : Component
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect pixelInset;

		/// <summary>The element's screen rect: its position in viewport units times the screen
		/// size, plus pixelInset.</summary>
		public Rect screenRect
		{
			get
			{
				return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y,
					pixelInset.width, pixelInset.height);
			}
		}

		/// <summary>Whether the screen point lies in the element's rect, whatever its alpha.</summary>
		public bool HitTest(Vector2 point)
		{
			var rect = screenRect;
			return point.x >= rect.x && point.x < rect.x + rect.width && point.y >= rect.y && point.y < rect.y + rect.height;
		}
	}

	public sealed class GUIText : Component
	{
		public Vector2 pixelOffset;
	}

	public sealed class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public sealed class Material
	{
		public Shader shader = Shader.Find("Diffuse");

		public Color color = new Color(1, 1, 1, 1);
	}

	public sealed class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>A perspective camera looking along its forward axis, 60 degrees high.</summary>
	public sealed class Camera : Component
	{
		private const float fieldOfView = 60;

		public static Camera main
		{
			get { return FindObjectsOfType<Camera>().FirstOrDefault(); }
		}

		/// <summary>The ray from the camera's position through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Screen.height / 2f, slope = MathF.Tan(fieldOfView * MathF.PI / 360) / half;
			var direction = new Vector3((position.x - Screen.width / 2f) * slope, (position.y - half) * slope, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}
}
