/// <summary>
/// Register_Prefabs picks this class for heavy_armoury; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Heavy_Armoury : ARM_Tower
{
    public bool upgrade_assault_rifles;
    public bool upgrade_power_swords;
    public bool upgrade_grenade_launchers;
}
