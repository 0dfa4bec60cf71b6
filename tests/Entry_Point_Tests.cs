/*
 * Exercises the details panel that an entry point opens, and the level's robot lists per entry
 * point. Tapping an entry point fills the panel's title and description from that point's robot
 * list. It shows one robot icon beside each listed line, hides the other icons, and moves the
 * panel to a left or right anchor. All counts and names asserted come from the loaded level's
 * data.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The details panel an entry point opens, and the level data it lists.
/// </summary>
public class Entry_Point_Tests
{
    static GameObject Icon(Game_Manager gm, string robot_type)
    {
        // Builds the icon name from "icon_" plus the robot type, so robot_walker looks up
        // icon_robot_walker. It returns null if no icon matches.
        return gm.GUI_ingame.robot_icon_list.Find(icon => icon.name == "icon_" + robot_type);
    }

    [Fact]
    public void Tapping_Entry_Points_Lists_Their_Robots_Beside_Icons()
    {
        Game_Manager gm = Host.Start();

        Host.Run("tap entry_point_A");

        // Entry point A puts the panel on the left anchor. Each count prints zero-padded to two
        // digits before the type name, one line per type.
        Assert.True(gm.panel_details.activeSelf);
        Assert.Equal(gm.anchor_details_left_up.transform.position, gm.panel_details.transform.position);
        Assert.Equal("Entry point Alpha", Host.Text("text_details_title"));
        Assert.Equal("12 x          Walker\n03 x          Crawler\n", Host.Text("text_details_desc"));
        Assert.True(Icon(gm, "robot_walker").activeSelf);
        // Icons follow the list order: the first line's icon sits at y -130 and the next one 42
        // lower, at -172.
        Assert.Equal(new Vector3(155.0f, -130.0f, 0.0f), Icon(gm, "robot_walker").transform.localPosition);
        Assert.True(Icon(gm, "robot_crawler").activeSelf);
        Assert.Equal(new Vector3(155.0f, -172.0f, 0.0f), Icon(gm, "robot_crawler").transform.localPosition);
        Assert.False(Icon(gm, "robot_tank").activeSelf);

        // B moves the panel to the right anchor and reuses the same icon slots in its own order,
        // tank first. It hides the crawler icon that A had shown.
        Host.Run("tap entry_point_B");

        Assert.Equal(gm.anchor_details_right_up.transform.position, gm.panel_details.transform.position);
        Assert.Equal("Entry point Bravo", Host.Text("text_details_title"));
        Assert.Equal("02 x          Tank\n04 x          Walker\n", Host.Text("text_details_desc"));
        Assert.Equal(new Vector3(155.0f, -130.0f, 0.0f), Icon(gm, "robot_tank").transform.localPosition);
        Assert.Equal(new Vector3(155.0f, -172.0f, 0.0f), Icon(gm, "robot_walker").transform.localPosition);
        Assert.False(Icon(gm, "robot_crawler").activeSelf);
    }

    [Fact]
    public void Counts_Of_One_Type_Are_Added_Only_Within_Their_Entry_Point()
    {
        Game_Manager gm = Host.Start();

        List<Robot_Wave_Item> alpha = gm.level.Get_Robot_List_By_Entry_Point(GameObject.Find("entry_point_A").GetComponent<ARM_Entry_Point>());
        List<Robot_Wave_Item> bravo = gm.level.Get_Robot_List_By_Entry_Point(GameObject.Find("entry_point_B").GetComponent<ARM_Entry_Point>());

        // Walkers appear at both points but are summed only within each one: A has 12 walkers and
        // 3 crawlers, B has 2 tanks and 4 walkers.
        Assert.Equal(new[] { "robot_walker 12", "robot_crawler 3" }, alpha.ConvertAll(i => i.robot_type + " " + i.count));
        Assert.Equal(new[] { "robot_tank 2", "robot_walker 4" }, bravo.ConvertAll(i => i.robot_type + " " + i.count));
    }

    [Fact]
    public void Entry_Point_No_Wave_Uses_Shows_Title_Only()
    {
        Game_Manager gm = Host.Start();
        // This entry point is added at run time and named in no wave, so its robot list is empty.
        ARM_Entry_Point unused = new GameObject("entry_point_C").AddComponent<ARM_Entry_Point>();
        unused.id = "C";
        unused.entry_point_name = "Charlie";

        // Tapping A first proves that opening C clears the description and hides every icon A had
        // shown.
        Host.Run("tap entry_point_A", "tap entry_point_C");

        Assert.True(gm.panel_details.activeSelf);
        Assert.Equal("Entry point Charlie", Host.Text("text_details_title"));
        Assert.Equal(string.Empty, Host.Text("text_details_desc"));
        Assert.All(gm.GUI_ingame.robot_icon_list, icon => Assert.False(icon.activeSelf));
    }

    [Fact]
    public void Missing_Level_Data_Is_Reported()
    {
        Host.Start();
        ARM_Level level = new GameObject("other_level").AddComponent<ARM_Level>();
        // A level file with no data makes Load print an error and leave wave_items empty instead
        // of throwing.
        level.level_file = "level_99";

        string output = Host.Capture(() => level.Load());

        Assert.Contains("error: Unable to load level level_99", output);
        Assert.Empty(level.wave_items);
    }
}
