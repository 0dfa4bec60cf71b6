/// <summary>
/// Register_Prefabs picks this class for satellite_uplink; it adds only two upgrade flags.
/// </summary>
public class ARM_Tower_Satellite_Uplink : ARM_Tower
{
    public bool upgrade_GPS;
    public bool upgrade_power_core;
}
