/// <summary>
/// Register_Prefabs picks this class for outpost; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Outpost : ARM_Tower
{
    public bool upgrade_heavy_rifles;
    public bool upgrade_mortar;
    public bool upgrade_reloaders;
}
