/*
 * Drives the build menu through typed commands. Tapping a plot opens the menu, and each button is
 * pressed twice: the first press shows the item's details (for upgrades, also a preview range
 * circle) and the second press buys it. The tests read state from the Game_Manager that Host.Start
 * returns, find scene objects by name, and take costs from ARM_Vars, so the expected numbers
 * follow the configured prices rather than fixed ones. Every test begins through Host.Start with
 * 600 scrap, the amount the cost and refund checks rely on.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The build menu as a player uses it, through the example's scene and typed commands.
/// </summary>
public class Build_Menu_Tests
{
    static ARM_Vars vars
    {
        // Looks the instance up on every access instead of caching it across tests.
        get { return ARM_Vars.Get_Instance(); }
    }

    static bool Shown(string name)
    {
        // GameObject.Find returns only active objects, so a hidden menu, cell or icon reads as
        // false here.
        return GameObject.Find(name) != null;
    }

    static string Price(int cell)
    {
        // Reads a menu cell's price label; for example, cell 1 looks up cell_1/text_price. The
        // result is a string, so expected prices are built as "" + cost.
        return Host.Text("cell_" + cell + "/text_price");
    }

    /// <summary>
    /// A depot bought on plot_1, the menu closed.
    /// </summary>
    static Game_Manager Start_With_Depot()
    {
        Game_Manager gm = Host.Start();
        // The tap opens the menu on plot_1. The first Depot press shows details, and the second
        // buys the depot and closes the menu.
        Host.Run("tap plot_1", "press build_menu Depot", "press build_menu Depot");
        return gm;
    }

    [Fact]
    public void Plot_Builds_A_Depot()
    {
        Game_Manager gm = Host.Start();
        Host.Run("tap plot_1");
        // The empty plot's menu puts the depot icon in cell 1 and the tech lab icon in cell 4.
        Assert.Equal(GameObject.Find("cell_1").transform.position, GameObject.Find("icon_depot").transform.position);
        Assert.Equal(GameObject.Find("cell_4").transform.position, GameObject.Find("icon_tech_lab").transform.position);
        Assert.Equal("" + vars.tc_depot, Price(1));
        Assert.Equal("" + vars.tc_tech_lab, Price(4));

        Host.Run("press build_menu Depot");
        Assert.Equal(Translator.Instance.Get_Text("tower_depot"), Host.Text("text_details_title"));
        Assert.Equal(Translator.Instance.Get_Text("tower_desc_depot"), Host.Text("text_details_desc"));

        // The second press of the same button buys: scrap becomes 600 minus the depot cost, and
        // plot_1's ARM_Tower becomes the ARM_Tower_Depot subtype.
        Host.Run("press build_menu Depot");
        Assert.Equal(600 - vars.tc_depot, gm.scrap);
        Assert.Equal(Building_Type.depot, GameObject.Find("plot_1").GetComponent<ARM_Tower>().type);
        Assert.IsType<ARM_Tower_Depot>(GameObject.Find("plot_1").GetComponent<ARM_Tower>());
        Assert.False(Shown("build_menu"));
    }

    [Fact]
    public void Short_Scrap_Buys_Nothing()
    {
        Game_Manager gm = Host.Start();
        // One scrap short of the depot cost, the buy press is expected to play UI_fail, keep the
        // menu open and leave scrap and the plot unchanged.
        gm.scrap = vars.tc_depot - 1;
        string printed = Host.Run("tap plot_1", "press build_menu Depot", "press build_menu Depot");
        Assert.Contains("sound: UI_fail", printed);
        Assert.True(Shown("build_menu"));
        Assert.Equal(vars.tc_depot - 1, gm.scrap);
        Assert.Equal(Building_Type.none, gm.current_tower.type);

        gm.scrap = 600;
        // With scrap restored, a single press buys the depot that is still selected. The tap then
        // reopens the menu on the new depot so the scanner upgrade can be tried.
        Host.Run("press build_menu Depot", "tap plot_1");
        Assert.Equal(Building_Type.depot, gm.current_tower.type);
        gm.scrap = vars.uc_scanner - 1;
        printed = Host.Run("press build_menu Upgrade_Scanner", "press build_menu Upgrade_Scanner");
        Assert.Contains("sound: UI_fail", printed);
        Assert.False(((ARM_Tower_Depot)gm.current_tower).upgrade_scanner);
        Assert.Equal(vars.uc_scanner - 1, gm.scrap);
    }

    [Fact]
    public void Depot_Upgrades_To_Barracks_And_Sets_A_Waypoint()
    {
        Game_Manager gm = Start_With_Depot();
        // A built tower's menu offers demolish and three upgrades, priced in cells 4 to 6.
        Host.Run("tap plot_1");
        Assert.True(Shown("icon_demolish"));
        Assert.Equal("" + vars.uc_scanner, Price(4));
        Assert.Equal("" + vars.uc_grenades, Price(5));
        Assert.Equal("" + vars.uc_fortifications, Price(6));

        ARM_Tower depot = gm.current_tower;
        // The first upgrade press previews the range: the upgrade circle is scaled to the tower's
        // range plus 100.
        Host.Run("press build_menu Upgrade_Scanner");
        tk2dSprite circle = GameObject.Find("range_circle_upgrade").GetComponent<tk2dSprite>();
        Assert.Equal(depot.range + 100.0f, circle.scale.x);

        int scrap = gm.scrap;
        int used = depot.scrap_used;
        // Buying moves the cost from gm.scrap into the tower's scrap_used, sets mod_range to 100
        // and removes the preview circle.
        Host.Run("press build_menu Upgrade_Scanner");
        Assert.Equal(scrap - vars.uc_scanner, gm.scrap);
        Assert.Equal(used + vars.uc_scanner, depot.scrap_used);
        Assert.Equal(100.0f, depot.mod_range);
        Assert.False(Shown("range_circle_upgrade"));

        // Once the scanner is bought, cell 4 offers the outpost transform instead.
        Host.Run("tap plot_1");
        Assert.True(Shown("icon_outpost"));
        Assert.Equal("" + vars.tc_outpost, Price(4));

        // Fortifications raise the depot's crew to 3, and the next menu places the barracks option
        // in cell 6.
        Host.Run("press build_menu Upgrade_Fortifications", "press build_menu Upgrade_Fortifications");
        Assert.Equal(3, depot.crew);
        Host.Run("tap plot_1");
        Assert.Equal(GameObject.Find("cell_6").transform.position, GameObject.Find("icon_barracks").transform.position);

        // After the transform, current_tower is a different tower, the barracks, holding three
        // ARM_Trooper_Marine troopers.
        Host.Run("press build_menu Upgrade_Barracks", "press build_menu Upgrade_Barracks");
        ARM_Tower barracks = gm.current_tower;
        Assert.Equal(3, barracks.trooper_list.Count);
        Assert.All(barracks.trooper_list, t => Assert.IsType<ARM_Trooper_Marine>(t));

        // Set_Waypoint puts a prompt in text_HUD. The next touch, converted to world space through
        // Camera.main, becomes deployment_pos, and eight seconds of waiting let every trooper
        // reach it.
        Host.Run("tap plot_1", "press build_menu Set_Waypoint");
        Assert.Equal(Translator.Instance.Get_Text("ingame_tap_new_waypoint"), Host.Text("text_HUD"));
        Host.Run("touch 900 300", "wait 8");
        Vector3 waypoint = Camera.main.ScreenToWorldPoint(new Vector3(900, 300, 0));
        Assert.Equal(waypoint, barracks.deployment_pos);
        Assert.False(Shown("text_HUD"));
        Assert.All(barracks.trooper_list, t => Assert.Equal(waypoint, t.logical_pos));
    }

    [Fact]
    public void Pack_Buildings_Open_The_Purchase_Dialog()
    {
        Game_Manager gm = Start_With_Depot();
        // The path is scanner, then outpost. The test then sets both outpost upgrades directly, so
        // the sniper tower option appears without paying for them.
        Host.Run("tap plot_1", "press build_menu Upgrade_Scanner", "press build_menu Upgrade_Scanner", "tap plot_1", "press build_menu Upgrade_Outpost", "press build_menu Upgrade_Outpost");
        ARM_Tower_Outpost outpost = (ARM_Tower_Outpost)gm.current_tower;
        outpost.upgrade_heavy_rifles = true;
        outpost.upgrade_mortar = true;
        Host.Run("tap plot_1");
        Assert.Equal(GameObject.Find("cell_4").transform.position, GameObject.Find("icon_sniper_tower").transform.position);
        // Cells 4 and 5 carry buy icons; pressing such a building is expected to open the purchase
        // dialog instead of building.
        Assert.True(Shown("icon_buy_4"));
        Assert.True(Shown("icon_buy_5"));

        int scrap = gm.scrap;
        // The second press opens panel_purchase with the military pack text and pauses the game by
        // setting timeScale to 0. It charges nothing and keeps the outpost selected.
        Host.Run("press build_menu Upgrade_Sniper_Tower", "press build_menu Upgrade_Sniper_Tower");
        Assert.Equal(Translator.Instance.Get_Text("military_tower_pack"), Host.Text("panel_purchase/text_purchase"));
        Assert.Equal(0.0f, Time.timeScale);
        Assert.Equal(scrap, gm.scrap);
        Assert.Same(outpost, gm.current_tower);

        // Closing the dialog sets timeScale back to 1 and leaves the pack locked.
        Host.Run("press GUI_ingame Close_Purchase_Dialog");
        Assert.False(Shown("panel_purchase"));
        Assert.Equal(1.0f, Time.timeScale);
        Assert.False(vars.shop_items.unlocked_military_pack);
    }

    [Fact]
    public void Demolish_Gives_Back_The_Scrap()
    {
        Game_Manager gm = Start_With_Depot();
        // Depot plus grenades gives a scrap_used equal to both costs. Demolishing refunds all of
        // it: scrap returns to 600 and the same plot component is empty again.
        Host.Run("tap plot_1", "press build_menu Upgrade_Grenade", "press build_menu Upgrade_Grenade", "tap plot_1");
        int used = gm.current_tower.scrap_used;
        Assert.Equal(vars.tc_depot + vars.uc_grenades, used);
        Host.Run("press build_menu Demolish", "press build_menu Demolish");
        Assert.Equal(600, gm.scrap);
        ARM_Tower plot = GameObject.Find("plot_1").GetComponent<ARM_Tower>();
        Assert.Equal(Building_Type.none, plot.type);
        Assert.Same(plot, gm.current_tower);
    }

    [Fact]
    public void Menu_Stays_On_Screen_And_Clear_Of_The_Ability_Buttons()
    {
        Host.Start();
        // plot_3's menu is expected to sit 50 pixels below anchor_top on screen, compared to three
        // decimal places, and the ability buttons stay shown.
        Host.Run("tap plot_3");
        float top = Game_Manager.camera_GUI.camera.WorldToScreenPoint(GameObject.Find("anchor_top").transform.position).y;
        float menu_y = Game_Manager.camera_GUI.camera.WorldToScreenPoint(GameObject.Find("build_menu").transform.position).y;
        Assert.Equal(top - 50.0f, menu_y, 3);
        Assert.True(Shown("anchor_ability_button_container"));

        // Opening the menu on plot_4 hides the ability buttons, and closing the menu shows them
        // again.
        Host.Run("tap plot_4");
        Assert.False(Shown("anchor_ability_button_container"));
        Host.Run("press build_menu Close");
        Assert.True(Shown("anchor_ability_button_container"));
    }

    [Fact]
    public void Tech_Lab_Buys_Its_Upgrades_In_Turn()
    {
        Game_Manager gm = Host.Start();
        Host.Run("tap plot_1", "press build_menu Tech_Lab", "press build_menu Tech_Lab", "tap plot_1");
        ARM_Tower_Tech_Lab lab = (ARM_Tower_Tech_Lab)gm.current_tower;
        int scrap = gm.scrap;
        // Each upgrade needs a tap to reopen the menu and then two presses. The three costs are
        // charged one after another.
        Host.Run("press build_menu Upgrade_Radar", "press build_menu Upgrade_Radar", "tap plot_1",
            "press build_menu Upgrade_Capacitor", "press build_menu Upgrade_Capacitor", "tap plot_1",
            "press build_menu Upgrade_Transformer", "press build_menu Upgrade_Transformer");
        Assert.True(lab.upgrade_radar && lab.upgrade_capacitor && lab.upgrade_transformer);
        Assert.Equal(scrap - vars.uc_radar - vars.uc_capacitor - vars.uc_transformer, gm.scrap);
    }

    [Fact]
    public void Map_Lock_Shows_The_Lock_Icon()
    {
        Host.Start();
        // Locking the tech lab in the current map item replaces its icon in cell 4 with a lock
        // icon.
        vars.current_map_item.locked_tech_lab = true;
        Host.Run("tap plot_1");
        Assert.False(Shown("icon_tech_lab"));
        Assert.Equal(GameObject.Find("cell_4").transform.position, GameObject.Find("icon_locked_4").transform.position);
    }

    [Fact]
    public void Bought_Upgrade_Hides_Its_Cell_Or_Offers_Its_Transform()
    {
        Game_Manager gm = Start_With_Depot();
        // After grenades are bought, cell 5 and its icon are hidden while the scanner icon is
        // still offered.
        Host.Run("tap plot_1", "press build_menu Upgrade_Grenade", "press build_menu Upgrade_Grenade", "tap plot_1");
        Assert.False(Shown("cell_5"));
        Assert.False(Shown("icon_grenades"));
        Assert.True(Shown("icon_scanner"));
    }

    [Fact]
    public void Build_Tower_Charges_The_Given_Price()
    {
        Game_Manager gm = Start_With_Depot();
        // Build_Tower is called directly on plot_1. The third argument, 50, is the amount charged,
        // and scrap_used is expected to read 80 afterwards.
        gm.current_tower = GameObject.Find("plot_1").GetComponent<ARM_Tower>();
        int scrap = gm.scrap;
        Assert.True(gm.Build_Tower(Building_Type.drone_host, 30, 50));
        Assert.Equal(scrap - 50, gm.scrap);
        Assert.Equal(80, gm.current_tower.scrap_used);

        // With 49 scrap, a 50-scrap build fails and keeps the drone host. A zero price still
        // succeeds and leaves scrap at 49.
        gm.scrap = 49;
        Assert.False(gm.Build_Tower(Building_Type.scavengers, 0, 50));
        Assert.Equal(Building_Type.drone_host, gm.current_tower.type);
        Assert.True(gm.Build_Tower(Building_Type.scavengers, 0, 0));
        Assert.Equal(49, gm.scrap);
    }
}
