/// <summary>
/// An ARM_Trooper with nothing added, so it behaves exactly as one.
/// </summary>
public class ARM_Drone : ARM_Trooper
{
}
