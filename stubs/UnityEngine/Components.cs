// Stand-in for the Unity engine's physics, camera, audio, particles and rendering components.
// They keep their values; Physics2D.cs moves the 2D bodies, and nothing is heard or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force = 0, Impulse = 1 }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float gravityScale { get; set; } = 1f;
		public bool isKinematic { get; set; }

		/// <summary>A force acts over one physics step; an impulse at once.</summary>
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity += force * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
		}
	}

	/// <summary>A shape in the xy plane, scaled by its transform; a trigger reports contacts and stops nothing.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		public Vector2 offset { get; set; }
	}

	public class Collider : Component { }

	public struct Ray
	{
		public Vector3 origin { get; private set; }
		public Vector3 direction { get; private set; }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get { return null; } }
	}

	public static class Physics
	{
		/// <summary>No 3D physics is simulated, so a ray hits nothing.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default(RaycastHit); return false; }
	}

	/// <summary>An orthographic camera looking along z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		public float aspect { get { Rect p = pixelRect; return p.height == 0 ? 1f : p.width / p.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Rect px = pixelRect;
			Vector3 c = transform.position;
			return new Vector3(
				px.x + px.width * 0.5f + (p.x - c.x) / (orthographicSize * aspect) * px.width * 0.5f,
				px.y + px.height * 0.5f + (p.y - c.y) / orthographicSize * px.height * 0.5f,
				p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Rect px = pixelRect;
			Vector3 c = transform.position;
			return new Vector3(
				c.x + (s.x - px.x - px.width * 0.5f) / (px.width * 0.5f) * orthographicSize * aspect,
				c.y + (s.y - px.y - px.height * 0.5f) / (px.height * 0.5f) * orthographicSize,
				c.z + s.z);
		}

		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(s), Vector3.forward); }
	}

	/// <summary>Keeps whether it plays and at what volume; no sound is made.</summary>
	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	/// <summary>Keeps its play state; no particle is simulated.</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public int particleCount { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { particleCount = 0; }
	}

	public struct Particle
	{
		public Vector3 position { get; set; }
		public Vector3 velocity { get; set; }
		public Color color { get; set; }
		public float rotation { get; set; }
	}

	/// <summary>Unity's legacy particles: Emit adds particles, which the script then reads and moves.</summary>
	public class ParticleEmitter : Component
	{
		Particle[] list = new Particle[0];

		public int particleCount { get { return list.Length; } }

		public Particle[] particles
		{
			get { return (Particle[])list.Clone(); }
			set { list = (Particle[])value.Clone(); }
		}

		public void Emit(int count)
		{
			var more = new Particle[list.Length + count];
			list.CopyTo(more, 0);
			for (int i = list.Length; i < more.Length; i++)
				more[i] = new Particle { position = transform.position, color = Color.white };
			list = more;
		}

	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}

	public class Font : Object { }

	public class AnimationCurve { }

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	/// <summary>Keeps the bytes it is given; the size is read from a PNG header.</summary>
	public class Texture2D : Texture
	{
		byte[] data = new byte[0];

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0) return false;
			data = (byte[])bytes.Clone();
			if (bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == (byte)'P')
			{
				width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
				height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
			}
			return true;
		}

		public byte[] EncodeToPNG() { return (byte[])data.Clone(); }
	}
}
