// Stand-ins for outside services (not rebuilt): analytics (logs each event), the market (opens the
// store page through Application.OpenURL), the cloud key-value store (local values in PlayerPrefs;
// a value another device wrote arrives through ReceiveIntegerValue, called by the host) and local
// notifications (kept by id; Receive is raised for each one that is due when the host calls Tick).
using System.Collections;
using UnityEngine;

namespace Evrerel.Metrics
{
	public static class Analytics
	{
		public static void LogEvent(string category, string action, string label, bool important) => Debug.Log($"Analytics: {category}/{action}/{label}");

		public static void LogEvent(string category, string action, bool important) => Debug.Log($"Analytics: {category}/{action}");
	}
}

public static class Market
{
	public static void OpenMarket(string package, bool isPaid, string referrer, string campaign, bool isAmazon) =>
		Application.OpenURL("market://details?id=" + package + "&referrer=" + Uri.EscapeDataString("utm_source=" + referrer + "&utm_campaign=" + campaign));
}

public class CloudManager
{
	public static CloudManager Instance { get; } = new CloudManager();

	public event Action<string> OnValueChanged;

	public int ReadLocalKeyIntegerValue(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);

	public void WriteIntegerValue(string key, int value) => PlayerPrefs.SetInt(key, value);

	public void ReceiveIntegerValue(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		OnValueChanged?.Invoke(key);
	}
}

public class NotificationEventArgs : EventArgs
{
	public IDictionary dict;
}

public class NotificationScript
{
	public static NotificationScript Instance { get; } = new NotificationScript();

	public event EventHandler<NotificationEventArgs> Receive;

	readonly Dictionary<string, (double fireJd, string title, string text)> scheduled = new Dictionary<string, (double, string, string)>();

	public void Schedule(string id, double fireJd, string title, string text) => scheduled[id] = (fireJd, title, text);

	public void Cancel(string id) => scheduled.Remove(id);

	public void Tick(double nowJd)
	{
		foreach (var (id, notification) in scheduled.Where(n => n.Value.fireJd <= nowJd).ToList())
		{
			scheduled.Remove(id);
			Receive?.Invoke(this, new NotificationEventArgs { dict = new Hashtable { [id] = notification.text } });
		}
	}
}
