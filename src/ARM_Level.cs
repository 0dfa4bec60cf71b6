using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's data, read from Resources/Levels/level_file (lines: name, number, starting scrap,
/// whether it has a tutorial, then one wave item a line: entry point id, robot type, count), and
/// the robots now on the map.
/// </summary>
public class ARM_Level : MonoBehaviour
{
    public string level_file = "level_01";
    public string level_name = string.Empty;
    public int level_number;
    public int starting_scrap;
    public bool has_tutorial;
    public List<Robot_Wave_Item> wave_items = new List<Robot_Wave_Item>();
    public List<ARM_Robot> robot_list = new List<ARM_Robot>();

    public void Load()
    {
        TextAsset data = Resources.Load("Levels/" + level_file) as TextAsset;
        if (data == null)
        {
            Log.Error("Unable to load level " + level_file);
            return;
        }

        string[] lines = data.text.Replace("\r", "").Split('\n');
        level_name = lines[0];
        level_number = int.Parse(lines[1]);
        starting_scrap = int.Parse(lines[2]);
        has_tutorial = bool.Parse(lines[3]);
        for (int i = 4; i < lines.Length; i++)
        {
            string[] parts = lines[i].Split(',');
            if (parts.Length == 3)
            {
                Robot_Wave_Item item = new Robot_Wave_Item();
                item.entry_point_id = parts[0].Trim();
                item.robot_type = parts[1].Trim();
                item.count = int.Parse(parts[2]);
                wave_items.Add(item);
            }
        }
    }

    public List<ARM_Robot> Get_Robots_In_Range(Vector3 pos, float range, bool alive_only)
    {
        List<ARM_Robot> list = new List<ARM_Robot>();
        foreach (ARM_Robot robot in robot_list)
        {
            if ((!alive_only || !robot.is_dead) && Game_Funcs.Range(pos, robot.logical_pos) <= range)
            {
                list.Add(robot);
            }
        }
        return list;
    }

    /// <summary>
    /// The robot nearest to pos at least min_range and at most max_range away, other than exclude;
    /// null when none.
    /// </summary>
    public ARM_Robot Get_Closest_Enemy_Target(Vector3 pos, float max_range, float min_range, bool alive_only, ARM_Robot exclude)
    {
        ARM_Robot closest = null;
        float closest_range = max_range;
        foreach (ARM_Robot robot in Get_Robots_In_Range(pos, max_range, alive_only))
        {
            float r = Game_Funcs.Range(pos, robot.logical_pos);
            if (robot != exclude && r >= min_range && r <= closest_range)
            {
                closest = robot;
                closest_range = r;
            }
        }
        return closest;
    }

    /// <summary>
    /// The robots coming through entry_point: one item per robot type, counts added.
    /// </summary>
    public List<Robot_Wave_Item> Get_Robot_List_By_Entry_Point(ARM_Entry_Point entry_point)
    {
        List<Robot_Wave_Item> list = new List<Robot_Wave_Item>();
        foreach (Robot_Wave_Item item in wave_items)
        {
            if (item.entry_point_id == entry_point.id)
            {
                Robot_Wave_Item total = list.Find(i => i.robot_type == item.robot_type);
                if (total == null)
                {
                    total = new Robot_Wave_Item();
                    total.entry_point_id = item.entry_point_id;
                    total.robot_type = item.robot_type;
                    list.Add(total);
                }
                total.count += item.count;
            }
        }
        return list;
    }
}
