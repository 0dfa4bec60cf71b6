using UnityEngine;

/// <summary>
/// Anything placed on the map: logical_pos is its point on the ground, offset shifts it, altitude
/// raises it above the ground; the shadow stays on the ground below.
/// </summary>
public class ARM_Spatial_Object : MonoBehaviour
{
    public Vector3 logical_pos;
    public Vector3 offset;
    public float altitude;
    public tk2dSprite sprite_shadow;

    public void Update_Pos()
    {
        transform.position = logical_pos + offset + new Vector3(0.0f, altitude, 0.0f);
    }

    public void Update_Shadow()
    {
        if (sprite_shadow)
        {
            sprite_shadow.transform.position = logical_pos + offset;
        }
    }

    public void Basic_Update()
    {
        Update_Pos();
        Update_Shadow();
    }
}
