// Stand-in for the Unity engine's rendering, sound, GUI and Android bridge, as plain state only:
// nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 v;
			return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		// A material of its own, made on first use.
		public Material material
		{
			get { if (own == null) own = new Material { name = name + " (Instance)" }; return own; }
			set { own = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public bool ignoreListenerVolume;
		public bool isPlaying { get; private set; }
		// The one-shots played so far (not Unity API: for the host).
		public int oneShots;

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			oneShots++;
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		// A plain perspective (60 degrees, the screen's aspect) until one is set.
		public Matrix4x4 projectionMatrix = Matrix4x4.Perspective(60, (float)Screen.width / Screen.height, 0.3f, 1000);

		// Camera space looks down -z, as in Unity.
		public Matrix4x4 worldToCameraMatrix
		{
			get { return Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; }
		}
	}

	public class GUISkin : Object { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	// Draws nothing; Calls counts the calls made (not Unity API: for the host).
	public static class GUI
	{
		public static GUISkin skin;
		public static int Calls;

		public static void BeginGroup(Rect position) { Calls++; }
		public static void EndGroup() { Calls++; }
		public static void Box(Rect position, string text) { Calls++; }
	}

	// A device stand-in: the display metrics come from Screen.
	public class AndroidJavaObject
	{
		readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public T Get<T>(string fieldName) { return (T)System.Convert.ChangeType(fields[fieldName], typeof(T)); }

		public T Call<T>(string methodName, params object[] args)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + methodName) : default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			AndroidJavaObject metrics = args.Length > 0 ? args[0] as AndroidJavaObject : null;
			if (methodName == "getMetrics" && metrics != null) {
				metrics.fields["density"] = Screen.dpi / 160f;
				metrics.fields["scaledDensity"] = Screen.dpi / 160f;
				metrics.fields["densityDpi"] = (int)Screen.dpi;
				metrics.fields["widthPixels"] = Screen.width;
				metrics.fields["heightPixels"] = Screen.height;
				metrics.fields["xdpi"] = Screen.dpi;
				metrics.fields["ydpi"] = Screen.dpi;
			}
		}

		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
