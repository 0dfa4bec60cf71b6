/*
 * Records gameplay and store events through Unity Analytics. Every event method is static and
 * calls the SDK directly: it builds a new dictionary of the given values and sends it under a
 * fixed event name. None of them uses the component instance, and none starts the SDK; only Init
 * does that. The instance is kept only as a single reference. The constructor sets it, or the
 * Instance getter creates it on demand.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;

public class Game_Analytics : MonoBehaviour
{
	private static Game_Analytics instance;

	/// <summary>
	/// The first constructed component becomes the shared instance, and any later one leaves the
	/// field unchanged. Unity may run this constructor outside the main thread.
	/// </summary>
	public Game_Analytics()
	{
		if(instance != null)
			return;
		instance = this;
	}

	static string unity_analytics_app_id = "YOUR_UNITY_ANALYTICS_APP_ID";

	/// <summary>
	/// Reading this property spawns a GameObject when no component has been constructed yet, so
	/// reading it has that side effect.
	/// </summary>
	public static Game_Analytics Instance
	{
		get
		{
			// Creates the instance on a new GameObject when none exists yet.
			if(instance == null)
				instance = new GameObject("Game_Analytics").AddComponent<Game_Analytics>();
			return instance;
		}
	}

	/// <summary>
	/// Starts the SDK with the stored app id. The event methods below do not call this themselves.
	/// </summary>
	public static void Init()
	{
		UnityAnalytics.StartSDK(unity_analytics_app_id);
		Log.Message("UnityAnayltics started");
	}

	void Update ()
	{	
	
	}

	public static void Start_Level(string level_name, int level_num)
	{
		// Custom event
		UnityAnalytics.CustomEvent("Start_Level", new Dictionary<string, object>
		{
			{ "level_name", level_name },
			{ "level_num", level_num }
		});
	}

	public static void Restart_Level(string level_name, int level_num)
	{
		// Custom event
		UnityAnalytics.CustomEvent("Restart_Level", new Dictionary<string, object>
		{
			{ "level_name", level_name },
			{ "level_num", level_num }
		});
	}

	public static void Quit_Level(string level_name, int level_num)
	{
		// Custom event
		UnityAnalytics.CustomEvent("Quit_Level", new Dictionary<string, object>
		{
			{ "level_name", level_name },
			{ "level_num", level_num }
		});
	}

	public static void Credits()
	{
		// Sends an event that carries an empty parameter dictionary.
		UnityAnalytics.CustomEvent("制作组\r\r\r\r", new Dictionary<string, object>
		{
		});
	}

	public static void Language_Change(string lang)
	{
		// Custom event
		UnityAnalytics.CustomEvent("Language_Change", new Dictionary<string, object>
		{
			{ "language", lang }
		});
	}

	public static void Victory(string level_name, int level_num, int lives_left)
	{
		// Custom event
		UnityAnalytics.CustomEvent("Victory", new Dictionary<string, object>
		{
			{ "level_name", level_name },
			{ "level_num", level_num },
			{ "lives_left", lives_left }
		});
	}

	public static void Defeat(string level_name, int level_num, int wave)
	{
		// Custom event
		UnityAnalytics.CustomEvent("Defeat", new Dictionary<string, object>
		{
			{ "level_name", level_name },
			{ "level_num", level_num },
			{ "wave", wave }
		});
	}

	public static void Map_Location_Click(string level_name)
	{
		UnityAnalytics.CustomEvent("Map_Location_Click", new Dictionary<string, object>
		{
			{ "level_name", level_name }
		});
	}

	public static void Upgrade_Bought(string upgrade_name, int level)
	{
		// Custom event
		UnityAnalytics.CustomEvent("Upgrade_Bought", new Dictionary<string, object>
		{
			{"upgrade_name", upgrade_name },
			{"upgrade_level", level }
		});
	}

	public static void Build_Tower(string level_name, int level_num, string tower_name)
	{
		UnityAnalytics.CustomEvent("Build_tower", new Dictionary<string, object>
		{
			{ "level_name", level_name },
			{ "level_num", level_num },
			{ "tower", tower_name }
		});
	}


	/// <summary>
	/// A null num is stored as a null value under param. Because the dictionary is built inline, a
	/// null param fails when the dictionary is constructed, before anything is sent.
	/// </summary>
	public static void Custom_Event(string event_string, string param, float? num)
	{
		// Custom event
		UnityAnalytics.CustomEvent(event_string, new Dictionary<string, object>
		{
			{ param, num}
		});
	}

	public static void Custom_Event(string event_string)
	{
		// Custom event
		UnityAnalytics.CustomEvent(event_string, new Dictionary<string, object>
		{
		});
	}

	/// <summary>
	/// The last two SDK arguments are always passed as null.
	/// </summary>
	public static void Transaction(string product_id, decimal price, string currency)
	{
		UnityAnalytics.Transaction(product_id,
		                           price,
		                           currency,
		                           null,
		                           null);
	}

}
