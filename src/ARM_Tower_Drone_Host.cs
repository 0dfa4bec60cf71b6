/// <summary>
/// Register_Prefabs picks this class for drone_host; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Drone_Host : ARM_Tower
{
    public bool upgrade_microbatteries;
    public bool upgrade_targeting_chips;
    public bool upgrade_hacked_power_chips;
}
