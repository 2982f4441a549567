// Stand-in for the Unity engine's devices and assets: renderers, sprites, textures, audio, Resources, 2D physics queries and WWWForm. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		private Vector3[] mPositions = new Vector3[0];
		public bool useWorldSpace = true;
		public Color startColor = Color.white;
		public Color endColor = Color.white;

		public int numPositions {
			get { return mPositions.Length; }
			set { Array.Resize (ref mPositions, value); }
		}

		public void SetPosition (int index, Vector3 position) { mPositions [index] = position; }
		public Vector3 GetPosition (int index) { return mPositions [index]; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Never gives null. Any name makes a new shader, unlike Unity, which returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find (string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Material (Shader shader) { this.shader = shader; name = shader != null ? shader.name : string.Empty; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public float pixelsPerUnit = 100f;

		public Bounds bounds { get { return new Bounds (Vector3.zero, new Vector3 (texture.width / pixelsPerUnit, texture.height / pixelsPerUnit, 0f)); } }
	}

	public enum TextureFormat { ARGB32, RGB24, RGBA32 }

	public class Texture2D : Object
	{
		private readonly int mWidth, mHeight;
		private byte[] mFile;

		public Texture2D (int width, int height) { mWidth = width; mHeight = height; }
		/// <summary>
		/// The format and mip chain are ignored here; only the size is kept.
		/// </summary>
		public Texture2D (int width, int height, TextureFormat format, bool mipChain) : this (width, height) { }

		internal Texture2D (byte[] png) : this (ReadBigEndian (png, 16), ReadBigEndian (png, 20)) { mFile = png; }

		public int width { get { return mWidth; } }
		public int height { get { return mHeight; } }

		/// <summary>Reading the screen gives blank pixels: nothing is rendered here.</summary>
		public void ReadPixels (Rect source, int destX, int destY) { mFile = null; }

		public void Apply () { }

		/// <summary>The loaded file, or a blank (white) image of this size.</summary>
		public byte[] EncodeToPNG ()
		{
			if (mFile != null)
				return mFile;
			var raw = new MemoryStream ();
			for (int y = 0; y < mHeight; y++) {
				raw.WriteByte (0);
				for (int x = 0; x < mWidth * 3; x++)
					raw.WriteByte (255);
			}
			var png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream ();
			WriteBigEndian (header, mWidth);
			WriteBigEndian (header, mHeight);
			header.Write (new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
			WriteChunk (png, "IHDR", header.ToArray ());
			var packed = new MemoryStream ();
			using (var z = new ZLibStream (packed, CompressionLevel.Optimal, true))
				raw.WriteTo (z);
			WriteChunk (png, "IDAT", packed.ToArray ());
			WriteChunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		private static void WriteChunk (Stream s, string type, byte[] data)
		{
			WriteBigEndian (s, data.Length);
			var body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++)
				body [i] = (byte)type [i];
			Array.Copy (data, 0, body, 4, data.Length);
			s.Write (body, 0, body.Length);
			WriteBigEndian (s, (int)Crc (body));
		}

		private static uint Crc (byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data) {
				c ^= b;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c ^ 0xFFFFFFFF;
		}

		private static void WriteBigEndian (Stream s, int v)
		{
			s.WriteByte ((byte)(v >> 24));
			s.WriteByte ((byte)(v >> 16));
			s.WriteByte ((byte)(v >> 8));
			s.WriteByte ((byte)v);
		}

		private static int ReadBigEndian (byte[] b, int at) { return b.Length < at + 4 ? 0 : (b [at] << 24) | (b [at + 1] << 16) | (b [at + 2] << 8) | b [at + 3]; }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Keeps what it is told; plays nothing.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Once set by Play, isPlaying stays true until Stop, since no clip ever ends here.
		/// PlayOneShot does nothing at all.
		/// </summary>
		public void Play () { isPlaying = clip != null; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip oneShot) { }
	}

	/// <summary>Files under Resources/ beside the assembly.</summary>
	public static class Resources
	{
		public static T Load<T> (string path) where T : Object
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path) ?? string.Empty);
			if (!Directory.Exists (dir))
				return null;
			string[] files = Directory.GetFiles (dir, Path.GetFileName (path) + ".*");
			if (files.Length == 0)
				return null;
			string name = Path.GetFileName (path);
			if (typeof (T) == typeof (AudioClip))
				return (T)(Object)new AudioClip { name = name };
			var texture = new Texture2D (File.ReadAllBytes (files [0])) { name = name };
			if (typeof (T) == typeof (Texture2D))
				return (T)(Object)texture;
			if (typeof (T) == typeof (Sprite))
				return (T)(Object)new Sprite { name = name, texture = texture };
			// Any type other than AudioClip, Texture2D or Sprite gives null here, even when a
			// matching file exists.
			return null;
		}
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;

		public virtual Bounds bounds { get { return new Bounds (transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		/// <summary>
		/// Rotation is not applied: the box stays axis-aligned at its scaled size, while Unity's
		/// bounds enclose the rotated box.
		/// </summary>
		public override Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds (transform.position + new Vector3 (offset.x * s.x, offset.y * s.y, 0f), new Vector3 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y), 0f));
			}
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>
		/// A zero-length cast: every active, enabled collider on a layer of the mask whose bounds hold
		/// the origin.
		/// </summary>
		public static RaycastHit2D[] RaycastAll (Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -5)
		{
			var hits = new List<RaycastHit2D> ();
			foreach (GameObject go in EngineHost.SceneObjects)
				if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
					foreach (Collider2D c in go.GetComponents<Collider2D> ())
						if (c.enabled && c.bounds.Contains (origin))
							hits.Add (new RaycastHit2D { collider = c });
			return hits.ToArray ();
		}
	}

	/// <summary>Form data for a web request; keeps what was added.</summary>
	public class WWWForm
	{
		public readonly Dictionary<string, string> fields = new Dictionary<string, string> ();
		public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]> ();

		public void AddField (string fieldName, string value) { fields [fieldName] = value; }
		/// <summary>
		/// The file name is dropped; only the bytes are kept under the field name.
		/// </summary>
		public void AddBinaryData (string fieldName, byte[] contents, string fileName) { files [fieldName] = contents; }
	}
}
