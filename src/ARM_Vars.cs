/*
 * Holds the scrap price of each building kind and each upgrade as a public int field, together
 * with a shop item list and the current map's item. Callers reach the copy in the scene through
 * Get_Instance, which finds the component on first use and caches it in a static field.
 * Get_Upgrade_Cost_By_Type and Get_Tower_Cost_By_Type turn an Upgrade_Type or Building_Type value
 * into its field with a switch, so each price is one field plus one case, and a new type needs
 * both. A value with no case comes back as 0, and only the upgrade lookup logs that.
 */
using UnityEngine;

/// <summary>
/// The game's settings: prices of buildings and upgrades, shop packs and the current map's locks.
/// Found in the scene as a singleton.
/// </summary>
public class ARM_Vars : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives a scene; Get_Instance treats a destroyed copy as missing.
    /// </summary>
    protected static ARM_Vars singleton_instance = null;

    // Upgrade costs (scrap)
    public int uc_scanner = 40;
    public int uc_fortifications = 60;
    public int uc_grenades = 50;
    public int uc_heavy_rifles = 70;
    public int uc_mortar = 80;
    public int uc_reloaders = 60;
    public int uc_high_pressure_chambers = 100;
    public int uc_phosphorous_mortar_rounds = 120;
    public int uc_exotic_chemical_compound = 130;
    public int uc_incendiary_warheads = 180;
    public int uc_rocket_pod = 220;
    public int uc_auto_reloader = 200;
    public int uc_uranium_depleted_rounds = 200;
    public int uc_exposed_pressure_chamber = 210;
    public int uc_high_velocity_launcher = 230;
    public int uc_heavy_barrels = 100;
    public int uc_HE_rounds = 120;
    public int uc_flashbangs = 110;
    public int uc_ultra_dense_slugs = 240;
    public int uc_magnetic_flux = 250;
    public int uc_acid_warheads = 180;
    public int uc_EMP_mortar = 220;
    public int uc_targetter = 200;
    public int uc_reinforced_armour = 70;
    public int uc_weapon_replicator = 80;
    public int uc_bazooka = 90;
    public int uc_shotguns = 110;
    public int uc_power_armour = 120;
    public int uc_chaff_mortar = 130;
    public int uc_claymores = 190;
    public int uc_cloaking = 230;
    public int uc_disruptor_grenades = 210;
    public int uc_assault_rifles = 200;
    public int uc_power_swords = 220;
    public int uc_grenade_launchers = 250;
    public int uc_titanium_plating = 130;
    public int uc_servo_actuators = 140;
    public int uc_streamlined_production = 150;
    public int uc_radar = 50;
    public int uc_capacitor = 60;
    public int uc_transformer = 70;
    public int uc_GPS = 80;
    public int uc_power_core = 100;
    public int uc_sub_space_refractor = 150;
    public int uc_targeting_sensors = 130;
    public int uc_polarized_dish = 160;
    public int uc_targeting_buffer = 130;
    public int uc_enhanced_refractor = 150;
    public int uc_orbital_transmitter = 160;
    public int uc_microbatteries = 80;
    public int uc_targeting_chips = 90;
    public int uc_hacked_power_chips = 100;
    public int uc_magnetic_clamps = 120;
    public int uc_detonation_charges = 150;
    public int uc_titanium_cutters = 130;
    public int uc_high_power_cutters = 130;
    public int uc_nail_guns = 140;
    public int uc_EMP_detonators = 160;
    public int uc_bad_insulation = 90;
    public int uc_ultra_capacitor = 100;
    public int uc_modulator = 110;
    public int uc_magnetic_condenser = 180;
    public int uc_transfusor = 200;
    public int uc_particle_matrix = 220;
    public int uc_pulse_aligner = 180;
    public int uc_auxiliary_generator = 200;
    public int uc_overcharge = 220;

    // Building costs (scrap)
    public int tc_depot = 70;
    public int tc_outpost = 100;
    public int tc_perimeter_defense = 140;
    public int tc_missile_tower = 220;
    public int tc_gauss_tower = 230;
    public int tc_sniper_tower = 150;
    public int tc_railgunners = 250;
    public int tc_AT_infantry = 200;
    public int tc_barracks = 110;
    public int tc_armoury = 160;
    public int tc_spec_ops_marines = 240;
    public int tc_heavy_armoury = 250;
    public int tc_exo_factory = 200;
    public int tc_tech_lab = 100;
    public int tc_satellite_uplink = 150;
    public int tc_atomizer = 260;
    public int tc_microwave_caster = 250;
    public int tc_drone_host = 140;
    public int tc_scavengers = 220;
    public int tc_hunters = 230;
    public int tc_science_lab = 160;
    public int tc_pulse_cannon = 300;
    public int tc_EMP_generator = 280;

    /// <summary>
    /// Each ARM_Vars starts with its own new shop list and map item, so neither is null before
    /// anything assigns them.
    /// </summary>
    public Shop_Items shop_items = new Shop_Items();
    public Map_Item current_map_item = new Map_Item();

    public static ARM_Vars Get_Instance()
    {
        // Unity's overloaded != treats a destroyed component as null, so after the scene is
        // rebuilt the search runs again rather than returning the old copy.
        if (singleton_instance != null)
        {
            return singleton_instance;
        }

        // Scene.Load places one ARM_Vars, on the object of that name, for this search to find.
        singleton_instance = FindObjectOfType(typeof (ARM_Vars)) as ARM_Vars;

        if (singleton_instance == null)
        {
            // A failed search leaves the field null, so the next call searches again; this call
            // returns null after logging.
            Log.Error("Unable to find ARM_Vars singleton instance");
        }

        return singleton_instance;
    }

    /// <summary>
    /// Returns the uc_ field for t through 67 cases, so a price changed on the component in the
    /// scene is what callers get: Upgrade_Type.GPS gives uc_GPS, 80 by default.
    /// </summary>
    public int Get_Upgrade_Cost_By_Type(Upgrade_Type t)
    {
        switch (t)
        {
            // The upgrades ARM_Tower_Depot keeps flags for; 150 scrap for all three at the
            // defaults.
            case Upgrade_Type.scanner:
                return uc_scanner;
            case Upgrade_Type.fortifications:
                return uc_fortifications;
            case Upgrade_Type.grenades:
                return uc_grenades;
            // The upgrades ARM_Tower_Outpost keeps flags for; 210 scrap together.
            case Upgrade_Type.heavy_rifles:
                return uc_heavy_rifles;
            case Upgrade_Type.mortar:
                return uc_mortar;
            case Upgrade_Type.reloaders:
                return uc_reloaders;
            // The upgrades ARM_Tower_Perimeter_Defense keeps flags for; 350 scrap together.
            case Upgrade_Type.high_pressure_chambers:
                return uc_high_pressure_chambers;
            case Upgrade_Type.phosphorous_mortar_rounds:
                return uc_phosphorous_mortar_rounds;
            case Upgrade_Type.exotic_chemical_compound:
                return uc_exotic_chemical_compound;
            // The upgrades ARM_Tower_Missile_Tower keeps flags for; 600 scrap together.
            case Upgrade_Type.incendiary_warheads:
                return uc_incendiary_warheads;
            case Upgrade_Type.rocket_pod:
                return uc_rocket_pod;
            case Upgrade_Type.auto_reloader:
                return uc_auto_reloader;
            // The upgrades ARM_Tower_Gauss_Tower keeps flags for; 640 scrap together.
            case Upgrade_Type.uranium_depleted_rounds:
                return uc_uranium_depleted_rounds;
            case Upgrade_Type.exposed_pressure_chamber:
                return uc_exposed_pressure_chamber;
            case Upgrade_Type.high_velocity_launcher:
                return uc_high_velocity_launcher;
            // The upgrades ARM_Tower_Sniper_Tower keeps flags for; 330 scrap together.
            case Upgrade_Type.heavy_barrels:
                return uc_heavy_barrels;
            case Upgrade_Type.HE_rounds:
                return uc_HE_rounds;
            case Upgrade_Type.flashbangs:
                return uc_flashbangs;
            // ARM_Tower_Railgunners has only these two, 490 scrap together.
            case Upgrade_Type.ultra_dense_slugs:
                return uc_ultra_dense_slugs;
            case Upgrade_Type.magnetic_flux:
                return uc_magnetic_flux;
            // The upgrades ARM_Tower_AT_Infantry keeps flags for; 600 scrap together.
            case Upgrade_Type.acid_warheads:
                return uc_acid_warheads;
            case Upgrade_Type.EMP_mortar:
                return uc_EMP_mortar;
            case Upgrade_Type.targetter:
                return uc_targetter;
            // The upgrades ARM_Tower_Barracks keeps flags for; weapon_replicator's menu icon is
            // named icon_replicator.
            case Upgrade_Type.reinforced_armour:
                return uc_reinforced_armour;
            case Upgrade_Type.weapon_replicator:
                return uc_weapon_replicator;
            case Upgrade_Type.bazooka:
                return uc_bazooka;
            // The upgrades ARM_Tower_Armoury keeps flags for; 360 scrap together.
            case Upgrade_Type.shotguns:
                return uc_shotguns;
            case Upgrade_Type.power_armour:
                return uc_power_armour;
            case Upgrade_Type.chaff_mortar:
                return uc_chaff_mortar;
            // The upgrades ARM_Tower_Spec_Ops_Marines keeps flags for; 630 scrap together.
            case Upgrade_Type.claymores:
                return uc_claymores;
            case Upgrade_Type.cloaking:
                return uc_cloaking;
            case Upgrade_Type.disruptor_grenades:
                return uc_disruptor_grenades;
            // The upgrades ARM_Tower_Heavy_Armoury keeps flags for; 670 scrap together.
            case Upgrade_Type.assault_rifles:
                return uc_assault_rifles;
            case Upgrade_Type.power_swords:
                return uc_power_swords;
            case Upgrade_Type.grenade_launchers:
                return uc_grenade_launchers;
            // The upgrades ARM_Tower_Exo_Factory keeps flags for; 420 scrap together.
            case Upgrade_Type.titanium_plating:
                return uc_titanium_plating;
            case Upgrade_Type.servo_actuators:
                return uc_servo_actuators;
            case Upgrade_Type.streamlined_production:
                return uc_streamlined_production;
            // The upgrades ARM_Tower_Tech_Lab keeps flags for; 180 scrap together, the cheapest
            // set of three.
            case Upgrade_Type.radar:
                return uc_radar;
            case Upgrade_Type.capacitor:
                return uc_capacitor;
            case Upgrade_Type.transformer:
                return uc_transformer;
            // ARM_Tower_Satellite_Uplink has only these two, 180 scrap together.
            case Upgrade_Type.GPS:
                return uc_GPS;
            case Upgrade_Type.power_core:
                return uc_power_core;
            // The upgrades ARM_Tower_Atomizer keeps flags for; 440 scrap together.
            case Upgrade_Type.sub_space_refractor:
                return uc_sub_space_refractor;
            case Upgrade_Type.targeting_sensors:
                return uc_targeting_sensors;
            case Upgrade_Type.polarized_dish:
                return uc_polarized_dish;
            // The upgrades ARM_Tower_Microwave_Caster keeps flags for; 440 scrap together.
            case Upgrade_Type.targeting_buffer:
                return uc_targeting_buffer;
            case Upgrade_Type.enhanced_refractor:
                return uc_enhanced_refractor;
            case Upgrade_Type.orbital_transmitter:
                return uc_orbital_transmitter;
            // The upgrades ARM_Tower_Drone_Host keeps flags for; 270 scrap together.
            case Upgrade_Type.microbatteries:
                return uc_microbatteries;
            case Upgrade_Type.targeting_chips:
                return uc_targeting_chips;
            case Upgrade_Type.hacked_power_chips:
                return uc_hacked_power_chips;
            // The upgrades ARM_Tower_Scavengers keeps flags for; 400 scrap together.
            case Upgrade_Type.magnetic_clamps:
                return uc_magnetic_clamps;
            case Upgrade_Type.detonation_charges:
                return uc_detonation_charges;
            case Upgrade_Type.titanium_cutters:
                return uc_titanium_cutters;
            // The upgrades ARM_Tower_Hunters keeps flags for; 430 scrap together.
            case Upgrade_Type.high_power_cutters:
                return uc_high_power_cutters;
            case Upgrade_Type.nail_guns:
                return uc_nail_guns;
            case Upgrade_Type.EMP_detonators:
                return uc_EMP_detonators;
            // The upgrades ARM_Tower_Science_Lab keeps flags for; 300 scrap together.
            case Upgrade_Type.bad_insulation:
                return uc_bad_insulation;
            case Upgrade_Type.ultra_capacitor:
                return uc_ultra_capacitor;
            case Upgrade_Type.modulator:
                return uc_modulator;
            // The upgrades ARM_Tower_Pulse_Cannon keeps flags for; 600 scrap together.
            case Upgrade_Type.magnetic_condenser:
                return uc_magnetic_condenser;
            case Upgrade_Type.transfusor:
                return uc_transfusor;
            case Upgrade_Type.particle_matrix:
                return uc_particle_matrix;
            // The upgrades ARM_Tower_EMP_Generator keeps flags for; 600 scrap together.
            case Upgrade_Type.pulse_aligner:
                return uc_pulse_aligner;
            case Upgrade_Type.auxiliary_generator:
                return uc_auxiliary_generator;
            case Upgrade_Type.overcharge:
                return uc_overcharge;
        }
        // Reached only by a value with no case; the error is logged and 0 is returned rather than
        // throwing, so a caller sees that upgrade at no cost.
        Log.Error("No cost for upgrade " + t);
        return 0;
    }

    /// <summary>
    /// Returns the tc_ field for t through 23 cases, listed in the same building order as the
    /// upgrade groups above; Building_Type.outpost gives 100 by default.
    /// </summary>
    public int Get_Tower_Cost_By_Type(Building_Type t)
    {
        switch (t)
        {
            case Building_Type.depot:
                return tc_depot;
            case Building_Type.outpost:
                return tc_outpost;
            case Building_Type.perimeter_defense:
                return tc_perimeter_defense;
            case Building_Type.missile_tower:
                return tc_missile_tower;
            case Building_Type.gauss_tower:
                return tc_gauss_tower;
            case Building_Type.sniper_tower:
                return tc_sniper_tower;
            case Building_Type.railgunners:
                return tc_railgunners;
            case Building_Type.AT_infantry:
                return tc_AT_infantry;
            case Building_Type.barracks:
                return tc_barracks;
            case Building_Type.armoury:
                return tc_armoury;
            case Building_Type.spec_ops_marines:
                return tc_spec_ops_marines;
            case Building_Type.heavy_armoury:
                return tc_heavy_armoury;
            case Building_Type.exo_factory:
                return tc_exo_factory;
            case Building_Type.tech_lab:
                return tc_tech_lab;
            case Building_Type.satellite_uplink:
                return tc_satellite_uplink;
            case Building_Type.atomizer:
                return tc_atomizer;
            case Building_Type.microwave_caster:
                return tc_microwave_caster;
            case Building_Type.drone_host:
                return tc_drone_host;
            case Building_Type.scavengers:
                return tc_scavengers;
            case Building_Type.hunters:
                return tc_hunters;
            case Building_Type.science_lab:
                return tc_science_lab;
            case Building_Type.pulse_cannon:
                return tc_pulse_cannon;
            case Building_Type.EMP_generator:
                return tc_EMP_generator;
        }
        // Building_Type.none, the empty plot, has no case and lands here, as does any other
        // uncovered value; unlike the upgrade lookup, nothing is logged.
        return 0;
    }
}
