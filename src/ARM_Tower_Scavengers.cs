/// <summary>
/// Sends its crew of scavenger drones to its deployment point, which is the building itself until a
/// waypoint moves it.
/// </summary>
public class ARM_Tower_Scavengers : ARM_Tower
{
    public bool upgrade_magnetic_clamps;
    public bool upgrade_detonation_charges;
    public bool upgrade_titanium_cutters;
    public float special_min_range;

    void Start()
    {
        deployment_pos = logical_pos;
        Create_Troopers(this, "drone_scavenger");
    }
}
