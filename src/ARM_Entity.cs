/*
 * Shared stats and setup for damageable units. Base_Init names the object and copies the current
 * shields, armour and hp into their maximums. It also reads the animator, seeds logical_pos from
 * the transform, and wires up the shadow and Healthbar children. Base_Init therefore has to run
 * after hp, armour and shields hold their starting values, and the healthbar reads all of these
 * fields.
 */
using UnityEngine;

public class ARM_Entity : ARM_Spatial_Object
{
    /// <summary>
    /// Overwritten by Base_Init from hp, as are max_armour and max_shields from their counterparts.
    /// </summary>
    public float max_hp;
    public float armour;
    public float max_armour;
    public float shields;
    public float max_shields;
    public float speed = 50.0f;
    public float hp = 10.0f;
    public int damage = 1;
    public float shield_radius = 64.0f;
    public float height = 4.0f;
    public int value;
    protected float death_timer = 5.0f;
    public float melee_ROF = 2.0f;
    public float melee_damage = 1.0f;
    public float melee_range = 100.0f;
    public string fire_animation_name = "fire";
    public string animation_post_fix = string.Empty;
    public string short_name;
    public string melee_hit_effect = string.Empty;
    public float healthbar_width = 60.0f;
    
    // sfx
    public string sfx_explode = string.Empty;
    public string sfx_death = string.Empty;
    public string sfx_melee = string.Empty;

    public bool is_dead;
    public float melee_timer;

    // animation loader stuff
    tk2dSpriteAnimationClip anim;
    public tk2dSpriteAnimator animator; // optional
    public ARM_Healthbar healthbar;

    public float current_angle;
    [HideInInspector]
    public enum_dir current_dir;

    public bool dying;

	// Use this for initialization
	void Start () 
    {
	
	}

    public void Base_Init(string n)
    {
        name = n;
        max_shields = shields;
        max_armour = armour;
        max_hp = hp;

        animator = GetComponent<tk2dSpriteAnimator>();

        // Starts the logical position at the transform's world position; Set_Pos can replace it
        // later.
        logical_pos = transform.position;

        // Get children
        foreach (Transform child in transform)
        {
            if (child.name == "shadow")
            {
                sprite_shadow = child.GetComponent<tk2dSprite>();
            } else if (child.name == "Healthbar")
            {
                healthbar = child.GetComponent<ARM_Healthbar>();
                // The healthbar reads the maximums, which is why they are copied above before this
                // runs.
                healthbar.Init(this, healthbar_width);
                healthbar.Update_Bar();
            }
        }
    }

    // override for instantiated objects
    public void Set_Pos(Vector3 p)
    {
        // Only logical_pos changes; the transform is not moved here.
        logical_pos = p;
    }
}
