/// <summary>
/// Register_Prefabs picks this class for EMP_generator; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_EMP_Generator : ARM_Tower
{
    public bool upgrade_pulse_aligner;
    public bool upgrade_auxiliary_generator;
    public bool upgrade_overcharge;
}
