/// <summary>
/// Register_Prefabs picks this class for tech_lab; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Tech_Lab : ARM_Tower
{
    public bool upgrade_radar;
    public bool upgrade_capacitor;
    public bool upgrade_transformer;
}
