using UnityEngine;

/// <summary>
/// A unit of a building's crew: walks to its tower's deployment point and shoots bullets of
/// "Projectiles/bullet_name" at its target.
/// </summary>
public class ARM_Trooper : ARM_Entity
{
    public ARM_Tower parent_tower;
    public ARM_Robot target;
    public bool moving;
    public bool fire;
    public float reload = 1.0f;
    public float reload_timer;
    public string sfx_fire = string.Empty;
    public string bullet_name = "bullet";
    public int bullet_amount = 1;
    public float bullet_angle_random;

    void Start()
    {
        Base_Init(name);
    }

    void Update()
    {
        if (moving && parent_tower)
        {
            logical_pos = Vector3.MoveTowards(logical_pos, parent_tower.deployment_pos, speed * Game_Timer.Get_Delta());
            moving = logical_pos != parent_tower.deployment_pos;
        }
        Basic_Update();
    }

    /// <summary>
    /// Fires bullet_amount bullets at t, each turned off the line to it by up to half of
    /// bullet_angle_random degrees either way.
    /// </summary>
    public void Shoot(ARM_Robot t)
    {
        if (sfx_fire.Length > 0)
        {
            AudioController.Play(sfx_fire);
        }

        Object prefab = Resources.Load("Projectiles/" + bullet_name);
        if (!prefab)
        {
            Log.Error("Unable to load Projectiles/" + bullet_name);
            return;
        }
        for (int i = 0; i < bullet_amount; i++)
        {
            GameObject temp_obj = Instantiate(prefab, new Vector3(-9999.0f, -9999.0f, -9999.0f), Quaternion.identity) as GameObject;
            ARM_Bullet bullet = temp_obj.GetComponentInChildren<ARM_Bullet>();
            bullet.parent_tower = parent_tower;
            bullet.altitude = altitude;
            bullet.logical_pos = logical_pos + offset;
            bullet.Init(t, this);

            float turn = (Random.value - 0.5f) * bullet_angle_random * Mathf.Deg2Rad;
            Vector3 aim = bullet.target_pos - bullet.logical_pos;
            bullet.target_pos = bullet.logical_pos + new Vector3(aim.x * Mathf.Cos(turn) - aim.y * Mathf.Sin(turn), aim.x * Mathf.Sin(turn) + aim.y * Mathf.Cos(turn), 0.0f);
            bullet.Update_Angle();
            bullet.Update_Pos();
        }

        fire = true;
        if (animator)
        {
            animator.Play(fire_animation_name + animation_post_fix);
        }
    }

    /// <summary>
    /// Keeps fire on while the fire animation plays and firing goes on.
    /// </summary>
    public void Handle_Fire(bool firing)
    {
        fire = firing && animator && animator.Playing;
    }
}
