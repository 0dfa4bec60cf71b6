/// <summary>
/// Register_Prefabs picks this class for microwave_caster; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Microwave_Caster : ARM_Tower
{
    public bool upgrade_targeting_buffer;
    public bool upgrade_enchanced_refractor;
    public bool upgrade_orbital_transmitter;
}
