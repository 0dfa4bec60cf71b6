/// <summary>
/// Class of the trooper_heavy_marine prefab; it adds salvo_amount, which defaults to 1.
/// </summary>
public class ARM_Trooper_Heavy_Marine : ARM_Trooper
{
    public int salvo_amount = 1;
}
