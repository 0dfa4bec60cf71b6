/*
 * Gives lazy access to the single Game_Cursor in the scene, located by a scene search and then
 * cached.
 */
using UnityEngine;

public class Game_Cursor : MonoBehaviour
{
	public static Texture2D cursor_texture = null;
	public static bool cursor_enabled;
	protected static Game_Cursor singleton_instance = null;

	public static Game_Cursor instance
	{
		get
		{
			return Get_Instance();
		}
	}


	/// <summary>
	/// Caches the first Game_Cursor found. If none exists, it logs an error and returns null, and
	/// the cache stays null, so each later call searches the scene again.
	/// </summary>
	public static Game_Cursor Get_Instance()
	{
		if(singleton_instance != null)
		{
			return singleton_instance;
		}

		singleton_instance = FindObjectOfType(typeof (Game_Cursor)) as Game_Cursor;

		if(singleton_instance == null)
		{
			Log.Error("Unable to find Game_Cursor singleton instance");
		}

		return singleton_instance;
	}
	
	// Use this for initialization
	void Start () 
	{

	}


	void OnDisable()
	{
	}

	public static void Set_Custom_Cursor(Texture2D tex)
	{
	}

	public void Render(float x_size, float y_size, tk2dCamera cam)
	{
	}
}
