/// <summary>
/// Register_Prefabs picks this class for spec_ops_marines; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Spec_Ops_Marines : ARM_Tower
{
    public bool upgrade_claymores;
    public bool upgrade_cloaking;
    public bool upgrade_disruptor_grenades;
}
