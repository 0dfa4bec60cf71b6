using UnityEngine;

public class ARM_Shooter_Microwave : ARM_Shooter
{
    public tk2dSprite cast_sprite;

    /// <summary>
    /// Widens (or narrows) the cast sprite by s in x and y.
    /// </summary>
    public void Set_Cast_Scale(float s)
    {
        if (cast_sprite)
        {
            Vector3 scale = cast_sprite.scale;
            scale.x *= s;
            scale.y *= s;
            cast_sprite.scale = scale;
        }
    }
}
