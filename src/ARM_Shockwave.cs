/// <summary>
/// The ring an effect leaves on the ground; like any effect it goes when its animation ends.
/// </summary>
public class ARM_Shockwave : ARM_Effect
{
}
