/// <summary>
/// Register_Prefabs picks this class for science_lab; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Science_Lab : ARM_Tower
{
    public bool upgrade_bad_insulation;
    public bool upgrade_ultra_capacitor;
    public bool upgrade_modulator;
}
