using UnityEngine;

/// <summary>
/// The level's manager and the game's start: joins the level, the GUI and the build menu, keeps the
/// player's scrap and builds, upgrades and sells buildings. Found in the scene rather than created.
/// </summary>
public class Game_Manager : MonoBehaviour
{
    protected static Game_Manager singleton_instance = null;
    public static tk2dCamera camera_GUI;

    public ARM_Level level;
    public GUI_Ingame GUI_ingame;
    public ARM_Buildmenu build_menu;
    public ARM_Tower current_tower;
    public int scrap;
    public bool setting_waypoint;

    public GameObject text_details_title;
    public GameObject text_details_desc;
    public GameObject panel_details;
    public GameObject anchor_details_left_up;
    public GameObject anchor_details_right_up;
    public GameObject text_HUD;

    public static Game_Manager Get_Instance()
    {
        if (singleton_instance != null)
        {
            return singleton_instance;
        }

        singleton_instance = FindObjectOfType(typeof(Game_Manager)) as Game_Manager;
        if (singleton_instance == null)
        {
            Log.Error("Unable to find Game_Manager singleton instance");
        }

        return singleton_instance;
    }

    void Start()
    {
        text_details_title = GameObject.Find("text_details_title");
        text_details_desc = GameObject.Find("text_details_desc");
        panel_details = GameObject.Find("panel_details");
        anchor_details_left_up = GameObject.Find("anchor_details_left_up");
        anchor_details_right_up = GameObject.Find("anchor_details_right_up");
        text_HUD = GameObject.Find("text_HUD");
        camera_GUI = FindObjectOfType(typeof(tk2dCamera)) as tk2dCamera;

        level = GetComponent<ARM_Level>();
        level.Load();
        scrap = level.starting_scrap;

        GUI_ingame = FindObjectOfType(typeof(GUI_Ingame)) as GUI_Ingame;
        GUI_ingame.Init();
        build_menu = FindObjectOfType(typeof(ARM_Buildmenu)) as ARM_Buildmenu;
        build_menu.Init();
        build_menu.gameObject.SetActive(false);

        Game_Analytics.Init();
        Game_Analytics.Start_Level(level.level_name, level.level_number);

        panel_details.SetActive(false);
        text_HUD.SetActive(false);
    }

    void Update()
    {
        // A touch on the map while placing a waypoint moves the current building's troopers there.
        if (setting_waypoint && Input.GetMouseButtonUp(0))
        {
            current_tower.deployment_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            current_tower.deployment_pos.z = 0.0f;
            current_tower.Activate_Troopers();
            setting_waypoint = false;
            text_HUD.SetActive(false);
        }
    }

    public int Get_Tower_Cost(Building_Type kind)
    {
        return ARM_Vars.Get_Instance().Get_Tower_Cost_By_Type(kind);
    }

    /// <summary>
    /// Puts a building of kind where current_tower stands, for price when it is 0 or more, else
    /// for the kind's cost; it has used scrap_used plus that price. False when scrap is short.
    /// </summary>
    public bool Build_Tower(Building_Type kind, int scrap_used, int price = -1)
    {
        int cost = price >= 0 ? price : Get_Tower_Cost(kind);
        if (scrap < cost)
        {
            return false;
        }

        scrap -= cost;
        current_tower = Replace_Tower(current_tower, kind);
        current_tower.scrap_used = scrap_used + cost;
        Game_Analytics.Build_Tower(level.level_name, level.level_number, kind.ToString());
        return true;
    }

    public bool Build_Upgrade(Upgrade_Type t)
    {
        int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(t);
        if (scrap < cost)
        {
            return false;
        }

        scrap -= cost;
        return true;
    }

    /// <summary>
    /// Gives back the scrap the building used and leaves an empty plot in its place.
    /// </summary>
    public void Sell_Tower(ARM_Tower tower)
    {
        scrap += tower.scrap_used;
        ARM_Tower plot = Replace_Tower(tower, Building_Type.none);
        if (current_tower == tower)
        {
            current_tower = plot;
        }
    }

    /// <summary>
    /// A new building of kind ("Towers/kind") at old's place and deployment point; old and its
    /// troopers go.
    /// </summary>
    ARM_Tower Replace_Tower(ARM_Tower old, Building_Type kind)
    {
        GameObject temp_obj = Instantiate(Resources.Load("Towers/" + kind), old.logical_pos, Quaternion.identity) as GameObject;
        temp_obj.name = old.name;
        ARM_Tower tower = temp_obj.GetComponent<ARM_Tower>();
        tower.type = kind;
        tower.deployment_pos = old.deployment_pos;

        foreach (ARM_Trooper trooper in old.trooper_list)
        {
            Destroy(trooper.gameObject);
        }
        Destroy(old.gameObject);
        return tower;
    }

    public void Pause_Animations()
    {
        Time.timeScale = 0.0f;
    }

    public Vector3 Get_Screen_Coords(Vector3 world_pos)
    {
        return Camera.main.WorldToScreenPoint(world_pos);
    }
}
