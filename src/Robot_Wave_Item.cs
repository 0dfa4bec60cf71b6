/// <summary>
/// One line of a level's waves: count robots of robot_type coming through entry point entry_point_id.
/// </summary>
public class Robot_Wave_Item
{
    public string entry_point_id;
    public string robot_type;
    public int count;
}
