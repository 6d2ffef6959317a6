using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Utils
{
	public static string LoadTextFromStreamingAssets(string path)
	{
		return File.Exists(path) ? File.ReadAllText(path) : null;
	}

	/// <summary>
	/// Design units to pixels: a design unit is a pixel at 160 dpi.
	/// </summary>
	public static float PixelScale(float designUnits)
	{
		return designUnits * Screen.dpi / 160f;
	}

	public static V GetOrElse<K, V>(this Dictionary<K, V> dict, K key, V fallback)
	{
		V value;
		return dict.TryGetValue(key, out value) ? value : fallback;
	}
}
