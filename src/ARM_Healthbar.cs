/*
 * Draws up to three bars over an entity: shields, armour and health. Each bar is scaled in x from
 * the width given to Init by its current value over its maximum. Init finds the child sprites by
 * name and sizes them, then Update_Bar reads the source entity's fields on every call. Shield and
 * armour bars show only while their value is strictly between zero and the maximum. The health bar
 * hides at full or zero health unless the armour bar is showing, and the base sprite shows
 * whenever any bar does.
 */
using UnityEngine;

public class ARM_Healthbar : MonoBehaviour
{
    tk2dSprite gfx_base;
    tk2dSprite gfx_bar;
    tk2dSprite gfx_armour_bar;
    tk2dSprite gfx_shield_bar;
    ARM_Entity source;
    /// <summary>
    /// Replaced by the width passed to Init.
    /// </summary>
    float width = 40.0f;

	// Use this for initialization
	void Start ()
    {
	
	}

    public void Init(ARM_Entity ent, float pwidth)
    {
        foreach (Transform child in transform)
        {
            if (child.name == "Sprite_base")
            {
                gfx_base = child.GetComponent<tk2dSprite>();
            } else if (child.name == "Sprite_bar")
            {
                gfx_bar = child.GetComponent<tk2dSprite>();
            }else if (child.name == "Sprite_armour_bar"){
                gfx_armour_bar = child.GetComponent<tk2dSprite>();
            } else if (child.name == "Sprite_shield_bar"){
                gfx_shield_bar = child.GetComponent<tk2dSprite>();
                Vector3 pos = gfx_shield_bar.transform.localPosition;
                // Raises the shield bar 2 units each time Init runs, so repeated calls keep
                // lifting it.
                pos.y += 2;
                gfx_shield_bar.transform.localPosition = pos;
            }
        }

        source = ent;
        width = pwidth;
        Vector3 scale = gfx_base.scale;
        scale.x = width;
        // Height is fixed at 2, and every bar copies the base's scale, so all bars start at full
        // width.
        scale.y = 2;
        gfx_base.scale = scale;
        gfx_bar.scale = gfx_base.scale;
        if (gfx_armour_bar)
        {
            gfx_armour_bar.scale = gfx_base.scale;
        }
        if (gfx_shield_bar)
        {
            gfx_shield_bar.scale = gfx_base.scale;
        }
        Update_Bar();
    }

    public void Update_Bar()
    {
        if (source == null)
        {
            Log.Error("healthbar with no source");
        }
        bool has_shields = false;
        bool has_armour = false;
        // Full or empty shields hide the bar; 30 of 50 shows it.
        if (source.shields >= source.max_shields || source.shields <= 0.0f)
        {
            has_shields = false;
        }
        else if (source.max_shields > 0.0f)
        {
            has_shields = true;
        }

        if (has_shields == true)
        {
            if (gfx_shield_bar == null)
            {
                Log.Error("Entity " + transform.parent.name + " has shields but not shield bar");
            }
            else
            {

                gfx_shield_bar.renderer.enabled = true;
                // With width 60 and 30 of 50 shields, the factor 0.6 gives an x scale of 36.
                float factor = source.shields / source.max_shields;
                // Copies the health bar's scale to keep its y of 2.
                Vector3 scale = gfx_bar.scale;
                scale.x = width * factor;
                gfx_shield_bar.scale = scale;
            }
        }
        else if (gfx_shield_bar)
        {
            gfx_shield_bar.renderer.enabled = false;
        }

        // Armour

        if (source.armour >= source.max_armour || source.armour <= 0.0f)
        {
            has_armour = false;
        }
        else if (source.max_armour > 0.0f)
        {
            has_armour = true;
        }

        if (has_armour == true)
        {
            if (gfx_armour_bar == null)
            {
                Log.Error("Entity " + transform.parent.name + " has armour but not armour bar");
            }
            else
            {

                gfx_armour_bar.renderer.enabled = true;
                float factor = source.armour / source.max_armour;
                Vector3 scale = gfx_bar.scale;
                scale.x = width * factor;
                gfx_armour_bar.scale = scale;
            }
        }
        else if (gfx_armour_bar)
        {
            gfx_armour_bar.renderer.enabled = false;
        }
        // Health

        bool show_health = true;
        // Exact equality, so any hp below max_hp shows the bar.
        if (source.hp == source.max_hp || source.hp <= 0.0f)
        {
            // First one only applies if there is some kind of damage mitigation between other bars
            if (has_armour == false)
            {
                gfx_bar.renderer.enabled = false;
                show_health = false;
            }
        }
        if (show_health == true)
        {
            gfx_bar.renderer.enabled = true;
            // hp 8 of 10 at width 60 gives factor 0.8 and an x scale of 48.
            float health_factor = source.hp / source.max_hp;
            float half_bar = source.max_hp / 2.0f;
            Vector3 scale2 = gfx_bar.scale;
            scale2.x = width * health_factor;
            gfx_bar.scale = scale2;
            // Above half, colour runs yellow to green: hp 8 of 10 gives t = (8-5)/5 = 0.6. Below,
            // t = hp/(max/2) from red to yellow: hp 3 of 10 gives 0.6.
            if (health_factor > 0.5f)
            {
                gfx_bar.color = Color.Lerp(Color.yellow, Color.green, (source.hp - half_bar) / (source.max_hp - half_bar));
            }
            else
            {
                gfx_bar.color = Color.Lerp(Color.red, Color.yellow, (source.hp) / (source.max_hp - half_bar));
            }
        }

        // Show bg
        if (has_shields == true || has_armour == true || gfx_bar.renderer.enabled == true)
        {
            // Shown whenever any of the three bars is visible.
            gfx_base.renderer.enabled = true;
        }
        else
        {
            gfx_base.renderer.enabled = false;
        }
	}
}
