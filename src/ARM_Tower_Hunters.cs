/// <summary>
/// Register_Prefabs picks this class for hunters; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Hunters : ARM_Tower
{
    public bool upgrade_high_power_cutters;
    public bool upgrade_nail_guns;
    public bool upgrade_EMP_detonators;
}
