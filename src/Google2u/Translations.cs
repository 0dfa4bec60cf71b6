/*
 * Holds the game's display text as a fixed table built in code. A lazily created single instance
 * fills Rows with 197 TranslationsRow entries, one for each member of rowIds and in the same
 * order. GetRow looks text up by id name: it finds the name's position in rowNames and returns the
 * row at that same position in Rows. The lookup never compares a row's own id string, so it stays
 * correct only while the Add calls in the constructor follow the enum's declaration order one for
 * one. Nothing in this class changes the table after construction, though Rows and rowNames are
 * public fields.
 */
using System;
using System.Collections.Generic;

namespace Google2u
{
    /// <summary>
    /// The Translations sheet: one row per text id, columns COMMENT, ENG, FIN, CHN. FIN and CHN
    /// repeat ENG until translated.
    /// </summary>
    public sealed class Translations
    {
        /// <summary>
        /// Each member's underlying value is its position, because no member has an explicit value:
        /// tower_demolish is 0, each later member is one more, and tutorial_waypoint, the 197th, is
        /// 196. rowNames takes its order from these values, and GetRow uses that position as the
        /// index into Rows. A member added, removed or moved here therefore needs the matching Add
        /// call at the same place in the constructor.
        /// </summary>
        public enum rowIds
        {
            /// <summary>
            /// Value 0, paired with the first Add call. This member holds a short label, and the
            /// member after it holds the matching description.
            /// </summary>
            tower_demolish,
            tower_desc_demolish,
            /// <summary>
            /// tower_depot is 2 and its description is 3. The depot's description names the outpost
            /// and barracks, which appear as their own rows much later in the enum.
            /// </summary>
            tower_depot,
            tower_desc_depot,
            /// <summary>
            /// From here to upgrade_desc_overcharge the members come in pairs, a name and then its
            /// upgrade_desc_ entry. Every name sits at an even value and its description at the
            /// next odd one: upgrade_scanner is 4 and upgrade_desc_scanner is 5.
            /// </summary>
            upgrade_scanner,
            upgrade_desc_scanner,
            /// <summary>
            /// upgrade_fortifications is 6 and its description is 7. The pairing holds through the
            /// whole upgrade block, so within it the description of the name at value n is at n +
            /// 1.
            /// </summary>
            upgrade_fortifications,
            upgrade_desc_fortifications,
            upgrade_grenades,
            upgrade_desc_grenades,
            upgrade_heavy_rifles,
            upgrade_desc_heavy_rifles,
            upgrade_mortar,
            upgrade_desc_mortar,
            upgrade_reloaders,
            upgrade_desc_reloaders,
            upgrade_high_pressure_chambers,
            upgrade_desc_high_pressure_chambers,
            upgrade_phosphorous_mortar_rounds,
            upgrade_desc_phosphorous_mortar_rounds,
            upgrade_exotic_chemical_compound,
            upgrade_desc_exotic_chemical_compound,
            upgrade_incendiary_warheads,
            upgrade_desc_incendiary_warheads,
            upgrade_rocket_pod,
            upgrade_desc_rocket_pod,
            upgrade_auto_reloader,
            upgrade_desc_auto_reloader,
            upgrade_uranium_depleted_rounds,
            upgrade_desc_uranium_depleted_rounds,
            upgrade_exposed_pressure_chamber,
            upgrade_desc_exposed_pressure_chamber,
            upgrade_high_velocity_launcher,
            upgrade_desc_high_velocity_launcher,
            upgrade_heavy_barrels,
            upgrade_desc_heavy_barrels,
            upgrade_HE_rounds,
            upgrade_desc_HE_rounds,
            upgrade_flashbangs,
            upgrade_desc_flashbangs,
            upgrade_ultra_dense_slugs,
            upgrade_desc_ultra_dense_slugs,
            upgrade_magnetic_flux,
            upgrade_desc_magnetic_flux,
            upgrade_acid_warheads,
            upgrade_desc_acid_warheads,
            upgrade_EMP_mortar,
            upgrade_desc_EMP_mortar,
            upgrade_targetter,
            upgrade_desc_targetter,
            upgrade_reinforced_armour,
            upgrade_desc_reinforced_armour,
            upgrade_weapon_replicator,
            upgrade_desc_weapon_replicator,
            upgrade_bazooka,
            upgrade_desc_bazooka,
            upgrade_shotguns,
            upgrade_desc_shotguns,
            upgrade_power_armour,
            upgrade_desc_power_armour,
            upgrade_chaff_mortar,
            upgrade_desc_chaff_mortar,
            upgrade_claymores,
            upgrade_desc_claymores,
            upgrade_cloaking,
            upgrade_desc_cloaking,
            upgrade_disruptor_grenades,
            upgrade_desc_disruptor_grenades,
            upgrade_assault_rifles,
            upgrade_desc_assault_rifles,
            upgrade_power_swords,
            upgrade_desc_power_swords,
            upgrade_grenade_launchers,
            upgrade_desc_grenade_launchers,
            upgrade_titanium_plating,
            upgrade_desc_titanium_plating,
            upgrade_servo_actuators,
            upgrade_desc_servo_actuators,
            upgrade_streamlined_production,
            upgrade_desc_streamlined_production,
            upgrade_radar,
            upgrade_desc_radar,
            upgrade_capacitor,
            upgrade_desc_capacitor,
            upgrade_transformer,
            upgrade_desc_transformer,
            upgrade_GPS,
            upgrade_desc_GPS,
            upgrade_power_core,
            upgrade_desc_power_core,
            upgrade_sub_space_refractor,
            upgrade_desc_sub_space_refractor,
            upgrade_targeting_sensors,
            upgrade_desc_targeting_sensors,
            upgrade_polarized_dish,
            upgrade_desc_polarized_dish,
            upgrade_targeting_buffer,
            upgrade_desc_targeting_buffer,
            upgrade_enhanced_refractor,
            upgrade_desc_enhanced_refractor,
            upgrade_orbital_transmitter,
            upgrade_desc_orbital_transmitter,
            upgrade_microbatteries,
            upgrade_desc_microbatteries,
            upgrade_targeting_chips,
            upgrade_desc_targeting_chips,
            upgrade_hacked_power_chips,
            upgrade_desc_hacked_power_chips,
            upgrade_magnetic_clamps,
            upgrade_desc_magnetic_clamps,
            upgrade_detonation_charges,
            upgrade_desc_detonation_charges,
            upgrade_titanium_cutters,
            upgrade_desc_titanium_cutters,
            upgrade_high_power_cutters,
            upgrade_desc_high_power_cutters,
            upgrade_nail_guns,
            upgrade_desc_nail_guns,
            upgrade_EMP_detonators,
            upgrade_desc_EMP_detonators,
            upgrade_bad_insulation,
            upgrade_desc_bad_insulation,
            upgrade_ultra_capacitor,
            upgrade_desc_ultra_capacitor,
            upgrade_modulator,
            upgrade_desc_modulator,
            upgrade_magnetic_condenser,
            upgrade_desc_magnetic_condenser,
            upgrade_transfusor,
            upgrade_desc_transfusor,
            upgrade_particle_matrix,
            upgrade_desc_particle_matrix,
            upgrade_pulse_aligner,
            upgrade_desc_pulse_aligner,
            upgrade_auxiliary_generator,
            upgrade_desc_auxiliary_generator,
            upgrade_overcharge,
            upgrade_desc_overcharge,
            /// <summary>
            /// The building pairs start at value 138, right after upgrade_desc_overcharge at 137.
            /// In these pairs the second member uses the tower_transform_ prefix, not tower_desc_.
            /// A name built by swapping the prefix must match the spelling used here, or GetRow
            /// finds nothing.
            /// </summary>
            tower_outpost,
            tower_transform_outpost,
            tower_perimeter_defense,
            tower_transform_perimeter_defense,
            tower_missile_tower,
            tower_transform_missile_tower,
            tower_gauss_tower,
            tower_transform_gauss_tower,
            tower_sniper_tower,
            tower_transform_sniper_tower,
            tower_railgunners,
            tower_transform_railgunners,
            tower_AT_infantry,
            tower_transform_AT_infantry,
            /// <summary>
            /// tower_barracks is 152. The barracks, armoury, spec ops, heavy armoury and exo
            /// factory pairs run from 152 to 161.
            /// </summary>
            tower_barracks,
            tower_transform_barracks,
            tower_armoury,
            tower_transform_armoury,
            tower_spec_ops_marines,
            tower_transform_spec_ops_marines,
            tower_heavy_armoury,
            tower_transform_heavy_armoury,
            tower_exo_factory,
            tower_transform_exo_factory,
            /// <summary>
            /// tower_tech_lab is 162 and pairs with tower_desc_tech_lab, not with a
            /// tower_transform_ entry, like the demolish and depot rows at the top.
            /// GetRow("tower_transform_tech_lab") finds no such name and returns null.
            /// </summary>
            tower_tech_lab,
            tower_desc_tech_lab,
            tower_satellite_uplink,
            tower_transform_satellite_uplink,
            tower_atomizer,
            tower_transform_atomizer,
            tower_microwave_caster,
            tower_transform_microwave_caster,
            tower_drone_host,
            tower_transform_drone_host,
            tower_scavengers,
            tower_transform_scavengers,
            /// <summary>
            /// tower_hunters is 174 and its transform text is 175.
            /// </summary>
            tower_hunters,
            tower_transform_hunters,
            tower_science_lab,
            tower_transform_science_lab,
            tower_pulse_cannon,
            tower_transform_pulse_cannon,
            tower_EMP_generator,
            tower_transform_EMP_generator,
            /// <summary>
            /// The last building pair ends at 180 and 181. From value 182 on, the members are
            /// single entries with no paired description: a hint text, a label, robot names, pack
            /// names and tutorial prompts.
            /// </summary>
            ingame_tap_new_waypoint,
            entry_point,
            /// <summary>
            /// The three robot names take values 184 to 186.
            /// </summary>
            robot_walker,
            robot_crawler,
            robot_tank,
            /// <summary>
            /// The three pack names take values 187 to 189.
            /// </summary>
            military_tower_pack,
            hitech_tower_pack,
            technology_tower_pack,
            /// <summary>
            /// The tutorial prompts fill the tail, from 190 to 196, in the same order as the
            /// constructor adds their texts.
            /// </summary>
            tutorial_build,
            tutorial_build_confirmed,
            tutorial_upgrade,
            tutorial_upgrade_confirm,
            tutorial_transform,
            tutorial_transform_confirm,
            /// <summary>
            /// The last member, value 196. That makes 197 members in all, which matches the 197 Add
            /// calls in the constructor.
            /// </summary>
            tutorial_waypoint
        }

        /// <summary>
        /// The row ids by name, in the order of rowIds and Rows.
        /// </summary>
        public string[] rowNames = Enum.GetNames(typeof(rowIds));
        /// <summary>
        /// Only the constructor fills this list. Rows[i] is the row for the rowIds member whose
        /// value is i, so index 186, the value of robot_tank, holds the Tank row. GetRow, and any
        /// index taken from a rowIds value, depends on entry i staying at position i. Removing or
        /// inserting an entry would shift every later index.
        /// </summary>
        public List<TranslationsRow> Rows = new List<TranslationsRow>();

        /// <summary>
        /// Null until Instance is first read. After that it holds the one object for the rest of
        /// the run, because nothing in this class resets it.
        /// </summary>
        private static Translations instance = null;

        /// <summary>
        /// Because the constructor is private, this property is the only way to get a Translations.
        /// The first read pays for building all 197 rows. Each later read returns the same object,
        /// so every caller shares its rowNames and Rows.
        /// </summary>
        public static Translations Instance
        {
            get
            {
                // The table is built only when Instance is first read, not when the class is
                // loaded.
                if (instance == null)
                {
                    // Construction runs the field initializers first, which set rowNames from the
                    // enum and create an empty Rows. Then the constructor body adds the rows.
                    instance = new Translations();
                }
                // On the first read this is the object just built; on every later read it is the
                // stored one.
                return instance;
            }
        }

        /// <summary>
        /// Private, so that Instance is the only place a Translations is made. When this body runs,
        /// Rows is already an empty list. Each Add below lands at index Rows.Count, the next free
        /// position: the first call at 0 and the last at 196.
        /// </summary>
        private Translations()
        {
            // Each call passes five strings by position. The first is the same text as the enum
            // member at this position. The other four follow the column order named in the class
            // summary: here an empty COMMENT, then the English label three times. GetRow never
            // reads the first argument; only the position of the call decides which name finds
            // this row.
            Rows.Add(new TranslationsRow("tower_demolish", "", "Demolish", "Demolish", "Demolish"));
            // Index 1, the text for tower_desc_demolish. A description is a full sentence, while
            // the row above holds a short label.
            Rows.Add(new TranslationsRow("tower_desc_demolish", "", "Sells the building and gives back the scrap spent on it.", "Sells the building and gives back the scrap spent on it.", "Sells the building and gives back the scrap spent on it."));
            Rows.Add(new TranslationsRow("tower_depot", "", "Depot", "Depot", "Depot"));
            // Index 3, the depot description. The calls keep the enum's order even where a text
            // mentions buildings whose rows come much later.
            Rows.Add(new TranslationsRow("tower_desc_depot", "", "A small post for gunners. Upgrades into an outpost or barracks.", "A small post for gunners. Upgrades into an outpost or barracks.", "A small post for gunners. Upgrades into an outpost or barracks."));
            Rows.Add(new TranslationsRow("upgrade_scanner", "", "Scanner", "Scanner", "Scanner"));
            // Index 5. In the upgrade block, numbers such as this +100 appear only inside the
            // text. Nothing in this class parses or stores them as values.
            Rows.Add(new TranslationsRow("upgrade_desc_scanner", "", "Scanner: +100 range.", "Scanner: +100 range.", "Scanner: +100 range."));
            Rows.Add(new TranslationsRow("upgrade_fortifications", "", "Fortifications", "Fortifications", "Fortifications"));
            Rows.Add(new TranslationsRow("upgrade_desc_fortifications", "", "Adds a crew of three gunners.", "Adds a crew of three gunners.", "Adds a crew of three gunners."));
            Rows.Add(new TranslationsRow("upgrade_grenades", "", "Grenades", "Grenades", "Grenades"));
            Rows.Add(new TranslationsRow("upgrade_desc_grenades", "", "The crew throws grenades.", "The crew throws grenades.", "The crew throws grenades."));
            Rows.Add(new TranslationsRow("upgrade_heavy_rifles", "", "Heavy Rifles", "Heavy Rifles", "Heavy Rifles"));
            Rows.Add(new TranslationsRow("upgrade_desc_heavy_rifles", "", "+4 damage.", "+4 damage.", "+4 damage."));
            Rows.Add(new TranslationsRow("upgrade_mortar", "", "Mortar", "Mortar", "Mortar"));
            Rows.Add(new TranslationsRow("upgrade_desc_mortar", "", "Adds a mortar.", "Adds a mortar.", "Adds a mortar."));
            Rows.Add(new TranslationsRow("upgrade_reloaders", "", "Reloaders", "Reloaders", "Reloaders"));
            Rows.Add(new TranslationsRow("upgrade_desc_reloaders", "", "Faster reloading.", "Faster reloading.", "Faster reloading."));
            Rows.Add(new TranslationsRow("upgrade_high_pressure_chambers", "", "High Pressure Chambers", "High Pressure Chambers", "High Pressure Chambers"));
            Rows.Add(new TranslationsRow("upgrade_desc_high_pressure_chambers", "", "+75 range.", "+75 range.", "+75 range."));
            Rows.Add(new TranslationsRow("upgrade_phosphorous_mortar_rounds", "", "Phosphorous Mortar Rounds", "Phosphorous Mortar Rounds", "Phosphorous Mortar Rounds"));
            Rows.Add(new TranslationsRow("upgrade_desc_phosphorous_mortar_rounds", "", "Phosphorous mortar rounds.", "Phosphorous mortar rounds.", "Phosphorous mortar rounds."));
            Rows.Add(new TranslationsRow("upgrade_exotic_chemical_compound", "", "Exotic Chemical Compound", "Exotic Chemical Compound", "Exotic Chemical Compound"));
            Rows.Add(new TranslationsRow("upgrade_desc_exotic_chemical_compound", "", "+1 damage; the flamers spray an exotic compound.", "+1 damage; the flamers spray an exotic compound.", "+1 damage; the flamers spray an exotic compound."));
            Rows.Add(new TranslationsRow("upgrade_incendiary_warheads", "", "Incendiary Warheads", "Incendiary Warheads", "Incendiary Warheads"));
            Rows.Add(new TranslationsRow("upgrade_desc_incendiary_warheads", "", "Incendiary missile warheads.", "Incendiary missile warheads.", "Incendiary missile warheads."));
            Rows.Add(new TranslationsRow("upgrade_rocket_pod", "", "Rocket Pod", "Rocket Pod", "Rocket Pod"));
            Rows.Add(new TranslationsRow("upgrade_desc_rocket_pod", "", "Adds a rocket pod.", "Adds a rocket pod.", "Adds a rocket pod."));
            Rows.Add(new TranslationsRow("upgrade_auto_reloader", "", "Auto Reloader", "Auto Reloader", "Auto Reloader"));
            Rows.Add(new TranslationsRow("upgrade_desc_auto_reloader", "", "Reload time -1 s.", "Reload time -1 s.", "Reload time -1 s."));
            Rows.Add(new TranslationsRow("upgrade_uranium_depleted_rounds", "", "Uranium Depleted Rounds", "Uranium Depleted Rounds", "Uranium Depleted Rounds"));
            Rows.Add(new TranslationsRow("upgrade_desc_uranium_depleted_rounds", "", "+30 damage.", "+30 damage.", "+30 damage."));
            Rows.Add(new TranslationsRow("upgrade_exposed_pressure_chamber", "", "Exposed Pressure Chamber", "Exposed Pressure Chamber", "Exposed Pressure Chamber"));
            Rows.Add(new TranslationsRow("upgrade_desc_exposed_pressure_chamber", "", "Reload time -1 s.", "Reload time -1 s.", "Reload time -1 s."));
            Rows.Add(new TranslationsRow("upgrade_high_velocity_launcher", "", "High Velocity Launcher", "High Velocity Launcher", "High Velocity Launcher"));
            Rows.Add(new TranslationsRow("upgrade_desc_high_velocity_launcher", "", "+84 range.", "+84 range.", "+84 range."));
            Rows.Add(new TranslationsRow("upgrade_heavy_barrels", "", "Heavy Barrels", "Heavy Barrels", "Heavy Barrels"));
            // Index 35, the same as the value of upgrade_desc_heavy_barrels. One string can list
            // several effects separated by commas, because each row holds a single text per
            // language.
            Rows.Add(new TranslationsRow("upgrade_desc_heavy_barrels", "", "+75 range, +2 damage, reload time +1 s.", "+75 range, +2 damage, reload time +1 s.", "+75 range, +2 damage, reload time +1 s."));
            Rows.Add(new TranslationsRow("upgrade_HE_rounds", "", "HE Rounds", "HE Rounds", "HE Rounds"));
            Rows.Add(new TranslationsRow("upgrade_desc_HE_rounds", "", "The snipers fire high explosive rounds.", "The snipers fire high explosive rounds.", "The snipers fire high explosive rounds."));
            Rows.Add(new TranslationsRow("upgrade_flashbangs", "", "Flashbangs", "Flashbangs", "Flashbangs"));
            Rows.Add(new TranslationsRow("upgrade_desc_flashbangs", "", "The snipers throw flashbangs.", "The snipers throw flashbangs.", "The snipers throw flashbangs."));
            Rows.Add(new TranslationsRow("upgrade_ultra_dense_slugs", "", "Ultra Dense Slugs", "Ultra Dense Slugs", "Ultra Dense Slugs"));
            Rows.Add(new TranslationsRow("upgrade_desc_ultra_dense_slugs", "", "+70 damage.", "+70 damage.", "+70 damage."));
            Rows.Add(new TranslationsRow("upgrade_magnetic_flux", "", "Magnetic Flux", "Magnetic Flux", "Magnetic Flux"));
            Rows.Add(new TranslationsRow("upgrade_desc_magnetic_flux", "", "+100 range.", "+100 range.", "+100 range."));
            Rows.Add(new TranslationsRow("upgrade_acid_warheads", "", "Acid Warheads", "Acid Warheads", "Acid Warheads"));
            Rows.Add(new TranslationsRow("upgrade_desc_acid_warheads", "", "Acid warheads.", "Acid warheads.", "Acid warheads."));
            Rows.Add(new TranslationsRow("upgrade_EMP_mortar", "", "EMP Mortar", "EMP Mortar", "EMP Mortar"));
            Rows.Add(new TranslationsRow("upgrade_desc_EMP_mortar", "", "Adds an EMP mortar.", "Adds an EMP mortar.", "Adds an EMP mortar."));
            Rows.Add(new TranslationsRow("upgrade_targetter", "", "Targetter", "Targetter", "Targetter"));
            Rows.Add(new TranslationsRow("upgrade_desc_targetter", "", "Reload time -1 s.", "Reload time -1 s.", "Reload time -1 s."));
            Rows.Add(new TranslationsRow("upgrade_reinforced_armour", "", "Reinforced Armour", "Reinforced Armour", "Reinforced Armour"));
            Rows.Add(new TranslationsRow("upgrade_desc_reinforced_armour", "", "Marines: +25 health.", "Marines: +25 health.", "Marines: +25 health."));
            Rows.Add(new TranslationsRow("upgrade_weapon_replicator", "", "Weapon Replicator", "Weapon Replicator", "Weapon Replicator"));
            Rows.Add(new TranslationsRow("upgrade_desc_weapon_replicator", "", "Reinforcements arrive 25% sooner.", "Reinforcements arrive 25% sooner.", "Reinforcements arrive 25% sooner."));
            Rows.Add(new TranslationsRow("upgrade_bazooka", "", "Bazooka", "Bazooka", "Bazooka"));
            Rows.Add(new TranslationsRow("upgrade_desc_bazooka", "", "Arms the marines with a bazooka.", "Arms the marines with a bazooka.", "Arms the marines with a bazooka."));
            Rows.Add(new TranslationsRow("upgrade_shotguns", "", "Shotguns", "Shotguns", "Shotguns"));
            // Index 57. The semicolon is part of the displayed text; nothing in this class reads
            // it as a separator.
            Rows.Add(new TranslationsRow("upgrade_desc_shotguns", "", "Sentinels fire shotguns of 5 shells; reload time +1.6 s.", "Sentinels fire shotguns of 5 shells; reload time +1.6 s.", "Sentinels fire shotguns of 5 shells; reload time +1.6 s."));
            Rows.Add(new TranslationsRow("upgrade_power_armour", "", "Power Armour", "Power Armour", "Power Armour"));
            Rows.Add(new TranslationsRow("upgrade_desc_power_armour", "", "Sentinels: +25 health.", "Sentinels: +25 health.", "Sentinels: +25 health."));
            Rows.Add(new TranslationsRow("upgrade_chaff_mortar", "", "Chaff Mortar", "Chaff Mortar", "Chaff Mortar"));
            Rows.Add(new TranslationsRow("upgrade_desc_chaff_mortar", "", "Adds a chaff mortar.", "Adds a chaff mortar.", "Adds a chaff mortar."));
            Rows.Add(new TranslationsRow("upgrade_claymores", "", "Claymores", "Claymores", "Claymores"));
            Rows.Add(new TranslationsRow("upgrade_desc_claymores", "", "The marines lay claymores.", "The marines lay claymores.", "The marines lay claymores."));
            Rows.Add(new TranslationsRow("upgrade_cloaking", "", "Cloaking", "Cloaking", "Cloaking"));
            Rows.Add(new TranslationsRow("upgrade_desc_cloaking", "", "The marines are cloaked and stay out of melee.", "The marines are cloaked and stay out of melee.", "The marines are cloaked and stay out of melee."));
            Rows.Add(new TranslationsRow("upgrade_disruptor_grenades", "", "Disruptor Grenades", "Disruptor Grenades", "Disruptor Grenades"));
            Rows.Add(new TranslationsRow("upgrade_desc_disruptor_grenades", "", "The marines throw disruptor grenades.", "The marines throw disruptor grenades.", "The marines throw disruptor grenades."));
            Rows.Add(new TranslationsRow("upgrade_assault_rifles", "", "Assault Rifles", "Assault Rifles", "Assault Rifles"));
            Rows.Add(new TranslationsRow("upgrade_desc_assault_rifles", "", "Heavy marines fire bursts of 5; reload time +0.8 s.", "Heavy marines fire bursts of 5; reload time +0.8 s.", "Heavy marines fire bursts of 5; reload time +0.8 s."));
            Rows.Add(new TranslationsRow("upgrade_power_swords", "", "Power Swords", "Power Swords", "Power Swords"));
            Rows.Add(new TranslationsRow("upgrade_desc_power_swords", "", "+8 melee damage.", "+8 melee damage.", "+8 melee damage."));
            Rows.Add(new TranslationsRow("upgrade_grenade_launchers", "", "Grenade Launchers", "Grenade Launchers", "Grenade Launchers"));
            Rows.Add(new TranslationsRow("upgrade_desc_grenade_launchers", "", "Arms the heavy marines with grenade launchers.", "Arms the heavy marines with grenade launchers.", "Arms the heavy marines with grenade launchers."));
            Rows.Add(new TranslationsRow("upgrade_titanium_plating", "", "Titanium Plating", "Titanium Plating", "Titanium Plating"));
            Rows.Add(new TranslationsRow("upgrade_desc_titanium_plating", "", "Exo marines: +64 health.", "Exo marines: +64 health.", "Exo marines: +64 health."));
            Rows.Add(new TranslationsRow("upgrade_servo_actuators", "", "Servo Actuators", "Servo Actuators", "Servo Actuators"));
            Rows.Add(new TranslationsRow("upgrade_desc_servo_actuators", "", "Melee attacks 0.5 s faster.", "Melee attacks 0.5 s faster.", "Melee attacks 0.5 s faster."));
            Rows.Add(new TranslationsRow("upgrade_streamlined_production", "", "Streamlined Production", "Streamlined Production", "Streamlined Production"));
            Rows.Add(new TranslationsRow("upgrade_desc_streamlined_production", "", "Reinforcements arrive twice as fast.", "Reinforcements arrive twice as fast.", "Reinforcements arrive twice as fast."));
            Rows.Add(new TranslationsRow("upgrade_radar", "", "Radar", "Radar", "Radar"));
            Rows.Add(new TranslationsRow("upgrade_desc_radar", "", "+150 range.", "+150 range.", "+150 range."));
            Rows.Add(new TranslationsRow("upgrade_capacitor", "", "Capacitor", "Capacitor", "Capacitor"));
            Rows.Add(new TranslationsRow("upgrade_desc_capacitor", "", "+10 damage.", "+10 damage.", "+10 damage."));
            Rows.Add(new TranslationsRow("upgrade_transformer", "", "Transformer", "Transformer", "Transformer"));
            Rows.Add(new TranslationsRow("upgrade_desc_transformer", "", "Hits chain to 2 targets.", "Hits chain to 2 targets.", "Hits chain to 2 targets."));
            Rows.Add(new TranslationsRow("upgrade_GPS", "", "GPS", "GPS", "GPS"));
            Rows.Add(new TranslationsRow("upgrade_desc_GPS", "", "Reload time -2 s.", "Reload time -2 s.", "Reload time -2 s."));
            Rows.Add(new TranslationsRow("upgrade_power_core", "", "Power Core", "Power Core", "Power Core"));
            Rows.Add(new TranslationsRow("upgrade_desc_power_core", "", "+30 damage.", "+30 damage.", "+30 damage."));
            Rows.Add(new TranslationsRow("upgrade_sub_space_refractor", "", "Sub Space Refractor", "Sub Space Refractor", "Sub Space Refractor"));
            Rows.Add(new TranslationsRow("upgrade_desc_sub_space_refractor", "", "Adds a sub space refractor.", "Adds a sub space refractor.", "Adds a sub space refractor."));
            Rows.Add(new TranslationsRow("upgrade_targeting_sensors", "", "Targeting Sensors", "Targeting Sensors", "Targeting Sensors"));
            Rows.Add(new TranslationsRow("upgrade_desc_targeting_sensors", "", "Can target air units.", "Can target air units.", "Can target air units."));
            Rows.Add(new TranslationsRow("upgrade_polarized_dish", "", "Polarized Dish", "Polarized Dish", "Polarized Dish"));
            Rows.Add(new TranslationsRow("upgrade_desc_polarized_dish", "", "+15 damage.", "+15 damage.", "+15 damage."));
            Rows.Add(new TranslationsRow("upgrade_targeting_buffer", "", "Targeting Buffer", "Targeting Buffer", "Targeting Buffer"));
            Rows.Add(new TranslationsRow("upgrade_desc_targeting_buffer", "", "+32 speed.", "+32 speed.", "+32 speed."));
            Rows.Add(new TranslationsRow("upgrade_enhanced_refractor", "", "Enhanced Refractor", "Enhanced Refractor", "Enhanced Refractor"));
            Rows.Add(new TranslationsRow("upgrade_desc_enhanced_refractor", "", "+32 splash; a 1.5 times wider beam.", "+32 splash; a 1.5 times wider beam.", "+32 splash; a 1.5 times wider beam."));
            Rows.Add(new TranslationsRow("upgrade_orbital_transmitter", "", "Orbital Transmitter", "Orbital Transmitter", "Orbital Transmitter"));
            Rows.Add(new TranslationsRow("upgrade_desc_orbital_transmitter", "", "+100 range.", "+100 range.", "+100 range."));
            Rows.Add(new TranslationsRow("upgrade_microbatteries", "", "Microbatteries", "Microbatteries", "Microbatteries"));
            Rows.Add(new TranslationsRow("upgrade_desc_microbatteries", "", "Drones fly twice as fast.", "Drones fly twice as fast.", "Drones fly twice as fast."));
            Rows.Add(new TranslationsRow("upgrade_targeting_chips", "", "Targeting Chips", "Targeting Chips", "Targeting Chips"));
            Rows.Add(new TranslationsRow("upgrade_desc_targeting_chips", "", "Reload time -0.25 s.", "Reload time -0.25 s.", "Reload time -0.25 s."));
            Rows.Add(new TranslationsRow("upgrade_hacked_power_chips", "", "Hacked Power Chips", "Hacked Power Chips", "Hacked Power Chips"));
            Rows.Add(new TranslationsRow("upgrade_desc_hacked_power_chips", "", "+1 damage.", "+1 damage.", "+1 damage."));
            Rows.Add(new TranslationsRow("upgrade_magnetic_clamps", "", "Magnetic Clamps", "Magnetic Clamps", "Magnetic Clamps"));
            Rows.Add(new TranslationsRow("upgrade_desc_magnetic_clamps", "", "Reload time -0.25 s.", "Reload time -0.25 s.", "Reload time -0.25 s."));
            Rows.Add(new TranslationsRow("upgrade_detonation_charges", "", "Detonation Charges", "Detonation Charges", "Detonation Charges"));
            // Index 111. A timing such as every 10 s exists only as words in the text; no number
            // is kept separately.
            Rows.Add(new TranslationsRow("upgrade_desc_detonation_charges", "", "Drones drop a detonation charge on their target every 10 s.", "Drones drop a detonation charge on their target every 10 s.", "Drones drop a detonation charge on their target every 10 s."));
            Rows.Add(new TranslationsRow("upgrade_titanium_cutters", "", "Titanium Cutters", "Titanium Cutters", "Titanium Cutters"));
            Rows.Add(new TranslationsRow("upgrade_desc_titanium_cutters", "", "+1 damage.", "+1 damage.", "+1 damage."));
            Rows.Add(new TranslationsRow("upgrade_high_power_cutters", "", "High Power Cutters", "High Power Cutters", "High Power Cutters"));
            Rows.Add(new TranslationsRow("upgrade_desc_high_power_cutters", "", "+1 damage.", "+1 damage.", "+1 damage."));
            Rows.Add(new TranslationsRow("upgrade_nail_guns", "", "Nail Guns", "Nail Guns", "Nail Guns"));
            Rows.Add(new TranslationsRow("upgrade_desc_nail_guns", "", "+1 damage.", "+1 damage.", "+1 damage."));
            Rows.Add(new TranslationsRow("upgrade_EMP_detonators", "", "EMP Detonators", "EMP Detonators", "EMP Detonators"));
            Rows.Add(new TranslationsRow("upgrade_desc_EMP_detonators", "", "Adds EMP detonators.", "Adds EMP detonators.", "Adds EMP detonators."));
            Rows.Add(new TranslationsRow("upgrade_bad_insulation", "", "Bad Insulation", "Bad Insulation", "Bad Insulation"));
            Rows.Add(new TranslationsRow("upgrade_desc_bad_insulation", "", "Loosens the insulation.", "Loosens the insulation.", "Loosens the insulation."));
            Rows.Add(new TranslationsRow("upgrade_ultra_capacitor", "", "Ultra Capacitor", "Ultra Capacitor", "Ultra Capacitor"));
            Rows.Add(new TranslationsRow("upgrade_desc_ultra_capacitor", "", "+4 damage.", "+4 damage.", "+4 damage."));
            Rows.Add(new TranslationsRow("upgrade_modulator", "", "Modulator", "Modulator", "Modulator"));
            Rows.Add(new TranslationsRow("upgrade_desc_modulator", "", "Hits chain to 3 targets.", "Hits chain to 3 targets.", "Hits chain to 3 targets."));
            Rows.Add(new TranslationsRow("upgrade_magnetic_condenser", "", "Magnetic Condenser", "Magnetic Condenser", "Magnetic Condenser"));
            Rows.Add(new TranslationsRow("upgrade_desc_magnetic_condenser", "", "+24 splash.", "+24 splash.", "+24 splash."));
            Rows.Add(new TranslationsRow("upgrade_transfusor", "", "Transfusor", "Transfusor", "Transfusor"));
            Rows.Add(new TranslationsRow("upgrade_desc_transfusor", "", "+5 damage.", "+5 damage.", "+5 damage."));
            Rows.Add(new TranslationsRow("upgrade_particle_matrix", "", "Particle Matrix", "Particle Matrix", "Particle Matrix"));
            Rows.Add(new TranslationsRow("upgrade_desc_particle_matrix", "", "Reload time -0.5 s.", "Reload time -0.5 s.", "Reload time -0.5 s."));
            Rows.Add(new TranslationsRow("upgrade_pulse_aligner", "", "Pulse Aligner", "Pulse Aligner", "Pulse Aligner"));
            Rows.Add(new TranslationsRow("upgrade_desc_pulse_aligner", "", "Reload time -0.5 s.", "Reload time -0.5 s.", "Reload time -0.5 s."));
            Rows.Add(new TranslationsRow("upgrade_auxiliary_generator", "", "Auxiliary Generator", "Auxiliary Generator", "Auxiliary Generator"));
            Rows.Add(new TranslationsRow("upgrade_desc_auxiliary_generator", "", "+64 range, reload time +0.5 s.", "+64 range, reload time +0.5 s.", "+64 range, reload time +0.5 s."));
            Rows.Add(new TranslationsRow("upgrade_overcharge", "", "Overcharge", "Overcharge", "Overcharge"));
            // Index 137, the last upgrade pair. The building rows begin with the next call at
            // index 138, where the enum's building pairs also begin.
            Rows.Add(new TranslationsRow("upgrade_desc_overcharge", "", "+0.5 s stun.", "+0.5 s stun.", "+0.5 s stun."));
            // Index 138. The first argument of the next call spells the tower_transform_ name of
            // the enum member at 139. As everywhere in the table, the call's position, not that
            // spelling, decides which name finds the row.
            Rows.Add(new TranslationsRow("tower_outpost", "", "Outpost", "Outpost", "Outpost"));
            Rows.Add(new TranslationsRow("tower_transform_outpost", "", "Turns the depot into an outpost; the crew stays.", "Turns the depot into an outpost; the crew stays.", "Turns the depot into an outpost; the crew stays."));
            Rows.Add(new TranslationsRow("tower_perimeter_defense", "", "Perimeter Defense", "Perimeter Defense", "Perimeter Defense"));
            Rows.Add(new TranslationsRow("tower_transform_perimeter_defense", "", "Turns the outpost into a perimeter defense.", "Turns the outpost into a perimeter defense.", "Turns the outpost into a perimeter defense."));
            Rows.Add(new TranslationsRow("tower_missile_tower", "", "Missile Tower", "Missile Tower", "Missile Tower"));
            Rows.Add(new TranslationsRow("tower_transform_missile_tower", "", "Turns the perimeter defense into a missile tower.", "Turns the perimeter defense into a missile tower.", "Turns the perimeter defense into a missile tower."));
            Rows.Add(new TranslationsRow("tower_gauss_tower", "", "Gauss Tower", "Gauss Tower", "Gauss Tower"));
            Rows.Add(new TranslationsRow("tower_transform_gauss_tower", "", "Turns the sniper tower into a gauss tower.", "Turns the sniper tower into a gauss tower.", "Turns the sniper tower into a gauss tower."));
            Rows.Add(new TranslationsRow("tower_sniper_tower", "", "Sniper Tower", "Sniper Tower", "Sniper Tower"));
            Rows.Add(new TranslationsRow("tower_transform_sniper_tower", "", "Turns the outpost into a sniper tower with a crew of two.", "Turns the outpost into a sniper tower with a crew of two.", "Turns the outpost into a sniper tower with a crew of two."));
            Rows.Add(new TranslationsRow("tower_railgunners", "", "Railgunners", "Railgunners", "Railgunners"));
            Rows.Add(new TranslationsRow("tower_transform_railgunners", "", "Railgunners take over the post; the crew stays.", "Railgunners take over the post; the crew stays.", "Railgunners take over the post; the crew stays."));
            Rows.Add(new TranslationsRow("tower_AT_infantry", "", "AT Infantry", "AT Infantry", "AT Infantry"));
            Rows.Add(new TranslationsRow("tower_transform_AT_infantry", "", "Turns the perimeter defense into AT infantry; the crew stays.", "Turns the perimeter defense into AT infantry; the crew stays.", "Turns the perimeter defense into AT infantry; the crew stays."));
            Rows.Add(new TranslationsRow("tower_barracks", "", "Barracks", "Barracks", "Barracks"));
            Rows.Add(new TranslationsRow("tower_transform_barracks", "", "Turns the depot into barracks that send out marines.", "Turns the depot into barracks that send out marines.", "Turns the depot into barracks that send out marines."));
            Rows.Add(new TranslationsRow("tower_armoury", "", "Armoury", "Armoury", "Armoury"));
            Rows.Add(new TranslationsRow("tower_transform_armoury", "", "Turns the barracks into an armoury that sends out sentinels.", "Turns the barracks into an armoury that sends out sentinels.", "Turns the barracks into an armoury that sends out sentinels."));
            Rows.Add(new TranslationsRow("tower_spec_ops_marines", "", "Spec Ops Marines", "Spec Ops Marines", "Spec Ops Marines"));
            Rows.Add(new TranslationsRow("tower_transform_spec_ops_marines", "", "Turns the armoury into a spec ops post that sends out spec ops marines.", "Turns the armoury into a spec ops post that sends out spec ops marines.", "Turns the armoury into a spec ops post that sends out spec ops marines."));
            Rows.Add(new TranslationsRow("tower_heavy_armoury", "", "Heavy Armoury", "Heavy Armoury", "Heavy Armoury"));
            Rows.Add(new TranslationsRow("tower_transform_heavy_armoury", "", "Turns the armoury into a heavy armoury that sends out heavy marines.", "Turns the armoury into a heavy armoury that sends out heavy marines.", "Turns the armoury into a heavy armoury that sends out heavy marines."));
            Rows.Add(new TranslationsRow("tower_exo_factory", "", "Exo Factory", "Exo Factory", "Exo Factory"));
            Rows.Add(new TranslationsRow("tower_transform_exo_factory", "", "Turns the barracks into an exo factory that sends out an exo marine.", "Turns the barracks into an exo factory that sends out an exo marine.", "Turns the barracks into an exo factory that sends out an exo marine."));
            // Indexes 162 and 163. The tech lab keeps the tower_desc_ pattern, as in the enum, so
            // its text describes the building rather than a change from another building.
            Rows.Add(new TranslationsRow("tower_tech_lab", "", "Tech Lab", "Tech Lab", "Tech Lab"));
            Rows.Add(new TranslationsRow("tower_desc_tech_lab", "", "A research building. Upgrades into a satellite uplink, drone host or science lab.", "A research building. Upgrades into a satellite uplink, drone host or science lab.", "A research building. Upgrades into a satellite uplink, drone host or science lab."));
            Rows.Add(new TranslationsRow("tower_satellite_uplink", "", "Satellite Uplink", "Satellite Uplink", "Satellite Uplink"));
            Rows.Add(new TranslationsRow("tower_transform_satellite_uplink", "", "Turns the tech lab into a satellite uplink.", "Turns the tech lab into a satellite uplink.", "Turns the tech lab into a satellite uplink."));
            Rows.Add(new TranslationsRow("tower_atomizer", "", "Atomizer", "Atomizer", "Atomizer"));
            Rows.Add(new TranslationsRow("tower_transform_atomizer", "", "Turns the satellite uplink into an atomizer.", "Turns the satellite uplink into an atomizer.", "Turns the satellite uplink into an atomizer."));
            Rows.Add(new TranslationsRow("tower_microwave_caster", "", "Microwave Caster", "Microwave Caster", "Microwave Caster"));
            Rows.Add(new TranslationsRow("tower_transform_microwave_caster", "", "Turns the satellite uplink into a microwave caster.", "Turns the satellite uplink into a microwave caster.", "Turns the satellite uplink into a microwave caster."));
            Rows.Add(new TranslationsRow("tower_drone_host", "", "Drone Host", "Drone Host", "Drone Host"));
            Rows.Add(new TranslationsRow("tower_transform_drone_host", "", "Turns the building into a drone host.", "Turns the building into a drone host.", "Turns the building into a drone host."));
            Rows.Add(new TranslationsRow("tower_scavengers", "", "Scavengers", "Scavengers", "Scavengers"));
            // Index 173, the scavengers' transform text in the pair that starts at 172.
            Rows.Add(new TranslationsRow("tower_transform_scavengers", "", "Scavenger drones circle robots and shoot them.", "Scavenger drones circle robots and shoot them.", "Scavenger drones circle robots and shoot them."));
            Rows.Add(new TranslationsRow("tower_hunters", "", "Hunters", "Hunters", "Hunters"));
            Rows.Add(new TranslationsRow("tower_transform_hunters", "", "Turns the building into a hunter drone host.", "Turns the building into a hunter drone host.", "Turns the building into a hunter drone host."));
            Rows.Add(new TranslationsRow("tower_science_lab", "", "Science Lab", "Science Lab", "Science Lab"));
            Rows.Add(new TranslationsRow("tower_transform_science_lab", "", "Turns the tech lab into a science lab; its range stays.", "Turns the tech lab into a science lab; its range stays.", "Turns the tech lab into a science lab; its range stays."));
            Rows.Add(new TranslationsRow("tower_pulse_cannon", "", "Pulse Cannon", "Pulse Cannon", "Pulse Cannon"));
            Rows.Add(new TranslationsRow("tower_transform_pulse_cannon", "", "Builds a pulse cannon.", "Builds a pulse cannon.", "Builds a pulse cannon."));
            Rows.Add(new TranslationsRow("tower_EMP_generator", "", "EMP Generator", "EMP Generator", "EMP Generator"));
            Rows.Add(new TranslationsRow("tower_transform_EMP_generator", "", "Turns the science lab into an EMP generator.", "Turns the science lab into an EMP generator.", "Turns the science lab into an EMP generator."));
            // Index 182, the first of the single entries that have no paired description. It holds
            // the prompt for setting a waypoint.
            Rows.Add(new TranslationsRow("ingame_tap_new_waypoint", "", "Tap the map to set a new waypoint.", "Tap the map to set a new waypoint.", "Tap the map to set a new waypoint."));
            Rows.Add(new TranslationsRow("entry_point", "", "Entry point", "Entry point", "Entry point"));
            Rows.Add(new TranslationsRow("robot_walker", "", "Walker", "Walker", "Walker"));
            Rows.Add(new TranslationsRow("robot_crawler", "", "Crawler", "Crawler", "Crawler"));
            Rows.Add(new TranslationsRow("robot_tank", "", "Tank", "Tank", "Tank"));
            // Indexes 187 to 189, one for each pack name, in enum order.
            Rows.Add(new TranslationsRow("military_tower_pack", "", "Military Tower Pack", "Military Tower Pack", "Military Tower Pack"));
            Rows.Add(new TranslationsRow("hitech_tower_pack", "", "Hitech Tower Pack", "Hitech Tower Pack", "Hitech Tower Pack"));
            Rows.Add(new TranslationsRow("technology_tower_pack", "", "Technology Tower Pack", "Technology Tower Pack", "Technology Tower Pack"));
            // The seven tutorial prompts start at index 190. Their order here must match the order
            // of the enum's tutorial_ members one for one.
            Rows.Add(new TranslationsRow("tutorial_build", "", "Tap the depot again to build it.", "Tap the depot again to build it.", "Tap the depot again to build it."));
            Rows.Add(new TranslationsRow("tutorial_build_confirmed", "", "Tap a building to see its upgrades.", "Tap a building to see its upgrades.", "Tap a building to see its upgrades."));
            Rows.Add(new TranslationsRow("tutorial_upgrade", "", "Tap the upgrade again to buy it.", "Tap the upgrade again to buy it.", "Tap the upgrade again to buy it."));
            // Index 193, tutorial_upgrade_confirm. The prompts mention tapping the depot and the
            // flag, but each row stores only text and has no link to the objects it names.
            Rows.Add(new TranslationsRow("tutorial_upgrade_confirm", "", "Upgrades open new buildings. Tap the depot again.", "Upgrades open new buildings. Tap the depot again.", "Upgrades open new buildings. Tap the depot again."));
            Rows.Add(new TranslationsRow("tutorial_transform", "", "Tap again to transform the building.", "Tap again to transform the building.", "Tap again to transform the building."));
            Rows.Add(new TranslationsRow("tutorial_transform_confirm", "", "The barracks send out marines. Tap the flag to move their waypoint.", "The barracks send out marines. Tap the flag to move their waypoint.", "The barracks send out marines. Tap the flag to move their waypoint."));
            // The 197th and last Add, at index 196, pairing with tutorial_waypoint. When the
            // constructor returns, Rows.Count is 197 and rowNames holds 197 names, so every index
            // IndexOf can return falls inside Rows.
            Rows.Add(new TranslationsRow("tutorial_waypoint", "", "Tap the map where the troops should go.", "Tap the map where the troops should go.", "Tap the map where the troops should go."));
        }

        /// <summary>
        /// The row named name, or null when there is none.
        /// </summary>
        public TranslationsRow GetRow(string name)
        {
            // A linear scan of the 197 names using string equality, which is ordinal and
            // case-sensitive. "Tower_Demolish", or a name with a trailing space, finds nothing.
            // Enum names are unique, so a name can match only one position. For example,
            // "upgrade_scanner" gives 4, the same as the value of rowIds.upgrade_scanner. A null
            // name matches no element and gives -1.
            int index = Array.IndexOf(rowNames, name);
            // Array.IndexOf reports a miss as -1. Testing for any negative value keeps a miss from
            // reaching Rows[index], which would throw.
            if (index < 0)
            {
                // An unknown or null name gives null, not an exception, so callers must check the
                // result before reading the row.
                return null;
            }
            // This is correct only while Rows has one entry per name in the same order. If Rows
            // were shorter than rowNames, a name near the end would throw
            // ArgumentOutOfRangeException here.
            return Rows[index];
        }
    }
}
