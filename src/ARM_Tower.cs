using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A building, or an empty plot (type none). A tap makes it the current tower and opens the build
/// menu at it; the menu's upgrades change its mod_ values, crew, troopers and shooters.
/// </summary>
public class ARM_Tower : ARM_Spatial_Object
{
    public Building_Type type;
    public int scrap_used;
    public int crew;
    public bool no_barracks;
    public bool disable_demolish;

    public float range = 150.0f;
    public float mod_range;
    public float mod_damage;
    public float mod_reload;
    public float mod_splash;
    public float mod_speed;
    public float mod_stun;
    public float mod_melee_damage;
    public float mod_melee_rof;
    public int max_chain = 1;
    public float reinforce_time = 10.0f;

    // shared by the crew so they stagger their shots
    public float fire_cooloff;
    public float fire_cooloff_timer;
    public float special_cooloff_timer;

    public List<ARM_Trooper> trooper_list = new List<ARM_Trooper>();
    public List<ARM_Shooter> shooter_list = new List<ARM_Shooter>();
    public Vector3 deployment_pos;
    public float deployment_range = 150.0f;

    tk2dSprite range_circle_upgrade;

    void Awake()
    {
        logical_pos = transform.position;
        foreach (Transform child in transform)
        {
            ARM_Shooter shooter = child.GetComponent<ARM_Shooter>();
            if (shooter)
            {
                shooter_list.Add(shooter);
            }
        }
    }

    void Update()
    {
        float delta = Game_Timer.Get_Delta();
        fire_cooloff_timer = Mathf.Max(0.0f, fire_cooloff_timer - delta);
        special_cooloff_timer = Mathf.Max(0.0f, special_cooloff_timer - delta);

        // The preview circle goes with the menu that showed it.
        if (range_circle_upgrade && range_circle_upgrade.gameObject.activeSelf && !Game_Manager.Get_Instance().build_menu.gameObject.activeSelf)
        {
            Hide_Range_Circle_Upgrade();
        }
    }

    // ------------------ MOUSE INPUT
    void OnMouseUpAsButton()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        gamemanager.current_tower = this;
        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = string.Empty;
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = string.Empty;
        gamemanager.panel_details.SetActive(true);
        Vector3 screen_pos = gamemanager.Get_Screen_Coords(transform.position);
        gamemanager.build_menu.Open(Game_Manager.camera_GUI.camera.ScreenToWorldPoint(screen_pos));
    }

    /// <summary>
    /// The deployment range for a building with troopers, else its fire range; plus mod_range.
    /// </summary>
    public float Get_Fire_Or_Deployment_Range()
    {
        return (trooper_list.Count > 0 ? deployment_range : range) + mod_range;
    }

    public void Show_Range_Circle_Upgrade(float r)
    {
        if (!range_circle_upgrade)
        {
            GameObject circle = new GameObject("range_circle_upgrade");
            circle.transform.parent = transform;
            range_circle_upgrade = circle.AddComponent<tk2dSprite>();
        }
        range_circle_upgrade.transform.position = logical_pos;
        range_circle_upgrade.scale = new Vector3(r, r, 1.0f);
        range_circle_upgrade.gameObject.SetActive(true);
    }

    public void Hide_Range_Circle_Upgrade()
    {
        if (range_circle_upgrade)
        {
            range_circle_upgrade.gameObject.SetActive(false);
        }
    }

    public void Play_Sfx(string sfx, bool force)
    {
        AudioController.Play(sfx);
    }

    /// <summary>
    /// Makes crew troopers from prefab "Troopers/trooper_name" at this building, owned by owner.
    /// </summary>
    public void Create_Troopers(ARM_Tower owner, string trooper_name)
    {
        Object prefab = Resources.Load("Troopers/" + trooper_name);
        if (!prefab)
        {
            Log.Error("Unable to load Troopers/" + trooper_name);
            return;
        }
        for (int i = 0; i < crew; i++)
        {
            GameObject temp_obj = Instantiate(prefab, logical_pos, Quaternion.identity) as GameObject;
            ARM_Trooper trooper = temp_obj.GetComponent<ARM_Trooper>();
            trooper.parent_tower = owner;
            trooper.Set_Pos(logical_pos);
            trooper_list.Add(trooper);
        }
    }

    public void Activate_Troopers()
    {
        foreach (ARM_Trooper trooper in trooper_list)
        {
            trooper.moving = true;
        }
    }

    /// <summary>
    /// Turns on one shooter for each crew member.
    /// </summary>
    public void Activate_Shooters()
    {
        for (int i = 0; i < shooter_list.Count; i++)
        {
            shooter_list[i].gameObject.SetActive(i < crew);
        }
    }

    public void Audio_Waypoint_Start()
    {
        AudioController.Play("waypoint_start");
    }
}
