/*
 * A drone launched by a scavenger tower that flies to targets and circles them. It does nothing
 * until parent_tower is set. Each frame it refreshes its position and shadow, then either drifts
 * to the tower's deployment_pos and idles there, or flies to its target. Within 12 units it sits
 * on the target, sweeps its offset around an ellipse and shoots. Shots wait on the drone's
 * reload_timer and the tower's shared fire_cooloff_timer; the detonation-charge upgrade adds a
 * second weapon gated by detcharges_timer and the tower's special_cooloff_timer. Every
 * target_aq_reload seconds it retargets, searching around the tower rather than around itself.
 */
using UnityEngine;

public class ARM_Drone_Scavenger : ARM_Trooper
{
    public float offset_angle;
    public float target_aq_timer;
    public float orbit_speed;
    public Vector3 original_offset;
    public float target_aq_reload = 1.0f;
    public float detcharges_timer = 10.0f;
    public float detcharges_reload = 10.0f;
    
	// Use this for initialization
	void Start () 
    {
        Log.Message("Arm_Drone_Scavengers::Start()");
        // Gives each drone its own starting phase on the orbit.
        offset_angle = Random.value * 360.0f;
        moving = false;
        original_offset = offset;
        // Altitude falls between 100 and 125.
        altitude = 100.0f + Random.value * 25.0f;
        orbit_speed = 14.0f + Random.value * 8.0f;

        Offsettize();
	}

    void Offsettize()
    {
        // Sine is scaled by Rad2Deg (about 57.3), so x swings about ±57.3 and y about ±14.3 around
        // original_offset: an ellipse flattened 4:1. At 90 degrees, x is original + 57.3 and y is
        // original.
        offset.x = original_offset.x + Mathf.Sin(offset_angle * Mathf.Deg2Rad) * Mathf.Rad2Deg;
        offset.y = original_offset.y + Mathf.Cos(offset_angle * Mathf.Deg2Rad) * Mathf.Rad2Deg * 0.25f;
    }
	
	// Update is called once per frame
	void Update () 
    {
		Game_Manager level = Game_Manager.Get_Instance();
        float delta_time = Game_Timer.Get_Delta();

        // Need a parent tower
        if (parent_tower == null)
        {
            return;
        }

        Update_Pos();
        Update_Shadow();

        ARM_Tower_Scavengers my_tower = parent_tower as ARM_Tower_Scavengers;

        // If no target, fly towards deployment point and then hang around
        if (target == null)
        {
            // MoveTowards lands exactly on the point, so this flips to idling once the drone
            // arrives.
            if (logical_pos != my_tower.deployment_pos)
            {
                logical_pos = Vector3.MoveTowards(logical_pos, my_tower.deployment_pos, speed * delta_time);
                moving = true;
            }
            else 
            {
                Offsettize();
                // 16 degrees per second: one lap every 22.5 seconds.
                offset_angle += delta_time * 16.0f;
                if (offset_angle >= 360.0f)
                {
                    offset_angle -= 360.0f;
                }
                moving = false;
            }
        }
        else
        {
            Vector3 target_pos = target.logical_pos + target.offset;

            // While target is further than slightly inside max radius, move towards it
            if (Game_Funcs.Range(logical_pos, target_pos) > 12.0f)
            {
                logical_pos = Vector3.MoveTowards(logical_pos, target_pos, speed * delta_time);
                moving = true;
            }
            // Else shoot in circles around it
            else
            {
                // Snaps onto the target, so only the offset makes it circle.
                logical_pos = target_pos;
                Offsettize();
                offset_angle += delta_time * 16.0f;
                if (offset_angle >= 360.0f)
                {
                    offset_angle -= 360.0f;
                }

                // if tower has no cooldown
                if (reload_timer <= 0.0f)
                {
                    if (parent_tower != null && parent_tower.fire_cooloff_timer <= 0.0f)
                    {
                        // The drone's own reload plus the tower's modifier.
                        reload_timer = reload + parent_tower.mod_reload;

                        Shoot(target);
                        if (parent_tower.fire_cooloff > 0.0f)
                        {
                            // Added, not set, so drones sharing a tower space their shots by
                            // fire_cooloff plus up to 0.1 seconds.
                            parent_tower.fire_cooloff_timer += parent_tower.fire_cooloff + Random.value * 0.1f;
                        }
                    }
                }
                else
                {
                    // Counts down only while the drone circles a target.
                    reload_timer -= delta_time;
                }

                // fire loop sfx
                if (fire == true)
                {
                    // --------- handle fire loops
                    Handle_Fire(true);
                }

                // shoot detonation charges
                if (my_tower.upgrade_detonation_charges == true)
                {
                    // Both gates must be clear; the charge timer also counts down only while
                    // circling.
                    if (detcharges_timer <= 0.0f && parent_tower.special_cooloff_timer <= 0.0f)
                    {
                        // Uses fire_cooloff plus up to 1 second as the shared special gap.
                        parent_tower.special_cooloff_timer += parent_tower.fire_cooloff + Random.value;
                        string res_name = "Projectiles/projectile_scavenger_detonation_charge";
                        Object temp = Resources.Load(res_name);
                        if (temp)
                        {
                            GameObject temp_obj = Instantiate(temp, new Vector3(-9999.0f, -9999.0f, -9999.0f), Quaternion.identity) as GameObject;
                            ARM_Bullet temp_bullet = temp_obj.GetComponentInChildren<ARM_Bullet>();
                            temp_bullet.parent_tower = my_tower;
                            temp_bullet.altitude = altitude;
                            // Spawned at the drone's drawn position, offset included.
                            temp_bullet.logical_pos = logical_pos + offset;

                            temp_bullet.Init(target, null);
                            // Set after Init, from the target's drawn position, before the angle
                            // and position are computed.
                            temp_bullet.target_pos = target.logical_pos + target.offset;
                            temp_bullet.Update_Angle();
                            temp_bullet.Update_Pos();

                            // Reset only when the resource loaded; otherwise a retry comes on the
                            // next frame.
                            detcharges_timer = detcharges_reload;
                        }
                    }
                    else
                    {
                        detcharges_timer -= delta_time;
                    }
                }
            }

            
        }

        target_aq_timer -= delta_time;
        if (target_aq_timer <= 0.0f)
        {
            // May return null, which sends the drone back to deployment_pos.
            target = level.level.Get_Closest_Enemy_Target(my_tower.logical_pos, my_tower.deployment_range,          
                                my_tower.special_min_range, true, null);
            target_aq_timer = target_aq_reload;
        }
	}
}
