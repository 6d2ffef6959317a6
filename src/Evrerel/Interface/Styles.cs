/*
 * Loads the text styles once, on first use of Instance, and reads a style's colour and font size
 * by key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using MiniJSON;

namespace Evrerel.Interface
{
/// <summary>
/// The text styles of StreamingAssets/styles.json: { key: { "color": [r, g, b, a], "fontSize": n } }.
/// </summary>
public class Styles
{
	private static Styles _instance;
	private Dictionary<string, object> styles;

	private Styles()
	{
		string json = Utils.LoadTextFromStreamingAssets(Path.Combine(Application.streamingAssetsPath, "styles.json"));
		styles = (Dictionary<string, object>)Json.Deserialize(json);
	}

	public static Styles Instance
	{
		get
		{
			if (_instance == null)
				_instance = new Styles();
			return _instance;
		}
	}

	private Dictionary<string, object> Style(string key)
	{
		// An unknown key throws KeyNotFoundException, because there is no fallback style.
		return (Dictionary<string, object>)styles[key];
	}

	public Color ColorByKey(string key)
	{
		List<object> c = (List<object>)Style(key)["color"];
		// Convert.ToSingle accepts whichever numeric type the parser gives each component; the
		// array needs at least four entries.
		return new Color(Convert.ToSingle(c[0]), Convert.ToSingle(c[1]), Convert.ToSingle(c[2]), Convert.ToSingle(c[3]));
	}

	public float FontSizeByKey(string key)
	{
		return Convert.ToSingle(Style(key)["fontSize"]);
	}
}
}
