/// <summary>
/// Register_Prefabs picks this class for exo_factory; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Exo_Factory : ARM_Tower
{
    public bool upgrade_titanium_plating;
    public bool upgrade_servo_actuators;
    public bool upgrade_streamlined_production;
}
