/// <summary>
/// Class of the trooper_sentinel prefab, with nothing beyond ARM_Trooper.
/// </summary>
public class ARM_Trooper_Sentinel : ARM_Trooper
{
}
