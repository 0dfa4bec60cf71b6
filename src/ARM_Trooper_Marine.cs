/// <summary>
/// Class of the trooper_marine prefab, with nothing beyond ARM_Trooper.
/// </summary>
public class ARM_Trooper_Marine : ARM_Trooper
{
}
