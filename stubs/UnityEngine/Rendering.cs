// Stand-in for the Unity engine, not the engine itself: renderers, sprites, particles and the camera. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material
	{
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Color GetColor(string name) => colors.TryGetValue(name, out var color) ? color : default;
		public void SetColor(string name, Color color) => colors[name] = color;
	}

	public class Texture2D : Object
	{
		/// <summary>
		/// Width and height are ignored and no pixels are kept, unlike Unity's Texture2D, which
		/// allocates a texture of that size.
		/// </summary>
		public Texture2D(int width, int height)
		{
		}
	}

	public class Sprite : Object
	{
		public Bounds bounds { get; private set; }
		public Rect textureRect { get; private set; }

		/// <summary>At 100 pixels a unit, with the bounds around the pivot.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			var size = new Vector3(rect.width / 100f, rect.height / 100f, 0f);
			var center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f);
			return new Sprite { bounds = new Bounds(center, size), textureRect = rect };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class ParticleSystem : Component
	{
		private bool emissionEnabled;

		public bool isPlaying { get; private set; }
		public EmissionModule emission => new EmissionModule(this);
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;

		/// <summary>A handle: setting it changes the particle system.</summary>
		public struct EmissionModule
		{
			private readonly ParticleSystem system;

			internal EmissionModule(ParticleSystem system)
			{
				this.system = system;
			}

			public bool enabled
			{
				get => system.emissionEnabled;
				set => system.emissionEnabled = value;
			}
		}
	}

	/// <summary>An orthographic camera of size 5 and aspect 16:9.</summary>
	public class Camera : Component
	{
		private const float HalfHeight = 5f, HalfWidth = HalfHeight * 16f / 9f;

		/// <summary>
		/// Unity's Camera.main returns the first enabled camera tagged MainCamera; this stub
		/// ignores tags and returns the first Camera component found on any object, or null.
		/// </summary>
		public static Camera main => Engine.objects.SelectMany(o => o.components).OfType<Camera>().FirstOrDefault();

		public Vector3 WorldToViewportPoint(Vector3 point)
		{
			var offset = point - transform.position;
			return new Vector3(offset.x / HalfWidth / 2f + 0.5f, offset.y / HalfHeight / 2f + 0.5f, offset.z);
		}
	}
}
