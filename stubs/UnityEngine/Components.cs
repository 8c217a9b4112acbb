// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): the components the game's scripts use.
// There is no renderer: UI holds its values, GUI records what OnGUI draws, sounds say that they play.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string _text = "";
		public Color color = Color.black;
		public string text
		{
			get => _text;
			set { if (_text == value) return; _text = value; Engine.TextChanged?.Invoke(this); }
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) => listeners.Add(call);
			public void Invoke() { foreach (Action call in listeners.ToList()) call(); }
		}
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class InputField : Behaviour
	{
		public class SubmitEvent
		{
			readonly List<Action<string>> listeners = new List<Action<string>>();
			public void AddListener(Action<string> call) => listeners.Add(call);
			public void Invoke(string text) { foreach (Action<string> call in listeners.ToList()) call(text); }
		}
		public string text = "";
		public SubmitEvent onEndEdit = new SubmitEvent();
	}
}

namespace UnityEngine
{
	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture?.name ?? "" };
	}

	public enum TextureFormat { RGB24, ARGB32 }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		/// <summary>Reads a PNG's size from its header; other data gives Unity's 8x8 "missing" texture.</summary>
		internal static Texture2D FromImage(byte[] data, string name)
		{
			bool png = data != null && data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			return new Texture2D(png ? BigEndian(data, 16) : 8, png ? BigEndian(data, 20) : 8) { name = name };
		}
		static int BigEndian(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

		/// <summary>A real PNG of the texture's size; its pixels are blank, as nothing is rendered.</summary>
		public byte[] EncodeToPNG()
		{
			var ms = new MemoryStream();
			ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(ms, "IHDR", Be(width).Concat(Be(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true)) z.Write(new byte[(width * 3 + 1) * height]);
			Chunk(ms, "IDAT", raw.ToArray());
			Chunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}
		static byte[] Be(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = type.Select(c => (byte)c).Concat(data).ToArray();
			uint crc = 0xffffffff;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(Be(data.Length)); s.Write(body); s.Write(Be((int)~crc));
		}
	}

	/// <summary>Immediate-mode GUI: records what OnGUI draws this frame, so that a host can print it.</summary>
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();
		public static Color contentColor = Color.white;
		static void Draw(string text) { if (!string.IsNullOrEmpty(text)) drawn.Add(text.Trim()); }
		public static void Box(Rect position, string text) => Draw(text);
		public static void Label(Rect position, string text) => Draw(text);
		public static bool Button(Rect position, string text) { Draw("[" + text + "]"); return false; }
		public static string TextArea(Rect position, string text, int maxLength = -1) { Draw(text); return text; }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool playback;
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		public void StartPlayback() => playback = true;
		public void StopPlayback() => playback = false;
	}

	public class AudioSource : Behaviour
	{
		public bool mute, isPlaying;
		public void Play()
		{
			isPlaying = true;
			Debug.Log("[sound] " + name + (mute ? " (muted)" : "") + (AudioListener.pause ? " (paused)" : ""));
		}
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		/// <summary>An orthographic 2D camera: screen pixels to world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f, mass = 1f;
		internal Vector2 force;
		/// <summary>As ForceMode2D.Force: the force acts over the next fixed step.</summary>
		public void AddForce(Vector2 f) => force += f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1f, 1f);
		internal bool Overlaps(Collider2D o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
		}
	}

	public class Collision2D { }

	public class PhysicsMaterial2D : Object
	{
		public float bounciness, friction;
	}
}
