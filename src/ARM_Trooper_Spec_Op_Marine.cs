/// <summary>
/// Class of the trooper_spec_op prefab; it adds only the no_melee flag.
/// </summary>
public class ARM_Trooper_Spec_Op_Marine : ARM_Trooper
{
    public bool no_melee;
}
