/*
 * Loads launch sites from launchsites.json in streaming assets into a dictionary keyed by site ID,
 * doing so once when the shared instance is first requested, then answers lookups either by ID or
 * by the launch site ID of a mission sky object.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

namespace Evrerel.Sky
{
	public class LaunchSitesProvider
	{
		private static LaunchSitesProvider _instance;

		public class LaunchSite
		{
			public Int32 ID;
			public String name;
			public Double lon;
			public Double lat;
		}

		private Dictionary<int /*id*/, LaunchSite> _sites = new Dictionary<int, LaunchSite>();

		private LaunchSitesProvider()
		{
			string path = Path.Combine(Application.streamingAssetsPath, "launchsites.json");
			string json = Utils.LoadTextFromStreamingAssets(path);
			if (string.IsNullOrEmpty(json))
			{
				Debug.LogError("LaunchSites Error: can't load");
				return;
			}

			// On empty text or a parse failure the map simply stays empty, but a missing
			// LaunchSites key throws, and a repeated id makes Add throw.
			Dictionary<string, object> dict = JsonDeserialize(json) as Dictionary<string, object>;
			if (dict != null)
			{
				List<object> sites = dict["LaunchSites"] as List<object>;
				if (sites != null)
				{
					foreach (IDictionary s in sites)
					{
						LaunchSite site = new LaunchSite();
						site.name = s["name"] as String;
						// Convert accepts whichever numeric type the parser produced, such as long
						// or double.
						site.ID = Convert.ToInt32(s["id"]);
						site.lat = Convert.ToDouble(s["lat"]);
						site.lon = Convert.ToDouble(s["lon"]);
						_sites.Add(site.ID, site);
					}
				}
			}	
		}

		public static LaunchSitesProvider Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new LaunchSitesProvider();
				}
				return _instance;
			}
		}

		static private object JsonDeserialize(string json)
		{
			try
			{
				return Json.Deserialize(json);
			}
			catch (Exception ex)
			{
				Debug.LogError("LaunchSitesProvider.JsonDeserialize: error: " + ex.Message + " " + ex.StackTrace);
			}
			return null;
		}

		public LaunchSite GetLaunchSiteById(Int32 launchSiteId)
		{
			return _sites.GetOrElse(launchSiteId, null);
		}

		/// <summary>
		/// Any object that is not a MissionSolarObject, null included, yields null.
		/// </summary>
		public LaunchSite GetLaunchSite(SkyObject obj)
		{
			MissionSolarObject mso = obj as MissionSolarObject;
			if (mso != null)
			{
				return _sites.GetOrElse(mso.LaunchSiteID, null);
			}
			return null;
		}
	}
}
