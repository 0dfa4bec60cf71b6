/// <summary>
/// Register_Prefabs picks this class for AT_infantry; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_AT_Infantry : ARM_Tower
{
    public bool upgrade_acid_warheads;
    public bool upgrade_EMP_mortar;
    public bool upgrade_targetter;
}
