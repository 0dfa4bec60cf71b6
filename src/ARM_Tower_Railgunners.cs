/// <summary>
/// Register_Prefabs picks this class for railgunners; it adds only two upgrade flags.
/// </summary>
public class ARM_Tower_Railgunners : ARM_Tower
{
    public bool upgrade_ultra_dense_slugs;
    public bool upgrade_magnetic_flux;
}
