// Stand-in for the Unity engine's Java bridge on an Android device (not rebuilt): a small device
// model, current activity -> application context -> package manager -> installed packages, whose
// packages the host fills (none by default).
namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> installedPackages = new List<string>();

		readonly object value;

		internal AndroidJavaObject(object value)
		{
			this.value = value;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			object result = methodName switch
			{
				"getApplicationContext" => new AndroidJavaObject("context"),
				"getPackageManager" => new AndroidJavaObject("packageManager"),
				"getInstalledPackages" => new AndroidJavaObject(installedPackages.ToArray()),
				"size" => ((string[])value).Length,
				"get" => new AndroidJavaObject(((string[])value)[(int)args[0]]),
				_ => throw new MissingMethodException(methodName)
			};
			return (T)result;
		}

		public T Get<T>(string fieldName) => fieldName == "packageName" ? (T)value : throw new MissingFieldException(fieldName);

		public T GetStatic<T>(string fieldName) => fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject("activity") : throw new MissingFieldException(fieldName);

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
