/// <summary>
/// Register_Prefabs picks this class for pulse_cannon; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Pulse_Cannon : ARM_Tower
{
    public bool upgrade_magnetic_condenser;
    public bool upgrade_transfusor;
    public bool upgrade_particle_matrix;
}
