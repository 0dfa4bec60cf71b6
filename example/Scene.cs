// The host's part: builds in code what the level's scene holds (engine scenes are not written) and
// registers blank placeholder prefabs for every path the scripts load.
using System;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Sets the local position before adding components, so any Awake that reads the transform
    /// already sees it; with no parent, x and y are world coordinates and z is always 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, 0.0f);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    static GameObject Prefab(string path, params Type[] components)
    {
        // The object is named after the text past the first slash ("Towers/depot" gives "depot";
        // with no slash IndexOf is -1, so the whole path is kept), and it is registered under the
        // full path, which is what Resources.Load is later given.
        GameObject go = new GameObject(path.Substring(path.IndexOf('/') + 1));
        Resources.Register(path, go);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    /// <summary>
    /// The "shadow" and "Healthbar" children a unit looks for.
    /// </summary>
    static void Add_Unit_Parts(GameObject unit)
    {
        // The shadow sits at the unit's origin and the health bar 40 above it, with its four bar
        // sprites as children.
        Make("shadow", unit, 0, 0, typeof(tk2dSprite));
        GameObject bar = Make("Healthbar", unit, 0, 40, typeof(ARM_Healthbar));
        foreach (string part in new[] { "Sprite_base", "Sprite_bar", "Sprite_armour_bar", "Sprite_shield_bar" })
        {
            Make(part, bar, 0, 0, typeof(tk2dSprite));
        }
    }

    /// <summary>
    /// Unloads whatever was there and loads the level's scene; its scripts start on the first frame.
    /// </summary>
    public static void Load()
    {
        // Clears the previous scene first, so a second Load does not leave two objects of each
        // name for GameObject.Find to choose between.
        Player_Loop.Unload_Scene();

        // The tag is what lets Camera.main, used just below, return this camera.
        Make("Main Camera", null, 0, 0, typeof(Camera)).tag = "MainCamera";
        Make("camera_GUI", null, 0, 0, typeof(tk2dCamera));
        foreach (Camera cam in new[] { Camera.main, GameObject.Find("camera_GUI").GetComponent<Camera>() })
        {
            // An orthographic size of half the screen height makes one world unit one pixel on
            // both cameras.
            cam.orthographicSize = Screen.height / 2.0f;
        }
        // ARM_Vars.Get_Instance finds its settings through this object.
        Make("ARM_Vars", null, 0, 0, typeof(ARM_Vars));

        // In-game GUI
        GameObject gui = Make("GUI_ingame", null, 0, 0, typeof(GUI_Ingame));
        // Positions from here on are local to GUI_ingame.
        GameObject abilities = Make("anchor_ability_button_container", gui, -700, -350);
        Make("button_ability_1", abilities, 0, 0, typeof(tk2dSprite));
        Make("button_ability_2", abilities, 90, 0, typeof(tk2dSprite));
        Make("anchor_top", gui, 0, 430);
        Make("text_HUD", gui, 0, 380, typeof(tk2dTextMesh));
        Make("text_tutorial", gui, 0, -400, typeof(tk2dTextMesh));
        GameObject purchase = Make("panel_purchase", gui, 0, 0, typeof(tk2dSprite));
        Make("text_purchase", purchase, 0, 0, typeof(tk2dTextMesh));
        Make("anchor_details_left_up", gui, -600, 300);
        Make("anchor_details_right_up", gui, 450, 300);
        GameObject details = Make("panel_details", gui, 0, 0, typeof(tk2dSprite));
        Make("text_details_title", details, 0, -60, typeof(tk2dTextMesh));
        Make("text_details_desc", details, 0, -100, typeof(tk2dTextMesh));
        foreach (string robot in new[] { "robot_walker", "robot_crawler", "robot_tank" })
        {
            Make("icon_" + robot, details, 0, 0, typeof(tk2dSprite));
        }

        // Build menu: six cells around its centre, the markers and an icon for every item
        GameObject menu = Make("build_menu", null, 0, 0, typeof(ARM_Buildmenu));
        // One row per cell around the menu's centre: x, then y.
        float[,] cells = { { -100, -20 }, { -55, 70 }, { 55, 70 }, { 100, -20 }, { -55, -90 }, { 55, -90 } };
        for (int i = 0; i < 6; i++)
        {
            // Cells are numbered 1 to 6; each gets a price text 30 below it, while its locked and
            // buy icons sit at the menu's origin.
            GameObject cell = Make("cell_" + (i + 1), menu, cells[i, 0], cells[i, 1], typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
            Make("text_price", cell, 0, -30, typeof(tk2dTextMesh));
            Make("icon_locked_" + (i + 1), menu, 0, 0, typeof(tk2dSprite));
            Make("icon_buy_" + (i + 1), menu, 0, 0, typeof(tk2dSprite));
        }
        foreach (string item in Enum.GetNames(typeof(Building_Type)))
        {
            // One icon per Building_Type name except none, as icon_depot.
            if (item != "none")
            {
                Make("icon_" + item, menu, 0, 0, typeof(tk2dSprite));
            }
        }
        foreach (string item in Enum.GetNames(typeof(Upgrade_Type)))
        {
            // Upgrade icons use the Upgrade_Type name, except that weapon_replicator becomes
            // icon_replicator.
            Make("icon_" + item.Replace("weapon_replicator", "replicator"), menu, 0, 0, typeof(tk2dSprite));
        }
        foreach (string item in new[] { "icon_demolish", "icon_waypoint", "cell_selected" })
        {
            Make(item, menu, 0, 0, typeof(tk2dSprite));
        }
        Make("Anchor_Build_Menu_Bottom_Left", menu, -150, -120);

        // The map: empty plots, each with its deployment point on the road, and the entry points
        float[,] plots = { { -200, 0 }, { 200, -100 }, { 0, 420 }, { -650, -330 } };
        for (int i = 0; i < 4; i++)
        {
            ARM_Tower plot = Make("plot_" + (i + 1), null, plots[i, 0], plots[i, 1], typeof(ARM_Tower), typeof(tk2dSprite)).GetComponent<ARM_Tower>();
            // Relies on ARM_Tower.Awake having copied the position into logical_pos when the
            // component was added: plot_1 at (-200, 0) deploys at (-200, -80).
            plot.deployment_pos = plot.logical_pos + new Vector3(0.0f, -80.0f, 0.0f);
        }
        foreach (var (id, entry_name, x, y) in new[] { ("A", "Alpha", 600.0f, 100.0f), ("B", "Bravo", -600.0f, 150.0f) })
        {
            ARM_Entry_Point ep = Make("entry_point_" + id, null, x, y, typeof(ARM_Entry_Point), typeof(tk2dSprite)).GetComponent<ARM_Entry_Point>();
            // The id is what a level's wave lines name, and what
            // ARM_Level.Get_Robot_List_By_Entry_Point matches against.
            ep.id = id;
            ep.entry_point_name = entry_name;
            ep.telepad = ep.GetComponent<tk2dSprite>();
        }

        // Made after the GUI, the menu, the plots and the entry points, so all of these exist when
        // its components are added.
        Make("game_manager", null, 0, 0, typeof(ARM_Level), typeof(Game_Manager), typeof(Game_Input));
        Register_Prefabs();
    }

    /// <summary>
    /// Registers a placeholder for each Building_Type, trooper, projectile and the fire effect,
    /// under the paths the scripts pass to Resources.Load.
    /// </summary>
    static void Register_Prefabs()
    {
        foreach (Building_Type kind in Enum.GetValues(typeof(Building_Type)))
        {
            string name = "ARM_Tower";
            foreach (string word in kind.ToString().Split('_'))
            {
                // Each underscore-separated word gets a capital first letter: missile_tower gives
                // ARM_Tower_Missile_Tower and AT_infantry gives ARM_Tower_AT_Infantry.
                name += "_" + char.ToUpper(word[0]) + word.Substring(1);
            }
            // The empty plot kind none uses plain ARM_Tower; every other kind uses its subclass,
            // looked up by name in the Game assembly.
            GameObject tower = Prefab("Towers/" + kind, kind == Building_Type.none ? typeof(ARM_Tower) : Type.GetType(name + ", Game"), typeof(tk2dSprite));
            for (int i = 1; i <= 3 && kind != Building_Type.none; i++)
            {
                // Three shooters per building, all inactive; microwave_caster gets the microwave
                // kind, and Activate_Shooters later turns on as many of them as there are crew.
                Make("shooter_" + i, tower, 0, 0, kind == Building_Type.microwave_caster ? typeof(ARM_Shooter_Microwave) : typeof(ARM_Shooter)).SetActive(false);
            }
        }

        // Prefab name, then class; trooper_exo_marine uses plain ARM_Trooper.
        foreach (string[] trooper in new[] { new[] { "trooper_marine", "ARM_Trooper_Marine" }, new[] { "trooper_sentinel", "ARM_Trooper_Sentinel" }, new[] { "trooper_spec_op", "ARM_Trooper_Spec_Op_Marine" }, new[] { "trooper_heavy_marine", "ARM_Trooper_Heavy_Marine" }, new[] { "trooper_exo_marine", "ARM_Trooper" }, new[] { "drone_scavenger", "ARM_Drone_Scavenger" } })
        {
            // Each unit also gets the shadow and health bar children.
            Add_Unit_Parts(Prefab("Troopers/" + trooper[0], Type.GetType(trooper[1] + ", Game"), typeof(tk2dSprite), typeof(tk2dSpriteAnimator)));
        }
        ((GameObject)Resources.Load("Troopers/drone_scavenger")).GetComponent<ARM_Drone_Scavenger>().bullet_name = "projectile_scavenger";

        foreach (string bullet in new[] { "bullet", "shell", "projectile_scavenger", "projectile_scavenger_detonation_charge" })
        {
            // Every projectile path shares ARM_Bullet; ARM_Trooper.Shoot loads "Projectiles/" plus
            // its bullet_name.
            Prefab("Projectiles/" + bullet, typeof(ARM_Bullet), typeof(tk2dSprite));
        }

        GameObject fire = Prefab("Effects/Effect_Fire", typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(ARM_Effect));
        // Eight frames at 12 fps give two thirds of a second of animation.
        fire.GetComponent<tk2dSpriteAnimator>().DefaultClip = new tk2dSpriteAnimationClip { name = "fire", frameCount = 8, fps = 12.0f };
    }

    /// <summary>
    /// A robot of robot_type at pos, as the waves would bring it; it joins the level's robots when
    /// it starts.
    /// </summary>
    public static ARM_Robot Place_Robot(string robot_type, Vector3 pos, float hp, float armour, float shields)
    {
        // The object is positioned before ARM_Robot is added, and hp, armour and shields are set
        // before its Start runs, which is when it joins the level's robot_list; until then range
        // queries do not find it.
        GameObject go = Make(robot_type, null, pos.x, pos.y, typeof(tk2dSprite));
        Add_Unit_Parts(go);
        ARM_Robot robot = go.AddComponent<ARM_Robot>();
        robot.hp = hp;
        robot.armour = armour;
        robot.shields = shields;
        return robot;
    }
}
