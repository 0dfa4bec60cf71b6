/// <summary>
/// Register_Prefabs picks this class for atomizer; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Atomizer : ARM_Tower
{
    public bool upgrade_sub_space_refractor;
    public bool upgrade_targeting_sensors;
    public bool upgrade_polarized_dish;
}
