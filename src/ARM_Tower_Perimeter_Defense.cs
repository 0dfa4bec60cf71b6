/// <summary>
/// Register_Prefabs picks this class for perimeter_defense; it adds three upgrade flags.
/// </summary>
public class ARM_Tower_Perimeter_Defense : ARM_Tower
{
    public bool upgrade_high_pressure_chambers;
    public bool upgrade_phosphorous_mortar_rounds;
    public bool upgrade_exotic_chemical_compound;
}
