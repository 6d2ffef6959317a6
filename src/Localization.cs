/*
 * Looks up translated text by key and table, loading every table from one JSON file on the first
 * call.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using MiniJSON;

public static class Localization
{
	private static Dictionary<string, object> tables;

	public static string Localize(string key)
	{
		return Localize(key, "main");
	}

	public static string Localize(string key, string table)
	{
		if (tables == null)
		{
			string json = Utils.LoadTextFromStreamingAssets(Path.Combine(Application.streamingAssetsPath, "localization.json"));
			// A missing file leaves an empty set of tables, so every lookup then returns its key.
			tables = json == null ? new Dictionary<string, object>() : (Dictionary<string, object>)Json.Deserialize(json);
		}
		Dictionary<string, object> texts = tables.GetOrElse(table, null) as Dictionary<string, object>;
		// An unknown table or an unknown key falls back to the key itself.
		return texts == null ? key : (string)texts.GetOrElse(key, key);
	}
}
