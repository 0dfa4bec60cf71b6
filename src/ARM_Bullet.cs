using UnityEngine;

/// <summary>
/// A projectile: flies to target_pos and there hits its target with its damage plus its tower's
/// mod_damage.
/// </summary>
public class ARM_Bullet : ARM_Spatial_Object
{
    public ARM_Tower parent_tower;
    public ARM_Robot target;
    public Vector3 target_pos;
    public float damage = 1.0f;
    public float speed = 400.0f;
    public float angle;

    public void Init(ARM_Robot t, ARM_Entity shooter)
    {
        target = t;
        target_pos = t.logical_pos + t.offset;
    }

    public void Update_Angle()
    {
        angle = Game_Funcs.Angle(logical_pos, target_pos);
    }

    void Update()
    {
        logical_pos = Vector3.MoveTowards(logical_pos, target_pos, speed * Game_Timer.Get_Delta());
        Update_Pos();
        if (logical_pos == target_pos)
        {
            if (target)
            {
                target.Take_Damage(damage + (parent_tower ? parent_tower.mod_damage : 0.0f));
            }
            Destroy(gameObject);
        }
    }
}
