/// <summary>
/// Register_Prefabs picks this class for missile_tower; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Missile_Tower : ARM_Tower
{
    public bool upgrade_incendiary_warheads;
    public bool upgrade_rocked_pod;
    public bool upgrade_auto_reloader;
}
