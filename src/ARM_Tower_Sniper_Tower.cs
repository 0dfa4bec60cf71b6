/// <summary>
/// Register_Prefabs picks this class for sniper_tower; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Sniper_Tower : ARM_Tower
{
    public bool upgrade_heavy_barrels;
    public bool upgrade_HE_rounds;
    public bool upgrade_flashbangs;
}
