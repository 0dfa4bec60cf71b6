/*
 * Runs the six-cell build menu for the selected tower slot. Init finds the cells, price labels,
 * lock and buy badges and every build or upgrade icon by scene name, then hides them all. Open
 * reads Game_Manager.current_tower and enables a set of cells through Activate_Cells, which also
 * keeps the menu on screen and may hide the ability buttons. It then places icons, prices and
 * badges for that building type. Each public cell handler works in two taps: the first highlights
 * the cell and shows its title and description, and a second tap on the same cell spends scrap
 * through Game_Manager and closes the menu. Init must run once before Open, and selected_cell with
 * icon_selected carries the tap state between calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ARM_Buildmenu : MonoBehaviour
{
    /// <summary>
    /// Cell roots at indexes 0..5, filled by Init in scene order cell_1..cell_6. Every other
    /// per-cell list and array in this class uses the same index, so they must stay the same length
    /// and order.
    /// </summary>
    public List<GameObject> go_cell = new List<GameObject>();
    /// <summary>
    /// Animator of each cell, parallel to go_cell. Activate_Cells plays the Build_Menu_Open clip on
    /// the cells it enables.
    /// </summary>
    public List<tk2dSpriteAnimator> anim_cell = new List<tk2dSpriteAnimator>();
    /// <summary>
    /// Price label of each cell, taken from the text_price child. Open writes costs into it and
    /// Hide_Icons blanks it, so an empty label means the cell has no price to show.
    /// </summary>
    public List<tk2dTextMesh> text_cell = new List<tk2dTextMesh>();
    /// <summary>
    /// Every icon registered during Init, whether through Set_Icon or by a direct GameObject.Find.
    /// Hide_Icons switches off all of them, so an icon left out of this list would stay visible
    /// from one opening to the next.
    /// </summary>
    public List<GameObject> icon_list = new List<GameObject>();

    /// <summary>
    /// Number of cells. The lock and buy arrays below are sized 6 by hand and the loops in Init and
    /// Open run to CELLS, so the arrays and this count must change together.
    /// </summary>
    private int CELLS = 6;
    /// <summary>
    /// Lock badge per cell. Open moves each one onto its cell and shows it when the current map
    /// item has that option locked.
    /// </summary>
    private GameObject[] icon_lock = new GameObject[6];
    /// <summary>
    /// Buy badge per cell. Open parks it one unit below its cell in z and shows it when is_mobile
    /// is set and the store pack an option needs is not unlocked.
    /// </summary>
    private GameObject[] icon_lock_buy = new GameObject[6];

    /// <summary>
    /// Index of the cell that was last tapped once, or -1 before any tap. A handler confirms only
    /// when this matches its own cell and icon_selected is visible; otherwise the tap just selects.
    /// </summary>
    private int selected_cell = -1;

    // Build icons
    private GameObject icon_depot;
    private GameObject icon_outpost;
    private GameObject icon_perimeter_defense;
    private GameObject icon_missile_tower;
    private GameObject icon_gauss_tower;
    private GameObject icon_sniper_tower;
    private GameObject icon_railgunners;
    private GameObject icon_AT_infantry;
    private GameObject icon_barracks;
    private GameObject icon_armoury;
    private GameObject icon_spec_ops_marines;
    private GameObject icon_heavy_armoury;
    private GameObject icon_exo_factory;
    private GameObject icon_tech_lab;
    private GameObject icon_satellite_uplink;
    private GameObject icon_atomizer;
    private GameObject icon_microwave_caster;
    private GameObject icon_drone_host;
    private GameObject icon_scavengers;
    private GameObject icon_hunters;
    private GameObject icon_hunters_revert;
    private GameObject icon_science_lab;
    private GameObject icon_pulse_cannon;
    private GameObject icon_EMP_generator;
    private GameObject icon_demolish;
    private GameObject icon_selected;
    private GameObject icon_waypoint;
    private GameObject icon_depot_scanner;
    private GameObject icon_depot_grenades;
    private GameObject icon_depot_fortifications;
    private GameObject icon_outpost_mortar;
    private GameObject icon_outpost_reloaders;
    private GameObject icon_outpost_heavy_rifles;
    private GameObject icon_perimeter_defense_high_pressure_chambers;
    private GameObject icon_perimeter_defense_phosphorous_mortar_rounds;
    private GameObject icon_perimeter_defense_exotic_chemical_compound;
    private GameObject icon_missile_tower_incendiary_warheads;
    private GameObject icon_missile_tower_rocket_pod;
    private GameObject icon_missile_tower_auto_reloader;
    private GameObject icon_gauss_tower_uranium_depleted_rounds;
    private GameObject icon_gauss_tower_exposed_pressure_chamber;
    private GameObject icon_gauss_tower_high_velocity_launcher;
    private GameObject icon_sniper_tower_heavy_barrels;
    private GameObject icon_sniper_tower_HE_rounds;
    private GameObject icon_sniper_tower_flashbangs;
    private GameObject icon_railgunners_ultra_dense_slugs;
    private GameObject icon_railgunners_magnetic_flux;
    private GameObject icon_AT_infantry_acid_warheads;
    private GameObject icon_AT_infantry_EMP_mortar;
    private GameObject icon_AT_infantry_targetter;
    private GameObject icon_barracks_armour;
    private GameObject icon_barracks_replicator;
    private GameObject icon_barracks_bazooka;
    private GameObject icon_armoury_shotguns;
    private GameObject icon_armoury_power_armour;
    private GameObject icon_armoury_chaff_mortar;
    private GameObject icon_spec_ops_marines_claymores;
    private GameObject icon_spec_ops_marines_cloaking;
    private GameObject icon_spec_ops_marines_disruptor_grenades;
    private GameObject icon_heavy_armoury_assault_rifles;
    private GameObject icon_heavy_armoury_power_swords;
    private GameObject icon_heavy_armoury_grenade_launchers;
    private GameObject icon_exo_factory_titanium_plating;
    private GameObject icon_exo_factory_servo_actuators;
    private GameObject icon_exo_factory_streamlined_production;
    private GameObject icon_tech_lab_radar;
    private GameObject icon_tech_lab_capacitor;
    private GameObject icon_tech_lab_transformer;
    private GameObject icon_satellite_uplink_GPS;
    private GameObject icon_satellite_uplink_power_core;
    private GameObject icon_atomizer_sub_space_refractor;
    private GameObject icon_atomizer_targeting_sensors;
    private GameObject icon_atomizer_polarized_dish;
    private GameObject icon_microwave_caster_targeting_buffer;
    private GameObject icon_microwave_caster_enhanced_refractor;
    private GameObject icon_microwave_caster_orbital_transmitter;
    private GameObject icon_drone_host_microbatteries;
    private GameObject icon_drone_host_targeting_chips;
    private GameObject icon_drone_host_hacked_power_chips;
    private GameObject icon_scavengers_magnetic_clamps;
    private GameObject icon_scavengers_detonation_charges;
    private GameObject icon_scavengers_titanium_cutters;
    private GameObject icon_hunters_high_power_cutters;
    private GameObject icon_hunters_nail_guns;
    private GameObject icon_hunters_EMP_detonators;
    private GameObject icon_science_lab_modulator;
    private GameObject icon_science_lab_bad_insulation;
    private GameObject icon_science_ultra_capacitor;
    private GameObject icon_pulse_cannon_magnetic_condenser;
    private GameObject icon_pulse_cannon_transfusor;
    private GameObject icon_pulse_particle_matrix;
    private GameObject icon_EMP_generator_pulse_aligner;
    private GameObject icon_EMP_generator_auxiliary_generator;
    private GameObject icon_EMP_generator_overcharge;

    /// <summary>
    /// Found by name in Init. Activate_Cells reads its screen position through
    /// gamemanager.build_menu to test whether the menu overlaps the ability buttons.
    /// </summary>
    private GameObject Anchor_Bottom_Left;

    /// <summary>
    /// Set to true in both Start and Init and never cleared in this class, so every store-pack
    /// check here compares against the owned packs.
    /// </summary>
    private Boolean is_mobile = false;

	/// <summary>
	/// Unity calls Start before the component's first Update. Here it only sets is_mobile and
	/// leaves the scene lookups to Init.
	/// </summary>
	void Start ()
    {
      is_mobile = true;
    }

    /// <summary>
    /// Looks up all scene objects the menu uses by name and ends by hiding them. Unity's
    /// GameObject.Find returns only active objects, so Init must run while the cells, badges and
    /// icons are still active, and before any Open. It appends to the lists, so a second call would
    /// add a second set of entries after the first.
    /// </summary>
    public void Init()
    {
        Log.Message("ARM_Buildmenu::Init()");

        is_mobile = true;

        for (int i = 0; i < CELLS; i++)
        {
            // Cell names are one-based: i = 0 looks up cell_1 and i = 5 looks up cell_6, which go
            // into go_cell[0] and go_cell[5].
            String str = "cell_" + (i + 1);
            GameObject go = GameObject.Find(str);
            // A missing cell is logged as an error, and the lookup result is still added to
            // go_cell so that later cells keep their indexes.
            if (go == null)
            {
                Log.Error("Unable to find " + str);
            }
            go_cell.Add(go);

            // The animator is taken from the cell root itself, so each cell object must carry a
            // tk2dSpriteAnimator for Activate_Cells to play.
            tk2dSpriteAnimator anim = go.GetComponent<tk2dSpriteAnimator>();
            anim_cell.Add(anim);

            // The label is found by path under the cell, so every cell needs a child named
            // text_price. The local name shadows the field, which is why the field is reached
            // through this.
            go = GameObject.Find(str + "/text_price");
            tk2dTextMesh text_cell = go.GetComponent<tk2dTextMesh>();
            // This text is only a placeholder; Hide_Icons at the end of Init sets every label to
            // an empty string before the menu is ever shown.
            text_cell.text = "jee";
            this.text_cell.Add(text_cell);
        }

        // Second pass over the cells: the lock badge icon_locked_N and the buy badge icon_buy_N
        // for each cell, hidden as soon as they are stored.
        for (int i = 0; i < CELLS; i++)
        {
            String str = "icon_locked_" + (i + 1);
            GameObject go = GameObject.Find(str);
            // Comparing a GameObject with false uses Unity's implicit bool conversion, which gives
            // false for a null or destroyed object. This check only logs a message and does not
            // skip the lines after it.
            if (go == false)
            {
                Log.Message("Unable to find lock icons for cells");
            }
            icon_lock[i] = go;
            go.SetActive(false);

            str = "icon_buy_" + (i + 1);
            go = GameObject.Find(str);
            if (go == false)
            {
                Log.Message("Unable to find buy icons for cells");
            }
            icon_lock_buy[i] = go;
            go.SetActive(false);
        }

        // Only this one anchor is kept from the menu's layout; Activate_Cells converts it to
        // screen space to decide whether the ability buttons must be hidden.
        this.Anchor_Bottom_Left = GameObject.Find("Anchor_Build_Menu_Bottom_Left");

        // Each Set_Icon call finds one icon, adds it to icon_list and returns it. The fields
        // filled here are the ones Open moves onto cells and switches on.
        icon_depot = Set_Icon("icon_depot");
        icon_outpost = Set_Icon("icon_outpost");
        icon_perimeter_defense = Set_Icon("icon_perimeter_defense");
        icon_missile_tower = Set_Icon("icon_missile_tower");
        icon_gauss_tower = Set_Icon("icon_gauss_tower");
        icon_sniper_tower = Set_Icon("icon_sniper_tower");
        icon_railgunners = Set_Icon("icon_railgunners");
        icon_AT_infantry = Set_Icon("icon_AT_infantry");
        icon_barracks = Set_Icon("icon_barracks");
        icon_armoury = Set_Icon("icon_armoury");
        icon_spec_ops_marines = Set_Icon("icon_spec_ops_marines");
        icon_heavy_armoury = Set_Icon("icon_heavy_armoury");
        icon_exo_factory = Set_Icon("icon_exo_factory");
        icon_tech_lab = Set_Icon("icon_tech_lab");
        icon_satellite_uplink = Set_Icon("icon_satellite_uplink");
        icon_atomizer = Set_Icon("icon_atomizer");
        icon_microwave_caster = Set_Icon("icon_microwave_caster");
        icon_drone_host = Set_Icon("icon_drone_host");
        icon_scavengers = Set_Icon("icon_scavengers");
        icon_hunters = Set_Icon("icon_hunters");
        // icon_hunters_revert is found with the same name as icon_hunters, so both fields point at
        // the same scene object and icon_list holds it twice. Open uses this field in the
        // scavengers branch and the other one elsewhere.
        icon_hunters_revert = Set_Icon("icon_hunters");
        icon_science_lab = Set_Icon("icon_science_lab");
        icon_pulse_cannon = Set_Icon("icon_pulse_cannon");
        icon_EMP_generator = Set_Icon("icon_EMP_generator");
        icon_demolish = Set_Icon("icon_demolish");
        // icon_waypoint is in icon_list and is also hidden by name in Hide_Icons. Open shows it
        // for the building types that list it, without moving it onto any cell.
        icon_waypoint = Set_Icon("icon_waypoint");

        // Depot icons
        icon_depot_scanner = GameObject.Find("icon_scanner");
        // These depot sub-icons use GameObject.Find directly instead of Set_Icon. A missing one is
        // not logged here, but its null entry still lands in icon_list, where Hide_Icons reports
        // it each time it runs.
        icon_list.Add(icon_depot_scanner);
        icon_depot_grenades = GameObject.Find("icon_grenades");
        icon_list.Add(icon_depot_grenades);
        icon_depot_fortifications = GameObject.Find("icon_fortifications");
        icon_list.Add(icon_depot_fortifications);

        // Outpost icons
        icon_outpost_mortar = GameObject.Find("icon_mortar");
        // The outpost sub-icons are registered the same direct way as the depot ones, with the
        // scene names lacking the outpost prefix.
        icon_list.Add(icon_outpost_mortar);
        icon_outpost_reloaders = GameObject.Find("icon_reloaders");
        icon_list.Add(icon_outpost_reloaders);
        icon_outpost_heavy_rifles = GameObject.Find("icon_heavy_rifles");
        icon_list.Add(icon_outpost_heavy_rifles);

        // Perimeter defense
        icon_perimeter_defense_high_pressure_chambers = Set_Icon("icon_high_pressure_chambers");
        icon_perimeter_defense_phosphorous_mortar_rounds = Set_Icon("icon_phosphorous_mortar_rounds");
        icon_perimeter_defense_exotic_chemical_compound = Set_Icon("icon_exotic_chemical_compound");

        // Missile tower
        icon_missile_tower_incendiary_warheads = Set_Icon("icon_incendiary_warheads");
        icon_missile_tower_rocket_pod = Set_Icon("icon_rocket_pod");
        icon_missile_tower_auto_reloader = Set_Icon("icon_auto_reloader");

        // Gauss tower
        icon_gauss_tower_uranium_depleted_rounds = Set_Icon("icon_uranium_depleted_rounds");
        icon_gauss_tower_exposed_pressure_chamber = Set_Icon("icon_exposed_pressure_chamber");
        icon_gauss_tower_high_velocity_launcher = Set_Icon("icon_high_velocity_launcher");

        // Sniper tower
        icon_sniper_tower_heavy_barrels = Set_Icon("icon_heavy_barrels");
        icon_sniper_tower_HE_rounds = Set_Icon("icon_HE_rounds");
        icon_sniper_tower_flashbangs = Set_Icon("icon_flashbangs");

        // Railgunners
        icon_railgunners_ultra_dense_slugs = Set_Icon("icon_ultra_dense_slugs");
        icon_railgunners_magnetic_flux = Set_Icon("icon_magnetic_flux");

        // AT Infantry
        icon_AT_infantry_acid_warheads = Set_Icon("icon_acid_warheads");
        icon_AT_infantry_EMP_mortar = Set_Icon("icon_EMP_mortar");
        icon_AT_infantry_targetter = Set_Icon("icon_targetter");

        // Barracks
        icon_barracks_armour = Set_Icon("icon_reinforced_armour");
        icon_barracks_replicator = Set_Icon("icon_replicator");
        icon_barracks_bazooka = Set_Icon("icon_bazooka");

        // Armoury
        icon_armoury_shotguns = Set_Icon("icon_shotguns");
        icon_armoury_power_armour = Set_Icon("icon_power_armour");
        icon_armoury_chaff_mortar = Set_Icon("icon_chaff_mortar");

        // Spec ops marines
        icon_spec_ops_marines_claymores = Set_Icon("icon_claymores");
        icon_spec_ops_marines_cloaking = Set_Icon("icon_cloaking");
        icon_spec_ops_marines_disruptor_grenades = Set_Icon("icon_disruptor_grenades");

        // Heavy armoury
        icon_heavy_armoury_assault_rifles = Set_Icon("icon_assault_rifles");
        icon_heavy_armoury_power_swords = Set_Icon("icon_power_swords");
        icon_heavy_armoury_grenade_launchers = Set_Icon("icon_grenade_launchers");

        // Exo factory
        icon_exo_factory_titanium_plating = Set_Icon("icon_titanium_plating");
        icon_exo_factory_servo_actuators = Set_Icon("icon_servo_actuators");
        icon_exo_factory_streamlined_production = Set_Icon("icon_streamlined_production");

        // Tech lab
        icon_tech_lab_radar = Set_Icon("icon_radar");
        icon_tech_lab_capacitor = Set_Icon("icon_capacitor");
        icon_tech_lab_transformer = Set_Icon("icon_transformer");

        // Satellite uplink
        icon_satellite_uplink_GPS = Set_Icon("icon_GPS");
        icon_satellite_uplink_power_core = Set_Icon("icon_power_core");

        // Atomizer
        icon_atomizer_sub_space_refractor = Set_Icon("icon_sub_space_refractor");
        icon_atomizer_targeting_sensors = Set_Icon("icon_targeting_sensors");
        icon_atomizer_polarized_dish = Set_Icon("icon_polarized_dish");

        // Microwave caster
        icon_microwave_caster_targeting_buffer = Set_Icon("icon_targeting_buffer");
        icon_microwave_caster_enhanced_refractor = Set_Icon("icon_enhanced_refractor");
        icon_microwave_caster_orbital_transmitter = Set_Icon("icon_orbital_transmitter");

        // Drone host
        icon_drone_host_microbatteries = Set_Icon("icon_microbatteries");
        icon_drone_host_targeting_chips = Set_Icon("icon_targeting_chips");
        icon_drone_host_hacked_power_chips = Set_Icon("icon_hacked_power_chips");

        // Scavengers
        icon_scavengers_magnetic_clamps = Set_Icon("icon_magnetic_clamps");
        icon_scavengers_detonation_charges = Set_Icon("icon_detonation_charges");
        icon_scavengers_titanium_cutters = Set_Icon("icon_titanium_cutters");

        // Hunters
        icon_hunters_high_power_cutters = Set_Icon("icon_high_power_cutters");
        icon_hunters_nail_guns = Set_Icon("icon_nail_guns");
        icon_hunters_EMP_detonators = Set_Icon("icon_EMP_detonators");

        // Science lab
        icon_science_lab_modulator = Set_Icon("icon_modulator");
        icon_science_lab_bad_insulation = Set_Icon("icon_bad_insulation");
        icon_science_ultra_capacitor = Set_Icon("icon_ultra_capacitor");

        // Pulse cannon
        icon_pulse_cannon_magnetic_condenser = Set_Icon("icon_magnetic_condenser");
        icon_pulse_cannon_transfusor = Set_Icon("icon_transfusor");
        icon_pulse_particle_matrix = Set_Icon("icon_particle_matrix");

        // EMP generator
        icon_EMP_generator_pulse_aligner = Set_Icon("icon_pulse_aligner");
        icon_EMP_generator_auxiliary_generator = Set_Icon("icon_auxiliary_generator");
        icon_EMP_generator_overcharge = Set_Icon("icon_overcharge");

        // Auxiliary icons
        icon_selected = GameObject.Find("cell_selected");

        // Hiding everything last also replaces the placeholder price text, so the menu starts
        // blank until the first Open fills it.
        Hide_Icons();
    }

    /// <summary>
    /// Finds one icon by its exact scene name and logs an error if no active object has that name.
    /// The result, even a null one, is added to icon_list and returned so the caller can store it
    /// in its field.
    /// </summary>
    private GameObject Set_Icon(String str)
    {
        GameObject go = GameObject.Find(str);
        // Same implicit bool check as in Init. The null result is still registered and returned,
        // so the caller's field stays null.
        if (go == false)
        {
            Log.Error("error terror, cannot find icon " + str);
        }
        icon_list.Add(go);
        return go;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Resets the menu to a blank state. It switches off every registered icon, all lock and buy
    /// badges, the selection highlight, the waypoint icon and the robot icons held by GUI_ingame,
    /// and empties every price label. Open calls it first and Init calls it last.
    /// </summary>
    public void Hide_Icons()
    {
        // Hide main icons
        foreach (GameObject go in icon_list)
        {
            // Null entries come from icons Init could not find. Each one is reported on every call
            // rather than stopping the loop, so the remaining icons are still hidden.
            if (go)
            {
                go.SetActive(false);
            }
            else
            {
                // The same missing icon is logged once per Hide_Icons call, which means once per
                // Open.
                Log.Error("null icon in icon_list");
            }
        }

        // Hide lock icons
        foreach (GameObject go in icon_lock)
        {
            // Unlike icon_list, the badge arrays are used here without a null check, so every
            // icon_locked_N and icon_buy_N must exist in the scene.
            go.SetActive(false);
        }
        foreach (GameObject go in icon_lock_buy)
        {
            go.SetActive(false);
        }

        // Hide texts
        foreach (tk2dTextMesh text in text_cell)
        {
            // The text is blanked rather than the label hidden, so a cell that gets no price this
            // time shows no stale number from an earlier opening.
            text.text = String.Empty;
        }

        // Disable misc icons
        icon_selected.SetActive(false);
        // The waypoint icon is hidden by name even though it is also in icon_list. Open turns it
        // back on only for the building types that need it.
        icon_waypoint.SetActive(false);
        // The robot icons belong to the in-game GUI object rather than this menu, but they are
        // switched off every time the menu is reset.
        foreach(GameObject bot_icon in Game_Manager.Get_Instance().GUI_ingame.robot_icon_list)
        {
            bot_icon.SetActive(false);
        }
    }

    /// <summary>
    /// Enables the cells whose indexes are in list and plays each cell's opening animation. It then
    /// clamps the menu so those cells stay on screen and hides the ability buttons when the menu
    /// would cover them. The indexes go straight into go_cell and anim_cell, so each must be in
    /// 0..5, and the clamp uses the list as passed even if Open switches a cell off afterwards.
    /// </summary>
    protected void Activate_Cells(int[] list)
    {
        // Cell 4 or 5 in the list raises the bottom limit from 45 to 115 pixels, and cell 1 or 2
        // lowers the top limit from 50 to 95 pixels below the top anchor.
        bool requires_upper_anchor = false;
        bool requires_too_high_anchor = false;

        for (int i = 0; i < list.Length; i++)
        {
            int index = list[i];

            // Only these four indexes affect the limits. Cells 0 and 3 are enabled without
            // changing either flag.
            if (index == 1 || index == 2)
            {
                requires_too_high_anchor = true;
            }
            else if (index == 4 || index == 5)
            {
                requires_upper_anchor = true;
            }

            // Cells are enabled in list order. A duplicate index would enable the same cell and
            // restart its animation twice.
            go_cell[index].SetActive(true);
            anim_cell[index].Play("Build_Menu_Open");
        }

      // Check that menu is on screen and reposition if needed
      Vector3 menu_pos = transform.position;
      if (menu_pos.x < -720)
      {
        menu_pos.x = -720.0f;
      }
      else if (menu_pos.x > 710)
      {
        menu_pos.x = 710.0f;
      }

      // The menu and three anchors are converted to screen pixels with the GUI camera, so all the
      // limits and overlap tests below are in pixels.
      Game_Manager gamemanager = Game_Manager.Get_Instance();
      tk2dCamera cam = Game_Manager.camera_GUI;
      // sspos is taken after the x clamp but before the y clamp, so the overlap tests further down
      // use the y the menu had when Open placed it.
      Vector3 sspos = cam.camera.WorldToScreenPoint(menu_pos);
      Vector3 sspos_abl = cam.camera.WorldToScreenPoint(gamemanager.GUI_ingame.anchor_ability_button_container.transform.position);
      Vector3 sspos_top = cam.camera.WorldToScreenPoint(gamemanager.GUI_ingame.anchor_top.transform.position);
      // The bottom-left anchor is read from the menu Game_Manager holds, at its position before
      // transform.position is updated at the end of this method.
      Vector3 sspos_bl = cam.camera.WorldToScreenPoint(gamemanager.build_menu.Anchor_Bottom_Left.transform.position);
            
      // Pixel limits for the menu pivot. Example: with cells 1, 3 and 4 and the top anchor at y =
      // 700, the floor is 115 because of cell 4 and the ceiling is 700 - 95 = 605 because of cell
      // 1. With only cells 0 and 3 the range is 45 to 650.
      float min = 115.0f;
        if (requires_upper_anchor == false)
        {
            min = 45.0f;
        }
        float max = sspos_top.y - 50.0f;
        if (requires_too_high_anchor)
        {
            max = sspos_top.y - 95.0f;
        }
        
      // An out-of-range pivot is snapped to the limit by converting that pixel height back to
      // world space. Only the y of the result is used, so the 0 given for x does not matter.
      // Example: a pivot at 30 px with a floor of 45 moves to the world y of 45 px.
      if (sspos.y < min)
      {
        menu_pos.y = cam.camera.ScreenToWorldPoint(new Vector3(0, min)).y;
      }
      else if (sspos.y > max)
      {
        menu_pos.y = cam.camera.ScreenToWorldPoint(new Vector3(0, max)).y;
      }

      // Check if too close to ability buttons
      bool hide_abmenu = false;      
      // When no cell 4 or 5 is used, the bottom-left anchor is treated as 45 pixels higher before
      // the first overlap test.
      if (requires_upper_anchor == false)
      {
        sspos_bl.y = sspos_bl.y + 45;
      }
      
      // First test: the bottom-left anchor lies both below and to the left of the ability button
      // container on screen.
      if (sspos_bl.y < sspos_abl.y && sspos_bl.x < sspos_abl.x)
      {
        hide_abmenu = true;
      }
      // Second test: the pivot lies left of a point 170 px right of the container and less than 25
      // px above the floor. Example: floor 45, pivot (300, 60), container x 200 gives 300 < 370
      // and 60 < 70, so the buttons are hidden.
      if (sspos.x < sspos_abl.x+170 && sspos.y < min+25)
      {
        hide_abmenu = true;
      }
      if (hide_abmenu)
      {
        // Close calls Show_Ability_Buttons, which brings the buttons back once the menu is
        // dismissed through it.
        Game_Manager.Get_Instance().GUI_ingame.Hide_Ability_Buttons();
      }

      // The clamped position is applied once, after all the screen tests, so the tests above used
      // the position before this call moved the menu.
      transform.position = menu_pos;
    }

    /// <summary>
    /// Places the menu at to_pos and fills it for Game_Manager.current_tower. An empty slot gets
    /// build choices; every other type gets demolish in cell 1 and up to three upgrades or
    /// transforms in cells 3..5. In a cell, an upgrade not yet bought and not locked by the map
    /// shows its icon and price. A bought one shows the follow-on tower or hides the cell, and a
    /// map lock shows the lock badge instead. The menu object is activated last.
    /// </summary>
    public void Open(Vector3 to_pos)
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        ARM_Vars vars = ARM_Vars.Get_Instance();

        int index = -1;

        // Insert menu to pos
        Vector3 pos = transform.position;
        pos.x = to_pos.x;
        pos.y = to_pos.y;
        transform.position = pos;

        // Clears everything from the previous opening, including the selection highlight, so the
        // first tap on any cell after opening only selects.
        Hide_Icons();
        AudioController.Play("UI_open");

        // Hide all cells and icons
        for (int i = 0; i < CELLS; i++)
        {
            // Every cell starts off here; only the cells passed to Activate_Cells in the branch
            // below come back on.
            go_cell[i].SetActive(false);
            // The badges are moved onto their cells on every opening, so they follow the cells
            // wherever the menu ends up after Activate_Cells clamps it.
            icon_lock[i].transform.position = go_cell[i].transform.position;
            icon_lock[i].SetActive(false);
            // The buy badge sits one unit lower in z than its cell, which keeps it apart from the
            // cell icon that is moved to the same x and y.
            icon_lock_buy[i].transform.position = go_cell[i].transform.position + new Vector3(0, 0, -1.0f);
            icon_lock_buy[i].SetActive(false);
        }

        // Empty slot: no demolish cell. The depot goes in cell 0 and the tech lab in cell 3, and
        // the railgunners and pulse cannon go in cells 1 and 2 when the hi-tech pack is owned.
        if (gamemanager.current_tower.type == Building_Type.none)
        {
            int[] list = {0,3};

            // The same pack test appears again below. Both must agree so that the cells enabled
            // here are the ones that get filled.
            if (is_mobile && ARM_Vars.Get_Instance().shop_items.unlocked_hitech_pack)
            {
                list = new int[] { 0, 1, 2, 3 };
            }

            Activate_Cells(list);

            index = 0;
            if (!vars.current_map_item.locked_depot)
            {
                // Concatenating with String.Empty turns the integer from Get_Tower_Cost into the
                // label text.
                text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.depot);
                // Icons are moved onto the cell they use this time, because one icon can appear in
                // different cells. Railgunners, for example, sits in cell 1 here and in cell 3 for
                // a sniper tower.
                icon_depot.transform.position = go_cell[index].transform.position;
                icon_depot.SetActive(true);
            }
            else
            {
                // A locked depot leaves cell 0 enabled with only the lock badge on it and no
                // price.
                icon_lock[index].SetActive(true);
            }

            if (is_mobile && ARM_Vars.Get_Instance().shop_items.unlocked_hitech_pack)
            {
                // These cells match the indexes Upgrade_Railgunners and Upgrade_Pulse_Cannon pick
                // when the current type is none.
                index = 1;
                text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.railgunners);
                icon_railgunners.transform.position = go_cell[index].transform.position;
                icon_railgunners.SetActive(true);

                index = 2;
                text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.pulse_cannon);
                icon_pulse_cannon.transform.position = go_cell[index].transform.position;
                icon_pulse_cannon.SetActive(true);
            }

            index = 3;
            if (!vars.current_map_item.locked_tech_lab)
            {
                text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.tech_lab);
                icon_tech_lab.transform.position = go_cell[index].transform.position;
                icon_tech_lab.SetActive(true);
            }
            else
            {
                icon_lock[index].SetActive(true);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.depot)
        {
            // Depot: demolish, then scanner or outpost in cell 3, grenades in cell 4, and
            // fortifications or barracks in cell 5.
            int[] list = {1,3,4,5};
			// The cast relies on current_tower being an ARM_Tower_Depot whenever its type is
			// depot.
			ARM_Tower_Depot tower_script = (ARM_Tower_Depot)gamemanager.current_tower;

			// With fortifications bought and barracks barred, cell 5 would offer nothing, so it is
			// dropped from the list before Activate_Cells positions the menu.
			if (gamemanager.current_tower.no_barracks && tower_script.upgrade_fortifications)
			{
				list = new int[] {1,3,4};
			}

            Activate_Cells(list);
            // Demolish always goes in cell 1 at that cell's position; Set_Demolish may switch the
            // cell off again for towers that cannot be demolished.
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);
            
            index = 3;
			// The scanner comes first. Once it is bought the same cell offers the outpost
			// transform, priced from Get_Tower_Cost instead of a vars field.
			if (!tower_script.upgrade_scanner)
            {
                if (!vars.current_map_item.locked_depot_scanner)
                {
                    icon_depot_scanner.transform.position = go_cell[index].transform.position;
                    icon_depot_scanner.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_scanner;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_outpost)
                {
                    icon_outpost.transform.position = go_cell[index].transform.position;
                    icon_outpost.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.outpost);
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            // In this cell the map lock is tested before the purchase flag, the reverse of cells 3
            // and 5. A map that locks grenades shows the lock whether or not the tower already has
            // them.
            if (!vars.current_map_item.locked_depot_grenades)
            {
                if (!tower_script.upgrade_grenades)
                {
                    icon_depot_grenades.transform.position = go_cell[index].transform.position;
                    icon_depot_grenades.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_grenades;
                }
                else
                {
                    // A bought grenades upgrade has nothing after it, so the cell is switched off
                    // even though Activate_Cells already counted it when clamping the menu.
                    go_cell[index].SetActive(false);
                }
            }
            else
            {
                icon_lock[index].SetActive(true);
            }

            index = 5;
            if (!tower_script.upgrade_fortifications)
            {
                if (!vars.current_map_item.locked_depot_fortifications)
                {
                    icon_depot_fortifications.transform.position = go_cell[index].transform.position;
                    icon_depot_fortifications.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_fortifications;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                // With no_barracks set, this branch never has cell 5 enabled, because the list
                // above already dropped it.
                if (!gamemanager.current_tower.no_barracks)
                {
                    if (!vars.current_map_item.locked_barracks)
                    {
                        icon_barracks.transform.position = go_cell[index].transform.position;
                        icon_barracks.SetActive(true);
                        text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.barracks);
                    }
                    else
                    {
                        icon_lock[index].SetActive(true);
                    }
                }
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.outpost)
        {
            // Outpost: heavy rifles then sniper tower in cell 3, mortar then perimeter defense in
            // cell 4, and reloaders in cell 5. Each transform adds a buy badge when the military
            // pack is missing on mobile.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Outpost tower_script = (ARM_Tower_Outpost)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            // go holds this cell's upgrade icon so the shared lines below position and show it. It
            // is reassigned for each of the next cells.
            GameObject go = icon_outpost_heavy_rifles;

            if (!tower_script.upgrade_heavy_rifles)
            {
                if (!vars.current_map_item.locked_outpost_heavy_rifles)
                {
                    go.transform.position = go_cell[index].transform.position;
                    go.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_heavy_rifles;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_sniper_tower)
                {
                    icon_sniper_tower.transform.position = go_cell[index].transform.position;
                    icon_sniper_tower.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.sniper_tower);
                    // The buy badge is shown on top of the icon and price. In that case
                    // Upgrade_Sniper_Tower opens the purchase dialog on the second tap instead of
                    // building.
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
                    {
                        icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            go = icon_outpost_mortar;

            if (!tower_script.upgrade_mortar)
            {
                if (!vars.current_map_item.locked_outpost_mortar)
                {
                    go.transform.position = go_cell[index].transform.position;
                    go.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_mortar;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_perimeter_defense)
                {
                    icon_perimeter_defense.transform.position = go_cell[index].transform.position;
                    icon_perimeter_defense.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.perimeter_defense);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
                    {
                        icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 5;
            go = icon_outpost_reloaders;

            // Reloaders has no map-lock test, so it is offered whenever the outpost has not bought
            // it yet.
            if (!tower_script.upgrade_reloaders)
            {
                go.transform.position = go_cell[index].transform.position;
                go.SetActive(true);
                text_cell[index].text = String.Empty + vars.uc_reloaders;
            }
            else
            {
                // Once reloaders is bought the cell is hidden, leaving the outpost menu with only
                // cells 1, 3 and 4 showing.
                go_cell[index].SetActive(false);
            }
        }
        
        else if (gamemanager.current_tower.type == Building_Type.perimeter_defense)
        {
            // Perimeter defense: high-pressure chambers then missile tower in cell 3, phosphorous
            // rounds in cell 4, and exotic compound then AT infantry in cell 5.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Perimeter_Defense tower_script = (ARM_Tower_Perimeter_Defense)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_high_pressure_chambers)
            {
                if (!vars.current_map_item.locked_perimeter_defense_high_pressure_chambers)
                {
                    icon_perimeter_defense_high_pressure_chambers.transform.position = go_cell[index].transform.position;
                    icon_perimeter_defense_high_pressure_chambers.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_high_pressure_chambers;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_missile_tower)
                {
                    icon_missile_tower.transform.position = go_cell[index].transform.position;
                    icon_missile_tower.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.missile_tower);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
                    {
                        icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            // As with the depot grenades, the map lock is tested before the purchase flag here.
            if (!vars.current_map_item.locked_perimeter_defense_phosphorous_mortar_rounds)
            {
                if (!tower_script.upgrade_phosphorous_mortar_rounds)
                {
                    icon_perimeter_defense_phosphorous_mortar_rounds.transform.position = go_cell[index].transform.position;
                    icon_perimeter_defense_phosphorous_mortar_rounds.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_phosphorous_mortar_rounds;
                }
                else
                {
                    go_cell[index].SetActive(false);
                }
            }
            else
            {
                icon_lock[index].SetActive(true);
            }

            index = 5;
            if (!tower_script.upgrade_exotic_chemical_compound)
            {
                if (!vars.current_map_item.locked_perimeter_defense_exotic_chemical_coumpound)
                {
                    icon_perimeter_defense_exotic_chemical_compound.transform.position = go_cell[index].transform.position;
                    icon_perimeter_defense_exotic_chemical_compound.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_exotic_chemical_compound;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                // The AT infantry transform appears only after the exotic compound upgrade is
                // bought, and its buy badge follows the military pack.
                if (!vars.current_map_item.locked_AT_infantry)
                {
                    icon_AT_infantry.transform.position = go_cell[index].transform.position;
                    icon_AT_infantry.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.AT_infantry);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
                    {
                        icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.missile_tower)
        {
            // Missile tower: three upgrades in cells 3..5 and no transforms; each bought upgrade
            // hides its cell, so a fully upgraded tower shows only demolish.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Missile_Tower tower_script = (ARM_Tower_Missile_Tower)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_incendiary_warheads)
            {
                if (!vars.current_map_item.locked_missile_tower_incendiary_warheads)
                {
                    icon_missile_tower_incendiary_warheads.transform.position = go_cell[index].transform.position;
                    icon_missile_tower_incendiary_warheads.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_incendiary_warheads;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            // upgrade_rocked_pod is the flag Upgrade_Rocket_Pod sets, so this test and that
            // handler must use the same field.
            if (!tower_script.upgrade_rocked_pod)
            {
                if (!vars.current_map_item.locked_missile_tower_rocket_pod)
                {
                    icon_missile_tower_rocket_pod.transform.position = go_cell[index].transform.position;
                    icon_missile_tower_rocket_pod.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_rocket_pod;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_auto_reloader)
            {
                if (!vars.current_map_item.locked_missile_tower_auto_reloader)
                {
                    icon_missile_tower_auto_reloader.transform.position = go_cell[index].transform.position;
                    icon_missile_tower_auto_reloader.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_auto_reloader;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.gauss_tower)
        {
            // Gauss tower: uranium rounds, exposed chamber and high-velocity launcher in cells
            // 3..5, each cell hidden once its upgrade is bought.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Gauss_Tower tower_script = (ARM_Tower_Gauss_Tower)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_uranium_depleted_rounds)
            {
                if (!vars.current_map_item.locked_gauss_tower_uranium_depleted_rounds)
                {
                    icon_gauss_tower_uranium_depleted_rounds.transform.position = go_cell[index].transform.position;
                    icon_gauss_tower_uranium_depleted_rounds.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_uranium_depleted_rounds;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_exposed_pressure_chamber)
            {
                if (!vars.current_map_item.locked_gauss_tower_exposed_pressure_chamber)
                {
                    icon_gauss_tower_exposed_pressure_chamber.transform.position = go_cell[index].transform.position;
                    icon_gauss_tower_exposed_pressure_chamber.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_exposed_pressure_chamber;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_high_velocity_launcher)
            {
                if (!vars.current_map_item.locked_gauss_tower_high_velocity_launcher)
                {
                    icon_gauss_tower_high_velocity_launcher.transform.position = go_cell[index].transform.position;
                    icon_gauss_tower_high_velocity_launcher.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_high_velocity_launcher;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.sniper_tower)
        {
            // Sniper tower: heavy barrels then railgunners in cell 3, HE rounds then gauss tower
            // in cell 4, and flashbangs in cell 5.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Sniper_Tower tower_script = (ARM_Tower_Sniper_Tower)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_heavy_barrels)
            {
                if (!vars.current_map_item.locked_sniper_tower_heavy_barrels)
                {
                    icon_sniper_tower_heavy_barrels.transform.position = go_cell[index].transform.position;
                    icon_sniper_tower_heavy_barrels.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_heavy_barrels;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_railgunners)
                {
                    icon_railgunners.transform.position = go_cell[index].transform.position;
                    icon_railgunners.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.railgunners);
                    // The railgunners badge follows the hi-tech pack, the same pack
                    // Upgrade_Railgunners checks; the gauss tower in cell 4 uses the military
                    // pack.
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_hitech_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_HE_rounds)
            {
                if (!vars.current_map_item.locked_sniper_tower_HE_rounds)
                {
                    icon_sniper_tower_HE_rounds.transform.position = go_cell[index].transform.position;
                    icon_sniper_tower_HE_rounds.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_HE_rounds;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_gauss_tower)
                {
                    icon_gauss_tower.transform.position = go_cell[index].transform.position;
                    icon_gauss_tower.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.gauss_tower);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 5;
            if (!tower_script.upgrade_flashbangs)
            {
                if (!vars.current_map_item.locked_sniper_tower_flashbangs)
                {
                    icon_sniper_tower_flashbangs.transform.position = go_cell[index].transform.position;
                    icon_sniper_tower_flashbangs.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_flashbangs;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.railgunners)
        {
            // Railgunners has only two upgrades, so cell 5 is not in the list and stays off after
            // the reset loop above.
            int[] list = { 1, 3, 4 };
            Activate_Cells(list);

            ARM_Tower_Railgunners tower_script = (ARM_Tower_Railgunners)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_ultra_dense_slugs)
            {
                if (!vars.current_map_item.locked_railgunners_ultra_dense_slugs)
                {
                    icon_railgunners_ultra_dense_slugs.transform.position = go_cell[index].transform.position;
                    icon_railgunners_ultra_dense_slugs.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_ultra_dense_slugs;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_magnetic_flux)
            {
                if (!vars.current_map_item.locked_railgunners_magnetic_flux)
                {
                    icon_railgunners_magnetic_flux.transform.position = go_cell[index].transform.position;
                    icon_railgunners_magnetic_flux.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_magnetic_flux;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.AT_infantry)
        {
            // AT infantry: acid warheads, EMP mortar and targetter in cells 3..5, each hidden once
            // bought.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_AT_Infantry tower_script = (ARM_Tower_AT_Infantry)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_acid_warheads)
            {
                if (!vars.current_map_item.locked_AT_infantry_acid_warheads)
                {
                    icon_AT_infantry_acid_warheads.transform.position = go_cell[index].transform.position;
                    icon_AT_infantry_acid_warheads.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_acid_warheads;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_EMP_mortar)
            {
                if (!vars.current_map_item.locked_AT_infantry_EMP_mortar)
                {
                    icon_AT_infantry_EMP_mortar.transform.position = go_cell[index].transform.position;
                    icon_AT_infantry_EMP_mortar.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_EMP_mortar;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_targetter)
            {
                if (!vars.current_map_item.locked_AT_infantry_targetter)
                {
                    icon_AT_infantry_targetter.transform.position = go_cell[index].transform.position;
                    icon_AT_infantry_targetter.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_targetter;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.barracks)
        {
            // Barracks: reinforced armour then exo factory in cell 3, weapon replicator then
            // armoury in cell 4, and bazooka in cell 5. The waypoint icon is also shown.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Barracks tower_script = (ARM_Tower_Barracks)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);
            // The waypoint icon is switched on without being moved, so it stays wherever it sits
            // in the scene rather than on a numbered cell.
            icon_waypoint.SetActive(true);

            index = 3;
            if (!tower_script.upgrade_reinforced_armour)
            {
                if (!vars.current_map_item.locked_barracks_reinforced_armour)
                {
                    icon_barracks_armour.transform.position = go_cell[index].transform.position;
                    icon_barracks_armour.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_reinforced_armour;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_exo_factory)
                {
                    icon_exo_factory.transform.position = go_cell[index].transform.position;
                    icon_exo_factory.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.exo_factory);
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_weapon_replicator)
            {
                if (!vars.current_map_item.locked_barracks_weapon_replicator)
                {
                    icon_barracks_replicator.transform.position = go_cell[index].transform.position;
                    icon_barracks_replicator.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_weapon_replicator;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                // The armoury transform follows the weapon replicator upgrade, and its buy badge
                // follows the military pack.
                if (!vars.current_map_item.locked_armoury)
                {
                    icon_armoury.transform.position = go_cell[index].transform.position;
                    icon_armoury.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.armoury);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 5;
            if (!tower_script.upgrade_bazooka)
            {
                if (!vars.current_map_item.locked_barracks_bazooka)
                {
                    icon_barracks_bazooka.transform.position = go_cell[index].transform.position;
                    icon_barracks_bazooka.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_bazooka;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.armoury)
        {
            // Armoury: shotguns then spec ops marines in cell 3, power armour then heavy armoury
            // in cell 4, and chaff mortar in cell 5, with the waypoint icon.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Armoury tower_script = (ARM_Tower_Armoury)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);
            icon_waypoint.SetActive(true);

            index = 3;
            if (!tower_script.upgrade_shotguns)
            {
                if (!vars.current_map_item.locked_armoury_shotguns)
                {
                    icon_armoury_shotguns.transform.position = go_cell[index].transform.position;
                    icon_armoury_shotguns.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_shotguns;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_spec_ops_marines)
                {
                    icon_spec_ops_marines.transform.position = go_cell[index].transform.position;
                    icon_spec_ops_marines.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.spec_ops_marines);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_power_armour)
            {
                if (!vars.current_map_item.locked_armoury_power_armour)
                {
                    icon_armoury_power_armour.transform.position = go_cell[index].transform.position;
                    icon_armoury_power_armour.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_power_armour;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_heavy_armoury)
                {
                    icon_heavy_armoury.transform.position = go_cell[index].transform.position;
                    icon_heavy_armoury.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.heavy_armoury);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 5;
            if (!tower_script.upgrade_chaff_mortar)
            {
                if (!vars.current_map_item.locked_armoury_chaff_mortar)
                {
                    icon_armoury_chaff_mortar.transform.position = go_cell[index].transform.position;
                    icon_armoury_chaff_mortar.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_chaff_mortar;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.spec_ops_marines)
        {
            // Spec ops marines: claymores, cloaking and disruptor grenades in cells 3..5, each
            // hidden once bought, with the waypoint icon.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Spec_Ops_Marines tower_script = (ARM_Tower_Spec_Ops_Marines)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);
            icon_waypoint.SetActive(true);

            index = 3;
            if (!tower_script.upgrade_claymores)
            {
                if (!vars.current_map_item.locked_spec_ops_marines_claymores)
                {
                    icon_spec_ops_marines_claymores.transform.position = go_cell[index].transform.position;
                    icon_spec_ops_marines_claymores.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_claymores;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_cloaking)
            {
                if (!vars.current_map_item.locked_spec_ops_marines_cloaking)
                {
                    icon_spec_ops_marines_cloaking.transform.position = go_cell[index].transform.position;
                    icon_spec_ops_marines_cloaking.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_cloaking;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_disruptor_grenades)
            {
                if (!vars.current_map_item.locked_spec_ops_marines_disruptor_grenades)
                {
                    icon_spec_ops_marines_disruptor_grenades.transform.position = go_cell[index].transform.position;
                    icon_spec_ops_marines_disruptor_grenades.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_disruptor_grenades;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.heavy_armoury)
        {
            // Heavy armoury: assault rifles, power swords and grenade launchers in cells 3..5,
            // with the waypoint icon.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Heavy_Armoury tower_script = (ARM_Tower_Heavy_Armoury)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);
            icon_waypoint.SetActive(true);

            index = 3;
            if (!tower_script.upgrade_assault_rifles)
            {
                if (!vars.current_map_item.locked_heavy_armoury_assault_rifles)
                {
                    icon_heavy_armoury_assault_rifles.transform.position = go_cell[index].transform.position;
                    icon_heavy_armoury_assault_rifles.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_assault_rifles;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_power_swords)
            {
                if (!vars.current_map_item.locked_heavy_armoury_power_swords)
                {
                    icon_heavy_armoury_power_swords.transform.position = go_cell[index].transform.position;
                    icon_heavy_armoury_power_swords.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_power_swords;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_grenade_launchers)
            {
                if (!vars.current_map_item.locked_heavy_armoury_grenade_launchers)
                {
                    icon_heavy_armoury_grenade_launchers.transform.position = go_cell[index].transform.position;
                    icon_heavy_armoury_grenade_launchers.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_grenade_launchers;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.exo_factory)
        {
            // Exo factory: titanium plating, servo actuators and streamlined production in cells
            // 3..5, with the waypoint icon.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Exo_Factory tower_script = (ARM_Tower_Exo_Factory)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);
            icon_waypoint.SetActive(true);

            index = 3;
            if (!tower_script.upgrade_titanium_plating)
            {
                if (!vars.current_map_item.locked_exo_factory_titanium_plating)
                {
                    icon_exo_factory_titanium_plating.transform.position = go_cell[index].transform.position;
                    icon_exo_factory_titanium_plating.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_titanium_plating;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_servo_actuators)
            {
                if (!vars.current_map_item.locked_exo_factory_servo_actuators)
                {
                    icon_exo_factory_servo_actuators.transform.position = go_cell[index].transform.position;
                    icon_exo_factory_servo_actuators.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_servo_actuators;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_streamlined_production)
            {
                if (!vars.current_map_item.locked_exo_factory_streamlined_production)
                {
                    icon_exo_factory_streamlined_production.transform.position = go_cell[index].transform.position;
                    icon_exo_factory_streamlined_production.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_streamlined_production;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.tech_lab)
        {
            // Tech lab: radar then satellite uplink in cell 3, capacitor then drone host in cell
            // 4, and transformer then science lab in cell 5. Every transform badge here follows
            // the technology pack.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Tech_Lab tower_script = (ARM_Tower_Tech_Lab)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_radar)
            {
                if (!vars.current_map_item.locked_tech_lab_radar_dish)
                {
                    icon_tech_lab_radar.transform.position = go_cell[index].transform.position;
                    icon_tech_lab_radar.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_radar;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_satellite_uplink)
                {
                    icon_satellite_uplink.transform.position = go_cell[index].transform.position;
                    icon_satellite_uplink.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.satellite_uplink);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_capacitor)
            {
                if (!vars.current_map_item.locked_tech_lab_capacitor)
                {
                    icon_tech_lab_capacitor.transform.position = go_cell[index].transform.position;
                    icon_tech_lab_capacitor.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_capacitor;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_drone_host)
                {
                    icon_drone_host.transform.position = go_cell[index].transform.position;
                    icon_drone_host.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.drone_host);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 5;
            if (!tower_script.upgrade_transformer)
            {
                if (!vars.current_map_item.locked_tech_lab_transformer)
                {
                    icon_tech_lab_transformer.transform.position = go_cell[index].transform.position;
                    icon_tech_lab_transformer.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_transformer;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_science_lab)
                {
                    icon_science_lab.transform.position = go_cell[index].transform.position;
                    icon_science_lab.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.science_lab);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.satellite_uplink)
        {
            // Satellite uplink: GPS then microwave caster in cell 3, and power core then atomizer
            // in cell 4. Cell 5 is not used.
            int[] list = { 1, 3, 4 };
            Activate_Cells(list);

            ARM_Tower_Satellite_Uplink tower_script = (ARM_Tower_Satellite_Uplink)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_GPS)
            {
                if (!vars.current_map_item.locked_satellite_uplink_GPS)
                {
                    icon_satellite_uplink_GPS.transform.position = go_cell[index].transform.position;
                    icon_satellite_uplink_GPS.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_GPS;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_microwave_caster)
                {
                    icon_microwave_caster.transform.position = go_cell[index].transform.position;
                    icon_microwave_caster.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.microwave_caster);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_power_core)
            {
                if (!vars.current_map_item.locked_satellite_uplink_power_core)
                {
                    icon_satellite_uplink_power_core.transform.position = go_cell[index].transform.position;
                    icon_satellite_uplink_power_core.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_power_core;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_atomizer)
                {
                    icon_atomizer.transform.position = go_cell[index].transform.position;
                    icon_atomizer.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.atomizer);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.atomizer)
        {
            // Atomizer: sub-space refractor, targeting sensors and polarized dish in cells 3..5,
            // each hidden once bought.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Atomizer tower_script = (ARM_Tower_Atomizer)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_sub_space_refractor)
            {
                if (!vars.current_map_item.locked_atomizer_sub_space_refractor)
                {
                    icon_atomizer_sub_space_refractor.transform.position = go_cell[index].transform.position;
                    icon_atomizer_sub_space_refractor.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_sub_space_refractor;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_targeting_sensors)
            {
                if (!vars.current_map_item.locked_atomizer_targeting_sensors)
                {
                    icon_atomizer_targeting_sensors.transform.position = go_cell[index].transform.position;
                    icon_atomizer_targeting_sensors.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_targeting_sensors;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_polarized_dish)
            {
                if (!vars.current_map_item.locked_atomizer_polarized_dish)
                {
                    icon_atomizer_polarized_dish.transform.position = go_cell[index].transform.position;
                    icon_atomizer_polarized_dish.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_polarized_dish;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.microwave_caster)
        {
            // Microwave caster: targeting buffer, enhanced refractor and orbital transmitter in
            // cells 3..5, each hidden once bought.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Microwave_Caster tower_script = (ARM_Tower_Microwave_Caster)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_targeting_buffer)
            {
                if (!vars.current_map_item.locked_microwave_caster_targeting_buffer)
                {
                    icon_microwave_caster_targeting_buffer.transform.position = go_cell[index].transform.position;
                    icon_microwave_caster_targeting_buffer.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_targeting_buffer;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_enchanced_refractor)
            {
                if (!vars.current_map_item.locked_microwave_caster_enchanced_refractor)
                {
                    icon_microwave_caster_enhanced_refractor.transform.position = go_cell[index].transform.position;
                    icon_microwave_caster_enhanced_refractor.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_enhanced_refractor;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_orbital_transmitter)
            {
                if (!vars.current_map_item.locked_microwave_caster_orbital_transmitter)
                {
                    icon_microwave_caster_orbital_transmitter.transform.position = go_cell[index].transform.position;
                    icon_microwave_caster_orbital_transmitter.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_orbital_transmitter;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }
        
        else if (gamemanager.current_tower.type == Building_Type.drone_host)
        {
            // Drone host: microbatteries then scavengers in cell 3, targeting chips then hunters
            // in cell 4, and hacked power chips in cell 5, with the waypoint icon.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Drone_Host tower_script = (ARM_Tower_Drone_Host)gamemanager.current_tower;
            icon_waypoint.SetActive(true);
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_microbatteries)
            {
                if (!vars.current_map_item.locked_drone_host_microbatteries)
                {
                    icon_drone_host_microbatteries.transform.position = go_cell[index].transform.position;
                    icon_drone_host_microbatteries.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_microbatteries;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_scavengers)
                {
                    icon_scavengers.transform.position = go_cell[index].transform.position;
                    icon_scavengers.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.scavengers);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_targeting_chips)
            {
                if (!vars.current_map_item.locked_drone_host_targeting_chips)
                {
                    icon_drone_host_targeting_chips.transform.position = go_cell[index].transform.position;
                    icon_drone_host_targeting_chips.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_targeting_chips;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_hunters)
                {
                    icon_hunters.transform.position = go_cell[index].transform.position;
                    icon_hunters.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.hunters);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 5;
            if (!tower_script.upgrade_hacked_power_chips)
            {
                if (!vars.current_map_item.locked_drone_host_hacked_power_chips)
                {
                    icon_drone_host_hacked_power_chips.transform.position = go_cell[index].transform.position;
                    icon_drone_host_hacked_power_chips.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_hacked_power_chips;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.scavengers)
        {
            // Scavengers: magnetic clamps then hunters in cell 3, detonation charges then drone
            // host in cell 4, and titanium cutters in cell 5.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Scavengers tower_script = (ARM_Tower_Scavengers)gamemanager.current_tower;
            icon_waypoint.SetActive(true);
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_magnetic_clamps)
            {
                if (!vars.current_map_item.locked_scavengers_magnetic_clamps)
                {
                    icon_scavengers_magnetic_clamps.transform.position = go_cell[index].transform.position;
                    icon_scavengers_magnetic_clamps.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_magnetic_clamps;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_hunters)
                {
                    // The price is the literal 50, not Get_Tower_Cost. It matches the price of 50
                    // that Upgrade_Hunters passes to Build_Tower when the current tower is
                    // scavengers, which is also why that handler uses cell 3 in this case.
                    icon_hunters_revert.transform.position = go_cell[index].transform.position;
                    icon_hunters_revert.SetActive(true);
                    text_cell[index].text = "50";
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_detonation_charges)
            {
                if (!vars.current_map_item.locked_scavengers_detonation_charges)
                {
                    icon_scavengers_detonation_charges.transform.position = go_cell[index].transform.position;
                    icon_scavengers_detonation_charges.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_detonation_charges;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_drone_host)
                {
                    icon_drone_host.transform.position = go_cell[index].transform.position;
                    icon_drone_host.SetActive(true);
                    // The drone host label is fixed at 50 too, the price Upgrade_Drone_Host passes
                    // when the current tower is scavengers or hunters.
                    text_cell[index].text = "50";
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 5;
            if (!tower_script.upgrade_titanium_cutters)
            {
                if (!vars.current_map_item.locked_scavengers_titanium_cutters)
                {
                    icon_scavengers_titanium_cutters.transform.position = go_cell[index].transform.position;
                    icon_scavengers_titanium_cutters.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_titanium_cutters;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.hunters)
        {
            // Hunters: high-power cutters then scavengers in cell 3, nail guns then drone host in
            // cell 4, and EMP detonators in cell 5.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Hunters tower_script = (ARM_Tower_Hunters)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);
            icon_waypoint.SetActive(true);

            index = 3;
            if (!tower_script.upgrade_high_power_cutters)
            {
                if (!vars.current_map_item.locked_hunters_high_power_cutters)
                {
                    icon_hunters_high_power_cutters.transform.position = go_cell[index].transform.position;
                    icon_hunters_high_power_cutters.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_high_power_cutters;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_scavengers)
                {
                    icon_scavengers.transform.position = go_cell[index].transform.position;
                    icon_scavengers.SetActive(true);
                    // Fixed at 50 again, matching the price Upgrade_Scavengers passes when the
                    // current tower is hunters.
                    text_cell[index].text = "50";
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_nail_guns)
            {
                if (!vars.current_map_item.locked_hunters_nail_guns)
                {
                    icon_hunters_nail_guns.transform.position = go_cell[index].transform.position;
                    icon_hunters_nail_guns.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_nail_guns;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_drone_host)
                {
                    icon_drone_host.transform.position = go_cell[index].transform.position;
                    icon_drone_host.SetActive(true);
                    text_cell[index].text = "50";
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 5;
            if (!tower_script.upgrade_EMP_detonators)
            {
                if (!vars.current_map_item.locked_hunters_EMP_detonators)
                {
                    icon_hunters_EMP_detonators.transform.position = go_cell[index].transform.position;
                    icon_hunters_EMP_detonators.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_EMP_detonators;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.science_lab)
        {
            // Science lab: bad insulation then EMP generator in cell 3, ultra capacitor in cell 4,
            // and modulator then pulse cannon in cell 5.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Science_Lab tower_script = (ARM_Tower_Science_Lab)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);
            
            index = 3;
            if (!tower_script.upgrade_bad_insulation)
            {
                if (!vars.current_map_item.locked_science_lab_bad_insulation)
                {
                    icon_science_lab_bad_insulation.transform.position = go_cell[index].transform.position;
                    icon_science_lab_bad_insulation.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_bad_insulation;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_EMP_generator)
                {
                    icon_EMP_generator.transform.position = go_cell[index].transform.position;
                    icon_EMP_generator.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.EMP_generator);
                    // The badge on cell 3 follows the technology pack; the pulse cannon badge in
                    // cell 5 follows the hi-tech pack.
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }

            index = 4;
            if (!tower_script.upgrade_ultra_capacitor)
            {
                if (!vars.current_map_item.locked_science_lab_ultra_capacitor)
                {
                    icon_science_ultra_capacitor.transform.position = go_cell[index].transform.position;
                    icon_science_ultra_capacitor.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_ultra_capacitor;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_modulator)
            {
                if (!vars.current_map_item.locked_science_lab_modulator)
                {
                    icon_science_lab_modulator.transform.position = go_cell[index].transform.position;
                    icon_science_lab_modulator.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_modulator;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                if (!vars.current_map_item.locked_pulse_cannon)
                {
                    icon_pulse_cannon.transform.position = go_cell[index].transform.position;
                    icon_pulse_cannon.SetActive(true);
                    text_cell[index].text = String.Empty + gamemanager.Get_Tower_Cost(Building_Type.pulse_cannon);
                    if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_hitech_pack)
                    {
                        this.icon_lock_buy[index].SetActive(true);
                    }
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.pulse_cannon)
        {
            // Pulse cannon: magnetic condenser, transfusor and particle matrix in cells 3..5, each
            // hidden once bought.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_Pulse_Cannon tower_script = (ARM_Tower_Pulse_Cannon)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_magnetic_condenser)
            {
                if (!vars.current_map_item.locked_pulse_cannon_magnetic_condenser)
                {
                    icon_pulse_cannon_magnetic_condenser.transform.position = go_cell[index].transform.position;
                    icon_pulse_cannon_magnetic_condenser.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_magnetic_condenser;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_transfusor)
            {
                if (!vars.current_map_item.locked_pulse_cannon_transfusor)
                {
                    icon_pulse_cannon_transfusor.transform.position = go_cell[index].transform.position;
                    icon_pulse_cannon_transfusor.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_transfusor;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_particle_matrix)
            {
                if (!vars.current_map_item.locked_pulse_cannon_particle_matrix)
                {
                    icon_pulse_particle_matrix.transform.position = go_cell[index].transform.position;
                    icon_pulse_particle_matrix.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_particle_matrix;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else if (gamemanager.current_tower.type == Building_Type.EMP_generator)
        {
            // EMP generator: pulse aligner, auxiliary generator and overcharge in cells 3..5, each
            // hidden once bought.
            int[] list = { 1, 3, 4, 5 };
            Activate_Cells(list);

            ARM_Tower_EMP_Generator tower_script = (ARM_Tower_EMP_Generator)gamemanager.current_tower;
            Set_Demolish(gamemanager.current_tower, go_cell[1].transform.position);

            index = 3;
            if (!tower_script.upgrade_pulse_aligner)
            {
                if (!vars.current_map_item.locked_EMP_generator_pulse_aligner)
                {
                    icon_EMP_generator_pulse_aligner.transform.position = go_cell[index].transform.position;
                    icon_EMP_generator_pulse_aligner.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_pulse_aligner;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 4;
            if (!tower_script.upgrade_auxiliary_generator)
            {
                if (!vars.current_map_item.locked_EMP_generator_auxiliary_generator)
                {
                    icon_EMP_generator_auxiliary_generator.transform.position = go_cell[index].transform.position;
                    icon_EMP_generator_auxiliary_generator.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_auxiliary_generator;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }

            index = 5;
            if (!tower_script.upgrade_overcharge)
            {
                if (!vars.current_map_item.locked_EMP_generator_overcharge)
                {
                    icon_EMP_generator_overcharge.transform.position = go_cell[index].transform.position;
                    icon_EMP_generator_overcharge.SetActive(true);
                    text_cell[index].text = String.Empty + vars.uc_overcharge;
                }
                else
                {
                    icon_lock[index].SetActive(true);
                }
            }
            else
            {
                go_cell[index].SetActive(false);
            }
        }

        else
        {
            // For a type with no branch, no cell is enabled after the reset loop, but the menu
            // object is still activated below.
            Log.Error("Building type " + gamemanager.current_tower.type + " not implemented");
        }

        // Activating last means every cell, icon and badge is already in place when the menu
        // appears.
        transform.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the whole menu and brings back the ability buttons that Activate_Cells may have
    /// hidden. selected_cell keeps its value, but the next Open's Hide_Icons switches off the
    /// highlight, so the first tap after reopening still only selects.
    /// </summary>
    public void Close()
    {
        transform.gameObject.SetActive(false);
        Game_Manager.Get_Instance().GUI_ingame.Show_Ability_Buttons();
    }

    /// <summary>
    /// Handler for cell 1. The first tap selects and shows the demolish title and description; a
    /// second tap on the same cell plays the demolish sound, sells current_tower through
    /// Game_Manager and closes.
    /// </summary>
    public void Demolish()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 1;

        // A tap confirms only when the highlight is visible and already on this cell. A tap after
        // selecting another cell, or the first tap after an Open, only moves the highlight.
        if (!icon_selected.activeSelf || selected_cell != index)
        {
            icon_selected.SetActive(true);
            icon_selected.transform.position = go_cell[index].transform.position;
            selected_cell = index;

            gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_demolish");
            gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_desc_demolish");
        }
        else
        {
            AudioController.Play("demolish");
            gamemanager.Sell_Tower(gamemanager.current_tower);
            Close();
        }
    }

    /// <summary>
    /// Handler for cell 0 on an empty slot. Selecting plays the click and fires the build tutorial
    /// step. Confirming tries Build_Tower for a depot with the slot's scrap_used and a price of -1,
    /// closing on success and playing the fail sound otherwise.
    /// </summary>
    public void Depot()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();

        if (!icon_selected.activeSelf || selected_cell != 0)
        {
            icon_selected.SetActive(true);
            icon_selected.transform.position = go_cell[0].transform.position;
            selected_cell = 0;

            gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_depot");
            gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_desc_depot");

            // Build menu confirmation audio
            AudioController.Play("UI_click");

            // The tutorial calls are guarded because GUI_ingame may be absent; the other handlers
            // reach GUI_ingame without this check.
            if (gamemanager.GUI_ingame)
            {
                gamemanager.GUI_ingame.Tutorial_Trigger("build", "depot");
            }
        }
        else
        {
            if (gamemanager.Build_Tower(Building_Type.depot, gamemanager.current_tower.scrap_used, -1))
            {
                Close();
            }
            else
            {
                AudioController.Play("UI_fail");
            }

            // The build_confirmed tutorial step fires after the attempt whether or not the build
            // succeeded.
            if (gamemanager.GUI_ingame)
            {
                gamemanager.GUI_ingame.Tutorial_Trigger("build_confirmed", "depot");
            }
        }
    }

    /// <summary>
    /// Depot cell 3 upgrade. Selecting also draws a preview circle at the tower's range plus 100.
    /// Confirming buys the upgrade, adds its cost to the depot's scrap_used and adds 100 to
    /// mod_range, so the result matches the preview.
    /// </summary>
    public void Upgrade_Scanner()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;
		// The cast runs before either branch, so this handler relies on the menu having been
		// opened for a depot.
		ARM_Tower_Depot depot = (ARM_Tower_Depot)gamemanager.current_tower;

		float range_mod = 100.0f;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
            icon_selected.SetActive(true);
            icon_selected.transform.position = go_cell[index].transform.position;
            selected_cell = index;

            gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_scanner");
            gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_scanner");
            AudioController.Play("UI_click");

			// Example: a current range of 250 previews as a 350 circle.
			depot.Show_Range_Circle_Upgrade(depot.Get_Fire_Or_Deployment_Range() + range_mod);
		}
        else
        {
            // Build_Upgrade decides whether the purchase goes ahead. Only then is the cost read
            // again from ARM_Vars and added to scrap_used, the value later transforms pass to
            // Build_Tower.
            if (gamemanager.Build_Upgrade(Upgrade_Type.scanner))
            {
                int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.scanner);
                depot.scrap_used += cost;

                depot.upgrade_scanner = true;

                // Additive, so a depot with mod_range 0 ends at 100 and any other bonus already in
                // mod_range is kept.
                depot.mod_range += range_mod;

                Close();
				depot.Play_Sfx("depot_upgrade_scanner", true);
            }
            else
            {
                AudioController.Play("UI_fail");
            }
        }
    }

    /// <summary>
    /// Depot cell 5 upgrade. Selecting clears any range preview and fires a tutorial step.
    /// Confirming records the cost, sets the flag, gives the depot a crew of 3, activates its
    /// shooters, closes and fires the confirm tutorial step.
    /// </summary>
    public void Upgrade_Fortifications()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();

		ARM_Tower_Depot depot = (ARM_Tower_Depot)gamemanager.current_tower;

        int index = 5;
        if (!icon_selected.activeSelf || selected_cell != index)
        {
            icon_selected.SetActive(true);
            icon_selected.transform.position = go_cell[index].transform.position;
            selected_cell = index;

            gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_fortifications");
            gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_fortifications");
            AudioController.Play("UI_click");

            if (gamemanager.GUI_ingame)
            {
                // Both tutorial triggers in this method use the key fortifiations, so the select
                // and confirm steps stay paired.
                gamemanager.GUI_ingame.Tutorial_Trigger("upgrade", "fortifiations");
            }

            // Clearing the preview matters when the scanner cell was selected just before and left
            // its circle drawn.
            depot.Hide_Range_Circle_Upgrade();
        }
        else
        {
            if (gamemanager.Build_Upgrade(Upgrade_Type.fortifications))
            {
                int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.fortifications);
                depot.scrap_used += cost;

                // Once this flag is set, the next Open shows barracks in cell 5, or drops cell 5
                // when the tower has no_barracks.
                depot.upgrade_fortifications = true;

                // Add crew
                depot.crew = 3;
                // Activate_Shooters runs after the crew is set, so it sees the crew of 3.
                depot.Activate_Shooters();

                Close();
				depot.Play_Sfx("depot_upgrade_fortifications", true);

                if (gamemanager.GUI_ingame)
                {
                    gamemanager.GUI_ingame.Tutorial_Trigger("upgrade_confirm", "fortifiations");
                }
            }
            else
            {
                AudioController.Play("UI_fail");
            }
        }
    }

    /// <summary>
    /// Depot cell 4 upgrade. It clears any range preview on select, and on confirm it records the
    /// cost and sets upgrade_grenades with no modifier changed here. The next Open then hides cell
    /// 4.
    /// </summary>
    public void Upgrade_Grenade()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();

		ARM_Tower_Depot depot = (ARM_Tower_Depot)gamemanager.current_tower;

        int index = 4;
        if (!icon_selected.activeSelf || selected_cell != index)
        {
            icon_selected.SetActive(true);
            icon_selected.transform.position = go_cell[index].transform.position;
            selected_cell = index;

            gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_grenades");
            gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_grenades");
            AudioController.Play("UI_click");

			depot.Hide_Range_Circle_Upgrade();
        }
        else
        {
            if (gamemanager.Build_Upgrade(Upgrade_Type.grenades))
            {
                int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.grenades);
                depot.scrap_used += cost;

                depot.upgrade_grenades = true;

                Close();
				depot.Play_Sfx("depot_upgrade_grenades", true);
            }
            else
            {
                AudioController.Play("UI_fail");
            }
        }
    }

    /// <summary>
    /// Outpost cell 3 upgrade. The outpost is cast only after Build_Upgrade succeeds, so a failed
    /// purchase never touches the tower.
    /// </summary>
    public void Upgrade_Heavy_Rifles()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
            icon_selected.SetActive(true);
            icon_selected.transform.position = go_cell[index].transform.position;
            selected_cell = index;

            gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_heavy_rifles");
            gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_heavy_rifles");
            AudioController.Play("UI_click");
        }
        else
        {
            if (gamemanager.Build_Upgrade(Upgrade_Type.heavy_rifles))
            {
                ARM_Tower_Outpost outpost = (ARM_Tower_Outpost)gamemanager.current_tower;

                int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.heavy_rifles);
                outpost.scrap_used += cost;

                outpost.upgrade_heavy_rifles = true;

                // Additive: a mod_damage of 0 becomes 4, and a tower that already had 2 ends at 6.
                outpost.mod_damage += 4.0f;

                Close();
				outpost.Play_Sfx("outpost_upgrade_heavy_rifles", true);
            }
            else
            {
                AudioController.Play("UI_fail");
            }
        }
    }

    /// <summary>
    /// Outpost cell 4 upgrade. It sets upgrade_mortar and records the cost; no modifier changes
    /// here, and no range preview is involved in the outpost handlers.
    /// </summary>
    public void Upgrade_Mortar()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;
                
        if (!icon_selected.activeSelf || selected_cell != index)
        {
            icon_selected.SetActive(true);
            icon_selected.transform.position = go_cell[index].transform.position;
            selected_cell = index;

            gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_mortar");
            gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_mortar");
            AudioController.Play("UI_click");
        }
        else
        {
            if (gamemanager.Build_Upgrade(Upgrade_Type.mortar))
            {
                ARM_Tower_Outpost outpost = (ARM_Tower_Outpost)gamemanager.current_tower;

                int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.mortar);
                outpost.scrap_used += cost;

                // With this flag set, the next Open puts the perimeter defense transform in cell
                // 4.
                outpost.upgrade_mortar = true;

                Close();
				outpost.Play_Sfx("outpost_upgrade_mortar", true);
            }
            else
            {
                AudioController.Play("UI_fail");
            }
        }
    }

    /// <summary>
    /// Outpost cell 5 upgrade. It scales the reload modifier rather than adding to it, and the flag
    /// hides the cell on the next Open.
    /// </summary>
    public void Upgrade_Reloaders()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
            icon_selected.SetActive(true);
            icon_selected.transform.position = go_cell[index].transform.position;
            selected_cell = index;

            gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_reloaders");
            gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_reloaders");
            AudioController.Play("UI_click");
        }
        else
        {
            if (gamemanager.Build_Upgrade(Upgrade_Type.reloaders))
            {
                ARM_Tower_Outpost outpost = (ARM_Tower_Outpost)gamemanager.current_tower;

                int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.reloaders);
                outpost.scrap_used += cost;

                outpost.upgrade_reloaders = true;
                // Multiplicative: a mod_reload of 1.0 becomes 0.75 and 0.8 becomes 0.6.
                outpost.mod_reload *= 0.75f;
                Close();
				outpost.Play_Sfx("outpost_upgrade_reloaders", true);
            }
            else
            {
                AudioController.Play("UI_fail");
            }
        }
    }

    /// <summary>
    /// Perimeter defense cell 3 upgrade with a 75-unit range bonus. The preview shows the current
    /// range plus 75, and confirming adds 75 to mod_range, so a range of 200 previews as 275 and
    /// ends there.
    /// </summary>
    public void Upgrade_High_Pressure_Chambers()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
			ARM_Tower_Perimeter_Defense pd = (ARM_Tower_Perimeter_Defense)gamemanager.current_tower;
      int index = 3;
			float range_mod = 75.0f;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_high_pressure_chambers");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_high_pressure_chambers");
        AudioController.Play("UI_click");

				pd.Show_Range_Circle_Upgrade(pd.Get_Fire_Or_Deployment_Range() + range_mod);
			}
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.high_pressure_chambers))
        {
          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.high_pressure_chambers);
          pd.scrap_used += cost;

          pd.upgrade_high_pressure_chambers = true;
					// After this flag is set, Open offers the missile tower transform in cell 3.
					pd.mod_range += range_mod;

					Close();
					pd.Play_Sfx("perimeter_defense_upgrade_high_pressure_chambers", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Perimeter defense cell 4 upgrade. It clears the range preview on select; on confirm only the
    /// flag and the recorded cost change here.
    /// </summary>
    public void Upgrade_Phosphorous_Mortar_Rounds()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
			ARM_Tower_Perimeter_Defense pd = (ARM_Tower_Perimeter_Defense)gamemanager.current_tower;
      int index = 4;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_phosphorous_mortar_rounds");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_phosphorous_mortar_rounds");
        AudioController.Play("UI_click");

				pd.Hide_Range_Circle_Upgrade();
			}
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.phosphorous_mortar_rounds))
        {
          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.phosphorous_mortar_rounds);
          pd.scrap_used += cost;

          pd.upgrade_phosphorous_mortar_rounds = true;

					Close();
					pd.Play_Sfx("perimeter_defense_upgrade_phosphorous_mortar_rounds", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Perimeter defense cell 5 upgrade. It adds 1 to mod_damage and switches every current shooter
    /// of the tower to the flame_exotic bullet, then closes.
    /// </summary>
    public void Upgrade_Exotic_Chemical_Compound()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
			ARM_Tower_Perimeter_Defense pd = (ARM_Tower_Perimeter_Defense)gamemanager.current_tower;
      int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_exotic_chemical_compound");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_exotic_chemical_compound");
        AudioController.Play("UI_click");

				pd.Hide_Range_Circle_Upgrade();
			}
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.exotic_chemical_compound))
        {
          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.exotic_chemical_compound);
          pd.scrap_used += cost;

          pd.upgrade_exotic_chemical_compound = true;
          pd.mod_damage += 1.0f;

                    // Only shooters already in shooter_list are changed. With an empty list the
                    // loop does nothing and only the flag and modifier change.
                    foreach (ARM_Shooter shoot in pd.shooter_list)
                    {
                        shoot.bullet_name = "flame_exotic";
                    }

					Close();
					pd.Play_Sfx("perimeter_defense_upgrade_exotic_chemical_compound", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Missile tower cell 3 upgrade. It sets the flag and records the cost, and plays the
    /// gauss_tower_upgrade sound, like the other two missile tower upgrades.
    /// </summary>
    public void Upgrade_Incendiary_Warheads()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
      int index = 3;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_incendiary_warheads");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_incendiary_warheads");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.incendiary_warheads))
        {
          // The tower is cast only after a successful purchase, unlike the handlers that draw a
          // range preview and cast at the top.
          ARM_Tower_Missile_Tower mtower = (ARM_Tower_Missile_Tower)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.incendiary_warheads);
          mtower.scrap_used += cost;

          mtower.upgrade_incendiary_warheads = true;

			    Close();
			    mtower.Play_Sfx("gauss_tower_upgrade", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Missile tower cell 4 upgrade. It sets upgrade_rocked_pod, the flag Open tests to hide this
    /// cell, and records the cost.
    /// </summary>
    public void Upgrade_Rocket_Pod()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
      int index = 4;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_rocket_pod");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_rocket_pod");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.rocket_pod))
        {
					ARM_Tower_Missile_Tower mtower = (ARM_Tower_Missile_Tower)gamemanager.current_tower;

					int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.rocket_pod);
					mtower.scrap_used += cost;

					mtower.upgrade_rocked_pod = true;

					Close();
					mtower.Play_Sfx("gauss_tower_upgrade", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Missile tower cell 5 upgrade. Besides the flag, it assigns -1 to mod_reload, replacing any
    /// earlier value instead of adding to it.
    /// </summary>
    public void Upgrade_Auto_Reloader()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
      int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_auto_reloader");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_auto_reloader");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.auto_reloader))
        {
					ARM_Tower_Missile_Tower mtower = (ARM_Tower_Missile_Tower)gamemanager.current_tower;

					int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.auto_reloader);
					mtower.scrap_used += cost;

					mtower.upgrade_auto_reloader = true;
					mtower.mod_reload = -1;

					Close();
					mtower.Play_Sfx("gauss_tower_upgrade", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Gauss tower cell 3 upgrade. It hides any preview on select and assigns 30 to mod_damage on
    /// purchase, overwriting any earlier damage modifier.
    /// </summary>
    public void Upgrade_Uranium_Depleted_Rounds()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
			ARM_Tower_Gauss_Tower gtower = (ARM_Tower_Gauss_Tower)gamemanager.current_tower;
      int index = 3;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_uranium_depleted_rounds");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_uranium_depleted_rounds");
        AudioController.Play("UI_click");

				gtower.Hide_Range_Circle_Upgrade();
			}
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.uranium_depleted_rounds))
        {
          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.uranium_depleted_rounds);
          gtower.scrap_used += cost;

          gtower.upgrade_uranium_depleted_rounds = true;
          gtower.mod_damage = 30.0f;

					Close();
					gtower.Play_Sfx("gauss_tower_upgrade", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Gauss tower cell 4 upgrade. It hides any preview on select and assigns -1 to mod_reload on
    /// purchase.
    /// </summary>
    public void Upgrade_Exposed_Pressure_Chamber()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
			ARM_Tower_Gauss_Tower gtower = (ARM_Tower_Gauss_Tower)gamemanager.current_tower;
			int index = 4;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_exposed_pressure_chamber");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_exposed_pressure_chamber");
        AudioController.Play("UI_click");

				gtower.Hide_Range_Circle_Upgrade();
			}
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.exposed_pressure_chamber))
        {
          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.exposed_pressure_chamber);
          gtower.scrap_used += cost;

          gtower.upgrade_exposed_pressure_chamber = true;
          gtower.mod_reload = -1;

					Close();
					gtower.Play_Sfx("gauss_tower_upgrade", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Gauss tower cell 5 upgrade with an 84-unit preview. The preview adds 84 to the current
    /// range, while the purchase assigns mod_range = 84, so the two agree when mod_range was 0
    /// beforehand.
    /// </summary>
    public void Upgrade_High_Velocity_Launcher()
    {
      Game_Manager gamemanager = Game_Manager.Get_Instance();
      int index = 5;
			ARM_Tower_Gauss_Tower gtower = (ARM_Tower_Gauss_Tower)gamemanager.current_tower;

      float range_mod = 84.0f;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_high_velocity_launcher");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_high_velocity_launcher");
        AudioController.Play("UI_click");

        gtower.Show_Range_Circle_Upgrade(gtower.Get_Fire_Or_Deployment_Range() + range_mod);
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.high_velocity_launcher))
        {
          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.high_velocity_launcher);
          gtower.scrap_used += cost;

          gtower.upgrade_high_velocity_launcher = true;
          // Assignment rather than addition: whatever mod_range held before, it is 84 afterwards.
          gtower.mod_range = range_mod;

					Close();
					gtower.Play_Sfx("gauss_tower_upgrade", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

	/// <summary>
	/// Sniper tower cell 3 upgrade. It previews the range plus 75, and on purchase assigns the
	/// damage, reload and range modifiers together as 2, 1 and 75.
	/// </summary>
	public void Upgrade_Heavy_Barrels()
	{
		Game_Manager gamemanager = Game_Manager.Get_Instance();
		int index = 3;
		ARM_Tower_Sniper_Tower tower = (ARM_Tower_Sniper_Tower)gamemanager.current_tower;

		float range_mod = 75.0f;

    if (!icon_selected.activeSelf || selected_cell != index)
		{
			icon_selected.SetActive(true);
			icon_selected.transform.position = go_cell[index].transform.position;
			selected_cell = index;

			gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_heavy_barrels");
			gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_heavy_barrels");
			AudioController.Play("UI_click");

			tower.Show_Range_Circle_Upgrade(tower.Get_Fire_Or_Deployment_Range() + range_mod);
		}
		else
		{
			if (gamemanager.Build_Upgrade(Upgrade_Type.heavy_barrels))
			{
				int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.heavy_barrels);
				tower.scrap_used += cost;

				// With this flag set, Open offers the railgunners transform in cell 3.
				tower.upgrade_heavy_barrels = true;
				tower.mod_damage = 2.0f;
				tower.mod_reload = 1.0f;
				tower.mod_range = range_mod;

				Close();
				tower.Play_Sfx("sniper_tower_upgrade_heavy_barrels", true);
			}
			else
			{
				AudioController.Play("UI_fail");
			}
		}
	}

    /// <summary>
    /// Sniper tower cell 4 upgrade. It hides the preview on select, and on purchase switches every
    /// current shooter's bullet to bullet_sniper_HE without changing any modifier.
    /// </summary>
    public void Upgrade_HE_Rounds()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;
		ARM_Tower_Sniper_Tower tower = (ARM_Tower_Sniper_Tower)gamemanager.current_tower;

      if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_HE_rounds");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_HE_rounds");
        AudioController.Play("UI_click");

				tower.Hide_Range_Circle_Upgrade();
			}
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.HE_rounds))
        {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.HE_rounds);
            tower.scrap_used += cost;

            tower.upgrade_HE_rounds = true;
					
            foreach(ARM_Shooter shoot in tower.shooter_list)
            {
                shoot.bullet_name = "bullet_sniper_HE";
            }

            Close();				
				    tower.Play_Sfx("sniper_tower_upgrade_HE_rounds", true);
			  }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Sniper tower cell 5 upgrade. It hides the preview on select; on confirm only the flag and
    /// the recorded cost change here.
    /// </summary>
    public void Upgrade_Flashbangs()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;
		ARM_Tower_Sniper_Tower tower = (ARM_Tower_Sniper_Tower)gamemanager.current_tower;

      if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_flashbangs");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_flashbangs");
        AudioController.Play("UI_click");

				tower.Hide_Range_Circle_Upgrade();
			}
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.flashbangs))
        {
          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.flashbangs);
          tower.scrap_used += cost;

          tower.upgrade_flashbangs = true;

					Close();
					tower.Play_Sfx("sniper_tower_upgrade_flashbangs", true);
			  }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Railgunners cell 3 upgrade. It hides the preview on select and assigns 70 to mod_damage on
    /// purchase.
    /// </summary>
    public void Upgrade_Ultra_Dense_Slugs()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;
		ARM_Tower_Railgunners tower = (ARM_Tower_Railgunners)gamemanager.current_tower;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_ultra_dense_slugs");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_ultra_dense_slugs");
          AudioController.Play("UI_click");	 

					tower.Hide_Range_Circle_Upgrade();
				}
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.ultra_dense_slugs))
          {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.ultra_dense_slugs);
            tower.scrap_used += cost;

            tower.upgrade_ultra_dense_slugs = true;
            tower.mod_damage = 70.0f;

						Close();
						tower.Play_Sfx("railgunners_upgrade_ultra_dense_slugs", true);
			    }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Railgunners cell 4 upgrade with a 100-unit preview. The purchase assigns mod_range = 100, so
    /// the preview matches when mod_range started at 0.
    /// </summary>
    public void Upgrade_Magnetic_Flux()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;
        ARM_Tower_Railgunners tower = (ARM_Tower_Railgunners)gamemanager.current_tower;

        float range_mod = 100.0f;

        if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_magnetic_flux");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_magnetic_flux");
        AudioController.Play("UI_click");

				tower.Show_Range_Circle_Upgrade(tower.Get_Fire_Or_Deployment_Range() + range_mod);
		}
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.magnetic_flux))
          {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.magnetic_flux);
            tower.scrap_used += cost;

            tower.upgrade_magnetic_flux = true;
            tower.mod_range = range_mod;

						Close();
						tower.Play_Sfx("railgunners_upgrade_magnetic_flux", true);
					}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// AT infantry cell 3 upgrade. The tower is cast only after Build_Upgrade succeeds, and only
    /// the flag and the recorded cost change.
    /// </summary>
    public void Upgrade_Acid_Warheads()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_acid_warheads");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_acid_warheads");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.acid_warheads))
        {
          ARM_Tower_AT_Infantry at = (ARM_Tower_AT_Infantry)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.acid_warheads);
          at.scrap_used += cost;

          at.upgrade_acid_warheads = true;

				Close();
				at.Play_Sfx("AT_infantry_upgrade_acid_warheads", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// AT infantry cell 4 upgrade. Only the flag and the recorded cost change here, and the next
    /// Open hides the cell.
    /// </summary>
    public void Upgrade_EMP_Mortar()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_EMP_mortar");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_EMP_mortar");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.EMP_mortar))
        {
          ARM_Tower_AT_Infantry at = (ARM_Tower_AT_Infantry)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.EMP_mortar);
          at.scrap_used += cost;

          at.upgrade_EMP_mortar = true;

				Close();
				at.Play_Sfx("AT_infantry_upgrade_EMP_mortar", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// AT infantry cell 5 upgrade. Besides the flag, it assigns -1 to mod_reload.
    /// </summary>
    public void Upgrade_Targetter()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_targetter");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_targetter");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.targetter))
        {
          ARM_Tower_AT_Infantry at = (ARM_Tower_AT_Infantry)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.targetter);
          at.scrap_used += cost;

          at.upgrade_targetter = true;
          at.mod_reload = -1;

				Close();
				at.Play_Sfx("AT_infantry_upgrade_targetter", true);
				}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Barracks cell 3 upgrade. It raises both hp and max_hp of every current trooper by 25, so a
    /// marine at 40/100 becomes 65/125. Troopers not in trooper_list at this moment are not touched
    /// by the loop.
    /// </summary>
    public void Upgrade_Reinforced_Armour()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_reinforced_armour");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_reinforced_armour");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.reinforced_armour))
          {
            ARM_Tower_Barracks barracks = (ARM_Tower_Barracks)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.reinforced_armour);
            barracks.scrap_used += cost;

            for (int i = 0; i < barracks.trooper_list.Count; i++)
            {
              // Each list entry is read as ARM_Trooper_Marine, the trooper kind Upgrade_Barracks
              // creates for this tower.
              ARM_Trooper_Marine marine = barracks.trooper_list[i] as ARM_Trooper_Marine;
              marine.hp += 25.0f;
              marine.max_hp += 25.0f;
            }

            // The flag is set after the trooper loop; with it set, Open offers the exo factory
            // transform in cell 3.
            barracks.upgrade_reinforced_armour = true;
            Close();
				barracks.Play_Sfx("barracks_upgrade_reinforced_armour", true);
			}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Barracks cell 4 upgrade. It scales reinforce_time by 0.75, so a 20-second timer becomes 15,
    /// and with the flag set Open offers the armoury transform in cell 4.
    /// </summary>
    public void Upgrade_Weapon_Replicator()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_weapon_replicator");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_weapon_replicator");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.weapon_replicator))
          {
            ARM_Tower_Barracks barracks = (ARM_Tower_Barracks)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.weapon_replicator);
            barracks.scrap_used += cost;

            barracks.upgrade_weapon_replicator = true;
            barracks.reinforce_time *= 0.75f;

					Close();
					barracks.Play_Sfx("barracks_upgrade_weapon_replicator", true);
				}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Barracks cell 5 upgrade. Only the flag and the recorded cost change here, and the next Open
    /// hides the cell.
    /// </summary>
    public void Upgrade_Bazooka()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_bazooka");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_bazooka");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.bazooka))
        {
          ARM_Tower_Barracks barracks = (ARM_Tower_Barracks)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.bazooka);
          barracks.scrap_used += cost;

          barracks.upgrade_bazooka = true;

				Close();
				barracks.Play_Sfx("barracks_upgrade_bazooka", true);
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Armoury cell 3 upgrade. It changes the fire sound, bullet, pellet count and spread of every
    /// current sentinel, then assigns 1.6 to mod_reload. The tower sound plays before Close in this
    /// handler.
    /// </summary>
    public void Upgrade_Shotguns()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_shotguns");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_shotguns");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.shotguns))
          {
            ARM_Tower_Armoury armoury = (ARM_Tower_Armoury)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.shotguns);
            armoury.scrap_used += cost;

            armoury.upgrade_shotguns = true;

            // Update trooper properties
            foreach (ARM_Trooper_Sentinel trooper in armoury.trooper_list)
            {
              // The foreach with an explicit element type casts every trooper_list entry to
              // ARM_Trooper_Sentinel, the kind Upgrade_Armoury creates.
              trooper.sfx_fire = "shotgun";
              trooper.bullet_name = "shell";
              trooper.bullet_amount = 5;
              trooper.bullet_angle_random = 32;
              // Troopers become shotgunners with 5 pellets spread over 32.
            }
            // Assigned once after the loop, replacing any earlier reload modifier rather than
            // scaling it.
            armoury.mod_reload = 1.6f;

			armoury.Play_Sfx("armoury_upgrade_shotguns", true);
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Armoury cell 4 upgrade. It adds 25 to the current hp of each existing sentinel; max_hp is
    /// not changed in this method, unlike Upgrade_Reinforced_Armour. With the flag set, Open offers
    /// the heavy armoury transform.
    /// </summary>
    public void Upgrade_Power_Armour()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_power_armour");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_power_armour");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.power_armour))
        {
          ARM_Tower_Armoury armoury = (ARM_Tower_Armoury)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.power_armour);
          armoury.scrap_used += cost;

          armoury.upgrade_power_armour = true;

          // Update trooper properties
          foreach (ARM_Trooper_Sentinel trooper in armoury.trooper_list)
          {
            trooper.hp += 25.0f;
          }

			armoury.Play_Sfx("armoury_upgrade_power_armour", true);
            Close();
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Armoury cell 5 upgrade. Only the flag and the recorded cost change here, and the next Open
    /// hides the cell.
    /// </summary>
    public void Upgrade_Chaff_Mortar()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_chaff_mortar");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_chaff_mortar");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.chaff_mortar))
        {
          ARM_Tower_Armoury armoury = (ARM_Tower_Armoury)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.chaff_mortar);
          armoury.scrap_used += cost;

          armoury.upgrade_chaff_mortar = true;

			armoury.Play_Sfx("armoury_upgrade_chaff_mortar", true);
            Close();
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Spec ops cell 3 upgrade. Only the flag and the recorded cost change here; the tower sound
    /// plays before Close.
    /// </summary>
    public void Upgrade_Claymores()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_claymores");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_claymores");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.claymores))
          {
            ARM_Tower_Spec_Ops_Marines sowner = (ARM_Tower_Spec_Ops_Marines)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.claymores);
            sowner.scrap_used += cost;

            sowner.upgrade_claymores = true;

			sowner.Play_Sfx("spec_ops_marines_upgrade_claymores", true);
                Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Spec ops cell 4 upgrade. Every current soldier stops using melee, and its sprite is tinted
    /// white at half alpha, 0.5.
    /// </summary>
    public void Upgrade_Cloaking()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_cloaking");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_cloaking");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.cloaking))
          {
            ARM_Tower_Spec_Ops_Marines sowner = (ARM_Tower_Spec_Ops_Marines)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.cloaking);
            sowner.scrap_used += cost;

            sowner.upgrade_cloaking = true;

            // Each trooper_list entry is cast to ARM_Trooper_Spec_Op_Marine, the kind
            // Upgrade_Spec_Ops_Marines creates.
            foreach (ARM_Trooper_Spec_Op_Marine soldier in sowner.trooper_list)
            {
              soldier.no_melee = true;
              soldier.GetComponent<tk2dSprite>().color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 0.5f);
            }

					Close();
					sowner.Play_Sfx("spec_ops_marines_upgrade_cloaking", true);
				}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Spec ops cell 5 upgrade. Only the flag and the recorded cost change, and the next Open hides
    /// the cell.
    /// </summary>
    public void Upgrade_Disruptor_Grenades()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_disruptor_grenades");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_disruptor_grenades");
        AudioController.Play("UI_click");
      }
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.disruptor_grenades))
        {
          ARM_Tower_Spec_Ops_Marines sowner = (ARM_Tower_Spec_Ops_Marines)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.disruptor_grenades);
          sowner.scrap_used += cost;

          sowner.upgrade_disruptor_grenades = true;

					Close();
					sowner.Play_Sfx("spec_ops_marines_upgrade_disruptor_grenades", true);
			  }
        else {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Heavy armoury cell 3 upgrade. Every current heavy marine switches to 5-round bursts with the
    /// burst sound and burst_fire animation, then mod_reload is set to 0.8.
    /// </summary>
    public void Upgrade_Assault_Rifles()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_assault_rifles");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_assault_rifles");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.assault_rifles))
        {
          ARM_Tower_Heavy_Armoury hmarmoury = (ARM_Tower_Heavy_Armoury)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.assault_rifles);
          hmarmoury.scrap_used += cost;

          hmarmoury.upgrade_assault_rifles = true;

					foreach (ARM_Trooper_Heavy_Marine trooper in hmarmoury.trooper_list)
					{
						trooper.sfx_fire = "assault_rifle_burst";						
						trooper.salvo_amount = 5;
						trooper.fire_animation_name = "burst_fire";
					}
					hmarmoury.mod_reload = 0.8f;

					Close();
					hmarmoury.Play_Sfx("heavy_upgrade_assault_rifles", true);
				}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Heavy armoury cell 4 upgrade. It assigns 8 to mod_melee_damage, replacing any earlier value.
    /// </summary>
    public void Upgrade_Power_Swords()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_power_swords");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_power_swords");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.power_swords))
          {
              ARM_Tower_Heavy_Armoury hmarmoury = (ARM_Tower_Heavy_Armoury)gamemanager.current_tower;

              int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.power_swords);
              hmarmoury.scrap_used += cost;

              hmarmoury.upgrade_power_swords = true;
              hmarmoury.mod_melee_damage = 8.0f;

					Close();
					hmarmoury.Play_Sfx("heavy_upgrade_power_swords", true);
			  }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Heavy armoury cell 5 upgrade. Only the flag and the recorded cost change here.
    /// </summary>
    public void Upgrade_Grenade_Launchers()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_grenade_launchers");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_grenade_launchers");
        AudioController.Play("UI_click");
      }
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.grenade_launchers))
        {
          ARM_Tower_Heavy_Armoury hmarmoury = (ARM_Tower_Heavy_Armoury)gamemanager.current_tower;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.grenade_launchers);
          hmarmoury.scrap_used += cost;

          hmarmoury.upgrade_grenade_launchers = true;
					
					Close();
					hmarmoury.Play_Sfx("heavy_upgrade_grenade_launchers", true);
			  }
        else {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Exo factory cell 3 upgrade. It adds 64 to both max_hp and hp of every current trooper, so
    /// 100/100 becomes 164/164.
    /// </summary>
    public void Upgrade_Titanium_Plating()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_titanium_plating");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_titanium_plating");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.titanium_plating))
          {
            ARM_Tower_Exo_Factory exo = (ARM_Tower_Exo_Factory)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.titanium_plating);
            exo.scrap_used += cost;

            exo.upgrade_titanium_plating = true;

            foreach (ARM_Trooper trooper in exo.trooper_list)
            {
              // The loop variable is typed as the base ARM_Trooper, so any trooper kind in the
              // list gets the bonus.
              trooper.max_hp += 64.0f;
              trooper.hp += 64.0f;
            }

            Close();
			exo.Play_Sfx("exo_factory_upgrade_titanium_plating", true);
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Exo factory cell 4 upgrade. It assigns -0.5 to mod_melee_rof.
    /// </summary>
    public void Upgrade_Servo_Actuators()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_servo_actuators");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_servo_actuators");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.servo_actuators))
          {
            ARM_Tower_Exo_Factory exo = (ARM_Tower_Exo_Factory)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.servo_actuators);
            exo.scrap_used += cost;

            exo.upgrade_servo_actuators = true;
            exo.mod_melee_rof = -0.5f;

            Close();
				exo.Play_Sfx("exo_factory_upgrade_servo_actuators", true);
				}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Exo factory cell 5 upgrade. It halves reinforce_time, so 30 seconds becomes 15, and plays
    /// the sound before Close.
    /// </summary>
    public void Upgrade_Streamlined_Production()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_streamlined_production");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_streamlined_production");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.streamlined_production))
          {
            ARM_Tower_Exo_Factory exo = (ARM_Tower_Exo_Factory)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.streamlined_production);
            exo.scrap_used += cost;

            exo.upgrade_streamlined_production = true;
            exo.reinforce_time *= 0.5f;

			exo.Play_Sfx("exo_factory_upgrade_streamlined_production", true);
                Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Tech lab cell 3 upgrade with a 150-unit preview. The purchase adds 150 to mod_range, a bonus
    /// Upgrade_Science_Lab later copies onto the new tower.
    /// </summary>
    public void Upgrade_Radar()
    {
		Game_Manager gamemanager = Game_Manager.Get_Instance();
		int index = 3;
		ARM_Tower_Tech_Lab tower = (ARM_Tower_Tech_Lab)gamemanager.current_tower;

		float range_mod = 150;

		if (!icon_selected.activeSelf || selected_cell != index)
        {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_radar");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_radar");
        AudioController.Play("UI_click");
				tower.Show_Range_Circle_Upgrade(tower.Get_Fire_Or_Deployment_Range() + range_mod);
			}
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.radar))
          {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.radar);
            tower.scrap_used += cost;

            tower.upgrade_radar = true;
            // Additive: a mod_range of 0 becomes 150, and the preview drawn on select showed the
            // range plus that same 150.
            tower.mod_range += range_mod;

					Close();
					tower.Play_Sfx("tech_lab_upgrade_radar", true);
			}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Tech lab cell 4 upgrade. It hides the preview on select and adds 10 to mod_damage on
    /// purchase, so 0 becomes 10.
    /// </summary>
    public void Upgrade_Capacitor()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;
        ARM_Tower_Tech_Lab tower = (ARM_Tower_Tech_Lab)gamemanager.current_tower;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_capacitor");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_capacitor");
        AudioController.Play("UI_click");

				tower.Hide_Range_Circle_Upgrade();
			}
      else
      {
          if (gamemanager.Build_Upgrade(Upgrade_Type.capacitor))
          {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.capacitor);
            tower.scrap_used += cost;

            tower.upgrade_capacitor = true;
            tower.mod_damage += 10.0f;

					Close();
					tower.Play_Sfx("tech_lab_upgrade_capacitor", true);
			}
          else
          {
            AudioController.Play("UI_fail");
          }
       }
    }

    /// <summary>
    /// Tech lab cell 5 upgrade. It hides the preview on select and assigns 2 to max_chain on
    /// purchase; with the flag set, Open offers the science lab transform.
    /// </summary>
    public void Upgrade_Transformer()
    {
		Game_Manager gamemanager = Game_Manager.Get_Instance();
		int index = 5;
		ARM_Tower_Tech_Lab tower = (ARM_Tower_Tech_Lab)gamemanager.current_tower;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_transformer");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_transformer");
        AudioController.Play("UI_click");

				tower.Hide_Range_Circle_Upgrade();
			}
      else
      {
          if (gamemanager.Build_Upgrade(Upgrade_Type.transformer))
          {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.transformer);
            tower.scrap_used += cost;

            tower.upgrade_transformer = true;
            tower.max_chain = 2;

				Close();
				tower.Play_Sfx("tech_lab_upgrade_transformer", true);
			}
          else
          {
            AudioController.Play("UI_fail");
          }
       }
    }

    /// <summary>
    /// Satellite uplink cell 3 upgrade. It assigns -2 to mod_reload, and with the flag set Open
    /// offers the microwave caster transform.
    /// </summary>
    public void Upgrade_GPS()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_GPS");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_GPS");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.GPS))
          {
            ARM_Tower_Satellite_Uplink tower = (ARM_Tower_Satellite_Uplink)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.GPS);
            tower.scrap_used += cost;

            tower.upgrade_GPS = true;
            tower.mod_reload = -2.0f;

				Close();
				tower.Play_Sfx("satellite_uplink_upgrade_GPS", true);
			}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Satellite uplink cell 4 upgrade. It assigns 30 to mod_damage, and with the flag set Open
    /// offers the atomizer transform.
    /// </summary>
    public void Upgrade_Power_Core()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_power_core");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_power_core");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.power_core))
          {
            ARM_Tower_Satellite_Uplink tower = (ARM_Tower_Satellite_Uplink)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.power_core);
            tower.scrap_used += cost;

            tower.upgrade_power_core = true;
            tower.mod_damage = 30.0f;

					Close();
					tower.Play_Sfx("satellite_uplink_upgrade_power_core", true);
				}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Atomizer cell 3 upgrade. Only the flag and the recorded cost change here.
    /// </summary>
    public void Upgrade_Sub_Space_Refractor()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_sub_space_refractor");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_sub_space_refractor");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.sub_space_refractor))
          {
            ARM_Tower_Atomizer tower = (ARM_Tower_Atomizer)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.sub_space_refractor);
            tower.scrap_used += cost;

            tower.upgrade_sub_space_refractor = true;

            Close();
				tower.Play_Sfx("atomizer_upgrade_sub_space_refractor", true);
			}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Atomizer cell 4 upgrade. It clears no_target_air on every current shooter, then plays the
    /// sound before closing.
    /// </summary>
    public void Upgrade_Targeting_Sensors()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index) {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_targeting_sensors");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_targeting_sensors");
          AudioController.Play("UI_click");
        }
        else {
          if (gamemanager.Build_Upgrade(Upgrade_Type.targeting_sensors))
          {
            ARM_Tower_Atomizer tower = (ARM_Tower_Atomizer)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.targeting_sensors);
            tower.scrap_used += cost;

            tower.upgrade_targeting_sensors = true;

            foreach(ARM_Shooter shooter in tower.shooter_list)
            {
                shooter.no_target_air = false;
            }

				tower.Play_Sfx("atomizer_upgrade_targeting_sensors", true);
				Close();
			}
          else {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Atomizer cell 5 upgrade. It adds 15 to each current shooter's own damage field instead of to
    /// the tower's mod_damage, so a shooter at 20 goes to 35.
    /// </summary>
    public void Upgrade_Polarized_Dish()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_polarized_dish");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_polarized_dish");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.polarized_dish))
          {
            ARM_Tower_Atomizer tower = (ARM_Tower_Atomizer)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.polarized_dish);
            tower.scrap_used += cost;

            tower.upgrade_polarized_dish = true;

            foreach (ARM_Shooter shooter in tower.shooter_list)
            {
                shooter.damage += 15;
            }

			tower.Play_Sfx("atomizer_upgrade_polarized_dish", true);
			Close();
			}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Microwave caster cell 3 upgrade. It hides the preview on select and assigns 32 to mod_speed
    /// on purchase.
    /// </summary>
    public void Upgrade_Targeting_Buffer()
    {
		Game_Manager gamemanager = Game_Manager.Get_Instance();
		int index = 3;
		ARM_Tower_Microwave_Caster mtower = (ARM_Tower_Microwave_Caster)gamemanager.current_tower;

		if (!icon_selected.activeSelf || selected_cell != index)
		{
			icon_selected.SetActive(true);
			icon_selected.transform.position = go_cell[index].transform.position;
			selected_cell = index;

			gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_targeting_buffer");
			gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_targeting_buffer");
			AudioController.Play("UI_click");

			mtower.Hide_Range_Circle_Upgrade();
		}
		else
		{
			if (gamemanager.Build_Upgrade(Upgrade_Type.targeting_buffer))
			{
				int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.targeting_buffer);
				mtower.scrap_used += cost;

				mtower.upgrade_targeting_buffer = true;
				mtower.mod_speed = 32.0f;

				Close();
				mtower.Play_Sfx("microwave_caster_upgrade_targeting_buffer", true);
			}
			else
			{
				AudioController.Play("UI_fail");
			}
		}
    }

    /// <summary>
    /// Microwave caster cell 4 upgrade. It assigns 32 to mod_splash and scales the cast of each
    /// shooter that has an ARM_Shooter_Microwave by 1.5.
    /// </summary>
    public void Upgrade_Enhanced_Refractor()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;
		ARM_Tower_Microwave_Caster mtower = (ARM_Tower_Microwave_Caster)gamemanager.current_tower;

		if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_enhanced_refractor");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_enhanced_refractor");
        AudioController.Play("UI_click");

				mtower.Hide_Range_Circle_Upgrade();
			}
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.enhanced_refractor))
          {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.enhanced_refractor);
            mtower.scrap_used += cost;

            mtower.upgrade_enchanced_refractor = true;
            mtower.mod_splash = 32.0f;

            foreach (ARM_Shooter shooter in mtower.shooter_list)
            {
                ARM_Shooter_Microwave shootm = shooter.GetComponent<ARM_Shooter_Microwave>();
                // Shooters without an ARM_Shooter_Microwave component are skipped by this check.
                if (shootm)
                {
                  shootm.Set_Cast_Scale(1.5f);
                }
            }

					Close();
					mtower.Play_Sfx("microwave_caster_upgrade_enhanced_refractor", true);
			  }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Microwave caster cell 5 upgrade with a 100-unit preview. The purchase adds 100 to mod_range,
    /// so a range of 180 previews and ends at 280.
    /// </summary>
    public void Upgrade_Orbital_Transmitter()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;
		ARM_Tower_Microwave_Caster mtower = (ARM_Tower_Microwave_Caster)gamemanager.current_tower;

		float range_mod = 100;

		if (!icon_selected.activeSelf || selected_cell != index)
		{
			icon_selected.SetActive(true);
			icon_selected.transform.position = go_cell[index].transform.position;
			selected_cell = index;

			gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_orbital_transmitter");
			gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_orbital_transmitter");
			AudioController.Play("UI_click");

			mtower.Show_Range_Circle_Upgrade(mtower.Get_Fire_Or_Deployment_Range() + range_mod);
		}
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.orbital_transmitter))
          {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.orbital_transmitter);
            mtower.scrap_used += cost;

            mtower.upgrade_orbital_transmitter = true;
            mtower.mod_range += range_mod;

					Close();
					mtower.Play_Sfx("microwave_caster_upgrade_orbital_transmitter", true);
			  }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Drone host cell 3 upgrade. The speed change applies only to drones in trooper_list at this
    /// moment; with the flag set, Open offers the scavengers transform.
    /// </summary>
    public void Upgrade_Microbatteries()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_microbatteries");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_microbatteries");
        AudioController.Play("UI_click");
      }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.microbatteries))
          {
            ARM_Tower_Drone_Host drone_host = (ARM_Tower_Drone_Host)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.microbatteries);
            drone_host.scrap_used += cost;

            // Double drone speed
            drone_host.upgrade_microbatteries = true;
            foreach (ARM_Drone drone in drone_host.trooper_list)
            {
              // Multiplicative, so a drone at speed 3 moves at 6.
              drone.speed *= 2.0f;
            }

			drone_host.Play_Sfx("drone_host_upgrade_microbatteries", true);
                Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Drone host cell 4 upgrade. It assigns -0.25 to mod_reload, and with the flag set Open offers
    /// the hunters transform.
    /// </summary>
    public void Upgrade_Targeting_Chips()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_targeting_chips");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_targeting_chips");
        AudioController.Play("UI_click");
      }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.targeting_chips))
          {
            ARM_Tower_Drone_Host drone_host = (ARM_Tower_Drone_Host)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.targeting_chips);
            drone_host.scrap_used += cost;

            drone_host.upgrade_targeting_chips = true;
            drone_host.mod_reload = -0.25f;

                Close();
			drone_host.Play_Sfx("drone_host_upgrade_targeting_chips", true);
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Drone host cell 5 upgrade. It assigns 1 to mod_damage.
    /// </summary>
    public void Upgrade_Hacked_Power_Chips()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_hacked_power_chips");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_hacked_power_chips");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.hacked_power_chips))
        {
          ARM_Tower_Drone_Host drone_host = (ARM_Tower_Drone_Host)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.hacked_power_chips);
                    drone_host.scrap_used += cost;

                    drone_host.upgrade_hacked_power_chips = true;
                    drone_host.mod_damage = 1.0f;

                Close();
			drone_host.Play_Sfx("drone_host_upgrade_hacked_power_chips", true);
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Scavengers cell 3 upgrade. It subtracts 0.25 from mod_reload, so 0 becomes -0.25, and plays
    /// the scavengers_upgrade_tag_gun sound.
    /// </summary>
    public void Upgrade_Magnetic_Clamps()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_magnetic_clamps");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_magnetic_clamps");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.magnetic_clamps))
          {
            ARM_Tower_Scavengers tower = (ARM_Tower_Scavengers)gamemanager.current_tower;

            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.magnetic_clamps);
            tower.scrap_used += cost;

            tower.upgrade_magnetic_clamps = true;
            tower.mod_reload -= 0.25f;

            Close();
				tower.Play_Sfx("scavengers_upgrade_tag_gun", true);
			}
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Scavengers cell 4 upgrade. Only the flag and the recorded cost change here; with the flag
    /// set, Open offers the drone host in cell 4.
    /// </summary>
    public void Upgrade_Detonation_Charges()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

      if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_detonation_charges");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_detonation_charges");
        AudioController.Play("UI_click");
      }
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.detonation_charges))
        {
          ARM_Tower_Scavengers tower = (ARM_Tower_Scavengers)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.detonation_charges);
                    tower.scrap_used += cost;

                    tower.upgrade_detonation_charges = true;

            Close();
				tower.Play_Sfx("scavengers_upgrade_detonation_charges", true);
			}
        else {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Scavengers cell 5 upgrade. It adds 1 to mod_damage.
    /// </summary>
    public void Upgrade_Titanium_Cutters()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_titanium_cutters");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_titanium_cutters");
        AudioController.Play("UI_click");
      }
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.titanium_cutters))
        {
          ARM_Tower_Scavengers tower = (ARM_Tower_Scavengers)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.titanium_cutters);
                    tower.scrap_used += cost;

                    tower.upgrade_titanium_cutters = true;
                    tower.mod_damage += 1.0f;

            Close();
				tower.Play_Sfx("scavengers_upgrade_titanium_cutters", true);
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Hunters cell 3 upgrade. It adds 1 to mod_damage before recording the cost; the order has no
    /// effect on either value.
    /// </summary>
    public void Upgrade_High_Power_Cutters()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_high_power_cutters");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_high_power_cutters");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.high_power_cutters))
        {
          ARM_Tower_Hunters tower = (ARM_Tower_Hunters)gamemanager.current_tower;
          tower.mod_damage += 1.0f;

          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.high_power_cutters);
          tower.scrap_used += cost;

          tower.upgrade_high_power_cutters = true;

				tower.Play_Sfx("hunters_upgrade_high_power_cutters", true);
				Close();
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Hunters cell 4 upgrade. It adds 1 to mod_damage, so with both cutters and nail guns bought a
    /// hunter tower starting at 0 reaches 2.
    /// </summary>
    public void Upgrade_Nail_Guns()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_nail_guns");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_nail_guns");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.nail_guns))
        {
          ARM_Tower_Hunters tower = (ARM_Tower_Hunters)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.nail_guns);
                    tower.scrap_used += cost;

                    tower.mod_damage += 1.0f;
                    tower.upgrade_nail_guns = true;

				tower.Play_Sfx("hunters_upgrade_nail_guns", true);
				Close();
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Hunters cell 5 upgrade. Only the flag and the recorded cost change here.
    /// </summary>
    public void Upgrade_EMP_Detonators()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_EMP_detonators");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_EMP_detonators");
          AudioController.Play("UI_click");
        }
        else
        {
          if (gamemanager.Build_Upgrade(Upgrade_Type.EMP_detonators))
          {
            ARM_Tower_Hunters tower = (ARM_Tower_Hunters)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.EMP_detonators);
                    tower.scrap_used += cost;

                    tower.upgrade_EMP_detonators = true;

					tower.Play_Sfx("hunters_upgrade_EMP_detonators", true);
					Close();
				}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Science lab cell 3 upgrade. Only the flag and the recorded cost change; with the flag set,
    /// Open offers the EMP generator transform.
    /// </summary>
    public void Upgrade_Bad_Insulation()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_bad_insulation");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_bad_insulation");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.bad_insulation))
        {
          ARM_Tower_Science_Lab tower = (ARM_Tower_Science_Lab)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.bad_insulation);
                    tower.scrap_used += cost;

                    tower.upgrade_bad_insulation = true;

                    Close();
				tower.Play_Sfx("science_lab_upgrade_bad_insulation", true);
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Science lab cell 4 upgrade. It adds 4 to mod_damage.
    /// </summary>
    public void Upgrade_Ultra_Capacitor()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_ultra_capacitor");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_ultra_capacitor");
        AudioController.Play("UI_click");
      }
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.ultra_capacitor))
        {
          ARM_Tower_Science_Lab tower = (ARM_Tower_Science_Lab)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.ultra_capacitor);
                    tower.scrap_used += cost;

                    tower.upgrade_ultra_capacitor = true;
                    tower.mod_damage += 4.0f;

                    Close();
				tower.Play_Sfx("science_lab_upgrade_ultra_capacitor", true);
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Science lab cell 5 upgrade. It assigns 3 to max_chain. Close runs before that assignment,
    /// but Close does not touch the tower, so the value is still set.
    /// </summary>
    public void Upgrade_Modulator()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

        if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_modulator");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_modulator");
        AudioController.Play("UI_click");
      }
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.modulator))
        {
          ARM_Tower_Science_Lab tower = (ARM_Tower_Science_Lab)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.modulator);
                    tower.scrap_used += cost;

                    tower.upgrade_modulator = true;
                    Close();

                    tower.max_chain = 3;

				tower.Play_Sfx("science_lab_upgrade_modulator", true);
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Pulse cannon cell 3 upgrade. It assigns 24 to mod_splash.
    /// </summary>
    public void Upgrade_Magnetic_Condenser()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_magnetic_condenser");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_magnetic_condenser");
        AudioController.Play("UI_click");
      }
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.magnetic_condenser))
        {
          ARM_Tower_Pulse_Cannon tower = (ARM_Tower_Pulse_Cannon)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.magnetic_condenser);
                    tower.scrap_used += cost;

                    tower.upgrade_magnetic_condenser = true;
                    tower.mod_splash = 24.0f;

                    Close();
				tower.Play_Sfx("pulse_cannon_upgrade_magnetic_condenser", true);
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Pulse cannon cell 4 upgrade. It assigns 5 to mod_damage before setting the flag.
    /// </summary>
    public void Upgrade_Transfusor()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_transfusor");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_transfusor");
        AudioController.Play("UI_click");
      }
      else {
        if (gamemanager.Build_Upgrade(Upgrade_Type.transfusor))
        {
          ARM_Tower_Pulse_Cannon tower = (ARM_Tower_Pulse_Cannon)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.transfusor);
                    tower.scrap_used += cost;

                    tower.mod_damage = 5.0f;
                    tower.upgrade_transfusor = true;

                    Close();
				tower.Play_Sfx("pulse_cannon_upgrade_transfusor", true);
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Pulse cannon cell 5 upgrade. It assigns -0.5 to mod_reload.
    /// </summary>
    public void Upgrade_Particle_Matrix()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_particle_matrix");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_particle_matrix");
        AudioController.Play("UI_click");
      }
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.particle_matrix))
        {
          ARM_Tower_Pulse_Cannon tower = (ARM_Tower_Pulse_Cannon)gamemanager.current_tower;

                    int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.particle_matrix);
                    tower.scrap_used += cost;

                    tower.upgrade_particle_matrix = true;
                    tower.mod_reload = -0.5f;

                    Close();
				tower.Play_Sfx("pulse_cannon_upgrade_particle_matrix", true);
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// EMP generator cell 3 upgrade. It hides the preview on select and assigns -0.5 to mod_reload
    /// on purchase.
    /// </summary>
    public void Upgrade_Pulse_Aligner()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;
		ARM_Tower_EMP_Generator tower = (ARM_Tower_EMP_Generator)gamemanager.current_tower;

		if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_pulse_aligner");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_pulse_aligner");
        AudioController.Play("UI_click");

				tower.Hide_Range_Circle_Upgrade();
			}
        else {
          if (gamemanager.Build_Upgrade(Upgrade_Type.pulse_aligner))
          {
            int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.pulse_aligner);
            tower.scrap_used += cost;

            tower.upgrade_pulse_aligner = true;
            tower.mod_reload = -0.5f;

					Close();
				tower.Play_Sfx("EMP_generator_upgrade_pulse_aligner", true);
			}
          else {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// EMP generator cell 4 upgrade with a 64-unit preview. The purchase assigns 0.5 to mod_reload
    /// and 64 to mod_range, so the preview matches when mod_range started at 0.
    /// </summary>
    public void Upgrade_Auxiliary_Generator()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

			ARM_Tower_EMP_Generator tower = (ARM_Tower_EMP_Generator)gamemanager.current_tower;

			float range_mod = 64.0f;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_auxiliary_generator");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_auxiliary_generator");
        AudioController.Play("UI_click");

				tower.Show_Range_Circle_Upgrade(tower.Get_Fire_Or_Deployment_Range() + range_mod);
			}
      else
      {
        if (gamemanager.Build_Upgrade(Upgrade_Type.auxiliary_generator))
        {
          int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.auxiliary_generator);
          tower.scrap_used += cost;

          tower.upgrade_auxiliary_generator = true;

          tower.mod_reload = 0.5f;
          tower.mod_range = range_mod;

					Close();
					tower.Play_Sfx("EMP_generator_upgrade_auxiliary_generator", true);
				}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// EMP generator cell 5 upgrade. It hides the preview on select, assigns 0.5 to mod_stun on
    /// purchase, and plays the sound before Close.
    /// </summary>
    public void Upgrade_Overcharge()
    {
		Game_Manager gamemanager = Game_Manager.Get_Instance();
		int index = 5;
		ARM_Tower_EMP_Generator tower = (ARM_Tower_EMP_Generator)gamemanager.current_tower;

		if (!icon_selected.activeSelf || selected_cell != index)
		{
			icon_selected.SetActive(true);
			icon_selected.transform.position = go_cell[index].transform.position;
			selected_cell = index;

			gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_overcharge");
			gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("upgrade_desc_overcharge");
			AudioController.Play("UI_click");

			tower.Hide_Range_Circle_Upgrade();
		}
		else
		{
			if (gamemanager.Build_Upgrade(Upgrade_Type.overcharge))
			{
				int cost = ARM_Vars.Get_Instance().Get_Upgrade_Cost_By_Type(Upgrade_Type.overcharge);
				tower.scrap_used += cost;

				tower.upgrade_overcharge = true;
				tower.mod_stun = 0.5f;

				tower.Play_Sfx("EMP_generator_upgrade_overcharge", true);
				Close();
			}
			else
			{
				AudioController.Play("UI_fail");
			}
		}
    }

    /// <summary>
    /// Depot cell 3 transform, offered once the scanner is bought. Confirming rebuilds the slot as
    /// an outpost with the depot's scrap_used and writes the old crew count back afterwards. No
    /// store pack is checked.
    /// </summary>
    public void Upgrade_Outpost()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_outpost");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_outpost");
          AudioController.Play("UI_click");
        }
        else
        {
          // Crew is captured before Build_Tower because current_tower is read again afterwards and
          // given this value.
          int _crew = gamemanager.current_tower.crew;

            if (gamemanager.Build_Tower(Building_Type.outpost, gamemanager.current_tower.scrap_used))
            {
                gamemanager.current_tower.crew = _crew;
                Close();
            }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Outpost cell 4 transform. On mobile without the military pack, the second tap pauses
    /// animations and opens the purchase dialog instead of building, and the menu stays open.
    /// </summary>
    public void Upgrade_Perimeter_Defense()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_perimeter_defense");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_perimeter_defense");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                // Returning here skips Build_Tower, so no scrap is spent while the pack is not
                // owned.
                return;
            }

            // The transform passes the outpost's scrap_used, which includes the costs its upgrades
            // added.
            if(gamemanager.Build_Tower(Building_Type.perimeter_defense, gamemanager.current_tower.scrap_used))
          {
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Perimeter defense cell 3 transform to the missile tower, behind the military pack, with no
    /// crew carried over.
    /// </summary>
    public void Upgrade_Missile_Tower()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_missile_tower");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_missile_tower");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.missile_tower, gamemanager.current_tower.scrap_used))
          {
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Sniper tower cell 4 transform to the gauss tower, behind the military pack.
    /// </summary>
    public void Upgrade_Gauss_Tower()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_gauss_tower");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_gauss_tower");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.gauss_tower, gamemanager.current_tower.scrap_used))
          {
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Outpost cell 3 transform. After a successful build the current tower gets a fixed crew of 2
    /// rather than the outpost's crew.
    /// </summary>
    public void Upgrade_Sniper_Tower()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

      if (!icon_selected.activeSelf || selected_cell != index)
      {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_sniper_tower");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_sniper_tower");
        AudioController.Play("UI_click");
      }
      else
      {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.sniper_tower, gamemanager.current_tower.scrap_used))
        {
                gamemanager.current_tower.crew = 2;
                Close();
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Serves two cells: cell 1 on an empty slot and cell 3 on a sniper tower, so the index is
    /// chosen from the current type before the selection test. The build is behind the hi-tech pack
    /// and carries the crew over.
    /// </summary>
    public void Upgrade_Railgunners()
    {        
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;
        // This must match Open: railgunners sits in cell 1 of the empty-slot menu and in cell 3 of
        // the sniper tower menu.
        if (gamemanager.current_tower.type == Building_Type.none)
        {
          index = 1;
        }
                
        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_railgunners");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_railgunners");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_hitech_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("hitech_tower_pack");

                return;
            }

            // Crew is read after the pack check, so a purchase dialog leaves the tower untouched.
            int _crew = gamemanager.current_tower.crew;

            if (gamemanager.Build_Tower(Building_Type.railgunners, gamemanager.current_tower.scrap_used))
        {
            gamemanager.current_tower.crew = _crew;
            Close();
        }
        else
        {
          AudioController.Play("UI_fail");
        }
        }
    }

    /// <summary>
    /// Perimeter defense cell 5 transform to AT infantry, behind the military pack, with the crew
    /// count carried over.
    /// </summary>
    public void Upgrade_AT_Infantry()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_AT_infantry");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_AT_infantry");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                return;
            }

            int _crew = gamemanager.current_tower.crew;

            if (gamemanager.Build_Tower(Building_Type.AT_infantry, gamemanager.current_tower.scrap_used))
        {
            gamemanager.current_tower.crew = _crew;
            Close();
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Depot cell 5 transform, offered once fortifications are bought, with no pack check. After
    /// the build the crew is restored, marine troopers are created and activated, and the confirm
    /// tutorial step fires.
    /// </summary>
    public void Upgrade_Barracks()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_barracks");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_barracks");
          AudioController.Play("UI_click");

          if (gamemanager.GUI_ingame)
          {
            gamemanager.GUI_ingame.Tutorial_Trigger("transform", "barracks");
          }
        }
        else
        {
          // Save crew size
          int _crew = gamemanager.current_tower.crew;

          // On failure no troopers are made and the menu stays open with the fail sound.
          if (gamemanager.Build_Tower(Building_Type.barracks, gamemanager.current_tower.scrap_used))
          {
            // Restore crew size
            gamemanager.current_tower.crew = _crew;

            // Spawn troopers
            gamemanager.current_tower.Create_Troopers(gamemanager.current_tower, "trooper_marine");
            // Troopers are created after the crew is written back and only then activated.
            gamemanager.current_tower.Activate_Troopers();

            Close();

            if(gamemanager.GUI_ingame)
            {
              gamemanager.GUI_ingame.Tutorial_Trigger("transform_confirm", "barracks");
            }
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Barracks cell 4 transform to the armoury, behind the military pack. It keeps the crew and
    /// creates sentinel troopers.
    /// </summary>
    public void Upgrade_Armoury()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index) {
        icon_selected.SetActive(true);
        icon_selected.transform.position = go_cell[index].transform.position;
        selected_cell = index;

        gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_armoury");
        gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_armoury");
        AudioController.Play("UI_click");
      }
      else {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                return;
            }

            int _crew = gamemanager.current_tower.crew;

            if (gamemanager.Build_Tower(Building_Type.armoury, gamemanager.current_tower.scrap_used)) {
                gamemanager.current_tower.crew = _crew;

                // Spawn troopers
                gamemanager.current_tower.Create_Troopers(gamemanager.current_tower, "trooper_sentinel");
                gamemanager.current_tower.Activate_Troopers();

                Close();
			}
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Armoury cell 3 transform. Unlike the other troop transforms, it destroys every trooper
    /// object in current_tower.trooper_list before creating spec-op troopers.
    /// </summary>
    public void Upgrade_Spec_Ops_Marines()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_spec_ops_marines");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_spec_ops_marines");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                return;
            }

            int _crew = gamemanager.current_tower.crew;

            if (gamemanager.Build_Tower(Building_Type.spec_ops_marines, gamemanager.current_tower.scrap_used))
        {
          // Restore crew size
          gamemanager.current_tower.crew = _crew;

          // Destroy old troopers first
          foreach (ARM_Trooper trooper in gamemanager.current_tower.trooper_list)
          {
            // Unity defers Object.Destroy until after the current frame's update, so the objects
            // still exist while this loop runs over them.
            UnityEngine.Object.Destroy(trooper.gameObject);
          }

          // Spawn troopers
          gamemanager.current_tower.Create_Troopers(gamemanager.current_tower, "trooper_spec_op");
          gamemanager.current_tower.Activate_Troopers();

          Close();
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Armoury cell 4 transform to the heavy armoury, behind the military pack. It keeps the crew
    /// and creates heavy marine troopers.
    /// </summary>
    public void Upgrade_Heavy_Armoury()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_heavy_armoury");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_heavy_armoury");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                return;
            }

            int _crew = gamemanager.current_tower.crew;

            if (gamemanager.Build_Tower(Building_Type.heavy_armoury, gamemanager.current_tower.scrap_used))
        {
          gamemanager.current_tower.crew = _crew;

          // Spawn troopers
          gamemanager.current_tower.Create_Troopers(gamemanager.current_tower, "trooper_heavy_marine");
          gamemanager.current_tower.Activate_Troopers();

          Close();
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Barracks cell 3 transform. It sets a fixed crew of 1 and creates exo marine troopers.
    /// </summary>
    public void Upgrade_Exo_Factory()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_exo_factory");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_exo_factory");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_military_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("military_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.exo_factory, gamemanager.current_tower.scrap_used))
        {
          gamemanager.current_tower.crew = 1;

          // Spawn troopers
          gamemanager.current_tower.Create_Troopers(gamemanager.current_tower, "trooper_exo_marine");
          gamemanager.current_tower.Activate_Troopers();

          Close();
        }
        else
        {
          AudioController.Play("UI_fail");
        }
      }
    }

    /// <summary>
    /// Empty-slot cell 3. It builds a tech lab with the slot's scrap_used, with no pack check and
    /// no crew change.
    /// </summary>
    public void Tech_Lab()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_tech_lab");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_desc_tech_lab");
          AudioController.Play("UI_click");
        }
        else
        {
            if (gamemanager.Build_Tower(Building_Type.tech_lab, gamemanager.current_tower.scrap_used))
          {
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Tech lab cell 3 transform, behind the technology pack, with a crew of 1.
    /// </summary>
    public void Upgrade_Satellite_Uplink()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_satellite_uplink");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_satellite_uplink");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("technology_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.satellite_uplink, gamemanager.current_tower.scrap_used))
          {
            gamemanager.current_tower.crew = 1;
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Satellite uplink cell 4 transform to the atomizer, behind the technology pack, with a crew
    /// of 1.
    /// </summary>
    public void Upgrade_Atomizer()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;
        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_atomizer");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_atomizer");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("technology_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.atomizer, gamemanager.current_tower.scrap_used))
          {
            gamemanager.current_tower.crew = 1;
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Satellite uplink cell 3 transform to the microwave caster, behind the technology pack, with
    /// a crew of 1.
    /// </summary>
    public void Upgrade_Microwave_Caster()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_microwave_caster");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_microwave_caster");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("technology_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.microwave_caster, gamemanager.current_tower.scrap_used))
          {
            gamemanager.current_tower.crew = 1;
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Reached from cell 4 of the tech lab, scavengers and hunters menus, so the index is always 4.
    /// Coming from scavengers or hunters it passes a price of 50 and 50 less scrap: scrap_used 300
    /// becomes cost 250. Coming from the tech lab the price stays -1.
    /// </summary>
    public void Upgrade_Drone_Host()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_drone_host");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_drone_host");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("technology_tower_pack");

                return;
            }

            // -1 is the same price argument Depot passes, used here when no fixed price applies.
            int price = -1;
          int cost =  gamemanager.current_tower.scrap_used;

          if (gamemanager.current_tower.type == Building_Type.hunters || gamemanager.current_tower.type == Building_Type.scavengers)
          {
            // Unupgrading artifact tower, refund 50 scrap
            price = 50;
            cost -= 50;
          }

          if (gamemanager.Build_Tower(Building_Type.drone_host, cost, price))
          {
            gamemanager.current_tower.crew = 1;
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Reached from drone host cell 3 and hunters cell 3. The price is 50 only when leaving
    /// hunters, and the scavengers_build sound plays after the menu closes.
    /// </summary>
    public void Upgrade_Scavengers()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_scavengers");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_scavengers");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("technology_tower_pack");

                return;
            }

            int price = -1;
          int cost = gamemanager.current_tower.scrap_used;

          if (gamemanager.current_tower.type == Building_Type.hunters)
          {
            // Unupgrading artifact tower, refund 50 scrap
            price = 50;
            cost -= 50;
          }

          if (gamemanager.Build_Tower(Building_Type.scavengers, cost, price))
          {
            gamemanager.current_tower.crew = 1;
            Close();
			AudioController.Play("scavengers_build");
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Reached from drone host cell 4 and scavengers cell 3, so the index drops to 3 when the
    /// current tower is scavengers, matching where Open put icon_hunters_revert.
    /// </summary>
    public void Upgrade_Hunters()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 4;
        if (gamemanager.current_tower.type == Building_Type.scavengers)
        {
          index = 3;
        }

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_hunters");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_hunters");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("technology_tower_pack");

                return;
            }

            int price = -1;
          int cost = gamemanager.current_tower.scrap_used;

          if (gamemanager.current_tower.type == Building_Type.scavengers)
          {
            // Unupgrading artifact tower, refund 50 scrap
            price = 50;
            cost -= 50;
          }

          if (gamemanager.Build_Tower(Building_Type.hunters, cost, price))
          {
            gamemanager.current_tower.crew = 1;
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Tech lab cell 5 transform, behind the technology pack. It sets a crew of 1 and copies the
    /// old tower's mod_range onto the new one. Example: a tech lab that bought radar has mod_range
    /// 150, and the science lab starts with 150.
    /// </summary>
    public void Upgrade_Science_Lab()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_science_lab");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_science_lab");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("technology_tower_pack");

                return;
            }

            // Read before Build_Tower, since current_tower is read again afterwards for the
            // write-back.
            float _range = gamemanager.current_tower.mod_range;

          if (gamemanager.Build_Tower(Building_Type.science_lab, gamemanager.current_tower.scrap_used))
          {
            gamemanager.current_tower.crew = 1;
            gamemanager.current_tower.mod_range = _range; // Save range
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Empty-slot cell 2 or science lab cell 5, picked from the current type. It is behind the
    /// hi-tech pack and sets a crew of 1.
    /// </summary>
    public void Upgrade_Pulse_Cannon()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 5;
        if (gamemanager.current_tower.type == Building_Type.none)
        {
          index = 2;
        }

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_pulse_cannon");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_pulse_cannon");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_hitech_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("hitech_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.pulse_cannon, gamemanager.current_tower.scrap_used))
          {
            gamemanager.current_tower.crew = 1;
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Science lab cell 3 transform to the EMP generator. The second tap checks the hi-tech pack,
    /// then sets a crew of 1 on success.
    /// </summary>
    public void Upgrade_EMP_Generator()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        int index = 3;

        if (!icon_selected.activeSelf || selected_cell != index)
        {
          icon_selected.SetActive(true);
          icon_selected.transform.position = go_cell[index].transform.position;
          selected_cell = index;

          gamemanager.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_EMP_generator");
          gamemanager.text_details_desc.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tower_transform_EMP_generator");
          AudioController.Play("UI_click");
        }
        else
        {
            if (is_mobile && !ARM_Vars.Get_Instance().shop_items.unlocked_hitech_pack)
            {
                gamemanager.Pause_Animations();
                gamemanager.GUI_ingame.Open_Purchase_Dialog("hitech_tower_pack");

                return;
            }

            if (gamemanager.Build_Tower(Building_Type.EMP_generator, gamemanager.current_tower.scrap_used))
          {
            gamemanager.current_tower.crew = 1;
            Close();
          }
          else
          {
            AudioController.Play("UI_fail");
          }
        }
    }

    /// <summary>
    /// Acts on a single tap with no select step. It starts the tower's waypoint audio, sets
    /// Game_Manager.setting_waypoint, shows the HUD prompt, fires the waypoint tutorial step and
    /// closes the menu.
    /// </summary>
    public void Set_Waypoint()
    {
        Game_Manager gamemanager = Game_Manager.Get_Instance();
        gamemanager.current_tower.Audio_Waypoint_Start();

        gamemanager.setting_waypoint = true;
        // The HUD text is set before it is activated, so the prompt never appears with old text.
        gamemanager.text_HUD.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("ingame_tap_new_waypoint");
        gamemanager.text_HUD.SetActive(true);

		if (gamemanager.GUI_ingame)
		{
			gamemanager.GUI_ingame.Tutorial_Trigger("waypoint", string.Empty);
		}

		Close();
    }

    /// <summary>
    /// Called by Open after Activate_Cells with cell 1's position. For a tower with
    /// disable_demolish, cell 1 is switched off instead, after it has already been counted in the
    /// screen clamp. Otherwise the demolish icon is moved there and shown.
    /// </summary>
    public void Set_Demolish(ARM_Tower parent_tower, Vector3 pos)
    {
      if (parent_tower.disable_demolish)
      {
        go_cell[1].SetActive(false);
        return;
      }

      icon_demolish.transform.position = pos;
      icon_demolish.SetActive(true);
    }

    /// <summary>
    /// Only logs a fixed message; it changes no state of the menu.
    /// </summary>
    public void Uncatched()
    {
        Log.Message("Clickety click");
    }
}
