/// <summary>
/// Register_Prefabs picks this class for armoury; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Armoury : ARM_Tower
{
    public bool upgrade_shotguns;
    public bool upgrade_power_armour;
    public bool upgrade_chaff_mortar;
}
