/// <summary>
/// Register_Prefabs picks this class for barracks; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Barracks : ARM_Tower
{
    public bool upgrade_reinforced_armour;
    public bool upgrade_weapon_replicator;
    public bool upgrade_bazooka;
}
