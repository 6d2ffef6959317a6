// Stand-in for the Unity engine's value types and services (the host, not rebuilt): the host sets
// Time.deltaTime and the Screen; the streaming assets lie beside the program; PlayerPrefs live in
// memory; the log goes to the console.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class RectOffset
	{
		public int left;
		public int right;
		public int top;
		public int bottom;

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
	}

	public static class Mathf
	{
		public static float Max(float a, float b) => Math.Max(a, b);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>
	/// Unity reads these from the device and does not let them be set; here they are fixed,
	/// writable fields.
	/// </summary>
	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static float dpi = 320;
		public static Rect safeArea = new Rect(0, 0, 1080, 1920);
	}

	public static class Application
	{
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		public static string identifier = "com.example.planetarium";

		/// <summary>
		/// This prints the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => values[key] = value;

		/// <summary>
		/// This is empty here, where Unity writes the preferences to disk.
		/// </summary>
		public static void Save()
		{
		}
	}
}
