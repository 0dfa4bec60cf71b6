/// <summary>
/// Register_Prefabs picks this class for depot; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Depot : ARM_Tower
{
    public bool upgrade_fortifications;
    public bool upgrade_scanner;
    public bool upgrade_grenades;
}
