/// <summary>
/// Register_Prefabs picks this class for gauss_tower; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Gauss_Tower : ARM_Tower
{
    public bool upgrade_uranium_depleted_rounds;
    public bool upgrade_exposed_pressure_chamber;
    public bool upgrade_high_velocity_launcher;
}
