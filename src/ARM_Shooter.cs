using UnityEngine;

/// <summary>
/// A gun post of a building, turned on by Activate_Shooters for each crew member.
/// </summary>
public class ARM_Shooter : MonoBehaviour
{
    public string bullet_name = string.Empty;
    public int damage = 1;
    public bool no_target_air = true;
}
