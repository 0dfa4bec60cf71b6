/*
 * A burning area effect driven by game time from Game_Timer.Get_Delta. Each frame it counts down
 * its lifetime and destroys itself at zero. Every 0.1 seconds it spawns a fire effect at a random
 * point near its position. It also affects each robot the level reports within fire_radius:
 * shielded robots lose shield points at 2.5 per second, while unshielded ones are set on fire and
 * their fire_amount rises by one per frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class ARM_Effect_Phosphor : ARM_Effect
{
    /// <summary>
    /// Starting at zero makes the first update spawn a fire.
    /// </summary>
    public float fire_spawn_timer = 0.0f;
    public float fire_radius = 40.0f;
    public float lifespan = 6.0f;
    /// <summary>
    /// Counted down in Update; the object is destroyed on the frame it reaches zero or below.
    /// </summary>
    public float life_timer = 6.0f;
    
	// Use this for initialization
	void Awake () 
    {
	
	}
	
    void Start()
    {
        Base_Start();
    }

	// Update is called once per frame
	void Update () 
    {
        float delta = Game_Timer.Get_Delta();

        if (triggered == false)
        {
            if (sfx.Length > 0)
            {
                AudioController.Play(sfx);
            }

            triggered = true;
        }

        life_timer -= delta;
        if (life_timer <= 0.0f)
        {
            Destroy(transform.gameObject);
            // Returning skips fire spawning and damage on the frame of destruction.
            return;
        }

        fire_spawn_timer -= delta;
        if (fire_spawn_timer <= 0.0f)
        {
            Object temp = Resources.Load("Effects/Effect_Fire"); 
            if (temp)
            {
                GameObject temp_obj = Instantiate(temp, new Vector3(-9999.0f, -9999.0f, -9999.0f), Quaternion.identity) as GameObject;
                if (temp_obj)
                {
                    ARM_Effect fire = temp_obj.GetComponent<ARM_Effect>();
                    // Each axis gets -radius + value*2*radius, so with radius 40 the offset spans
                    // -40 to 40: a square, whose corners lie about 57 units out.
                    fire.logical_pos = logical_pos + new Vector3(-fire_radius + Random.value * (fire_radius*2.0f),-fire_radius + Random.value * (fire_radius*2.0f), 0.0f);
                    // Width and height are each scaled independently between 1 and 2.
                    fire.GetComponent<tk2dSprite>().scale = new Vector3(1.0f + Random.value, 1.0f + Random.value, 1.0f);
                    fire.altitude = altitude;
                    fire.Update_Pos();
                }
                else
                {
                    Log.Error("Unable to instantiate fire effect");
                }
            }
            // Adding instead of resetting keeps the average rate; a timer at -0.05 becomes 0.05.
            // At most one fire spawns per frame.
            fire_spawn_timer += 0.1f;
        }

        List<ARM_Robot> target_list;
        target_list = Game_Manager.Get_Instance().level.Get_Robots_In_Range(logical_pos, fire_radius, true);
        foreach (ARM_Robot robot in target_list)
        {
            // shield before fire
            if (robot.shields > 0.0f)
            {
                // The robot is not set on fire this frame, even if this damage empties its shield.
                robot.Take_Shield_Damage(delta*2.5f);
                continue;
            }
            
            robot.is_on_fire = true;
            // Grows by one every frame the robot stays in range.
            robot.fire_amount += 1.0f;
        }
	}
}
