/*
 * A one-shot visual effect. Awake finds the sprite animator and a child named "shadow". Start
 * plays the animation and spawns a copy of the linked shockwave at the same logical position and
 * altitude. The first Update plays the optional sound and, if fade_away is set, starts the fade
 * tweens. The object destroys itself when its animation clip completes or when the main sprite's
 * fade finishes. Subclasses reuse the Base_Awake, Base_Start and Base_Update steps from their own
 * Unity callbacks.
 */
using UnityEngine;
using Holoville.HOTween;

// General purpose effect class
public class ARM_Effect : ARM_Spatial_Object
{
    public tk2dSpriteAnimator animator;
    /// <summary>
    /// Set on the first Base_Update so the sound and fade start once; nothing here clears it.
    /// </summary>
    public bool triggered; // used for sounds
    public ARM_Shockwave shockwave;
    public Transform parent_object;
    public bool fade_away;

    /// <summary>
    /// Left empty, no sound is played.
    /// </summary>
    public string sfx = string.Empty;

    /// <summary>
    /// Seconds before the fade begins, then fade_time for the fade itself; with the defaults the
    /// sprite is gone 4 seconds after its first update.
    /// </summary>
    public float fade_delay = 2.0f;
    public float fade_time = 2.0f;

    void Awake()
    {
        Base_Awake();
    }

    public void Base_Awake()
    {
        animator = GetComponent<tk2dSpriteAnimator>();
        if (animator)
        {
            // Assigned with =, so it replaces any other completion handler, and whichever clip
            // finishes destroys the whole object.
            animator.AnimationCompleted = Animation_Complete;
        }

        // get shadow sprite
        foreach (Transform child in transform)
        {
            // If several children are named "shadow", the last one found is kept.
            if (child.name == "shadow")
            {
                sprite_shadow = child.GetComponent<tk2dSprite>();
            }
        }
    }

	// Use this for initialization
	void Start () 
    {
        Base_Start();
	}

    public void Base_Start()
    {
        if (animator)
        {
            animator.Play();
        }

        if (shockwave)
        {
            // The -9999 placement is replaced by Update_Pos once the logical position and altitude
            // have been copied across.
            GameObject temp = Instantiate(shockwave.gameObject, new Vector3(-9999.0f, -9999.0f, -9999.0f), Quaternion.identity) as GameObject;
            ARM_Shockwave temp_shockwave = temp.GetComponent<ARM_Shockwave>();
            temp_shockwave.logical_pos = logical_pos;
            temp_shockwave.altitude = altitude;
            temp_shockwave.Update_Pos();
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
        Base_Update();
    }
	
    public void Base_Update()
    {
        // Play sound the first time thru
        if (triggered == false)
        {
            if (sfx.Length > 0)
            {
                AudioController.Play(sfx);
            }

            triggered = true;

            // fade
            if (fade_away == true)
            {
                TweenParms parms = new TweenParms();
                parms.Prop("color", new Color(255.0f, 255.0f, 255.0f, 0.0f));
                parms.Ease(EaseType.Linear);
                parms.Delay(fade_delay);
                // Only this tween destroys the object; the shadow tween below has the same delay
                // and duration, so both end together.
                HOTween.To(GetComponent<tk2dSprite>(), fade_time, parms).ApplyCallback(CallbackType.OnComplete, () =>
                {
                    Destroy(gameObject);
                });

                // handle shadow separately just to make sure there's no premature death. Don't give it a tween callback.
                if (sprite_shadow)
                {
                    parms = new TweenParms();
                    parms.Prop("color", new Color(255.0f, 255.0f, 255.0f, 0.0f));
                    parms.Ease(EaseType.Linear);
                    parms.Delay(fade_delay);
                    HOTween.To(sprite_shadow, fade_time, parms);
                }

            }
        }

        // Runs after the first-frame sound and fade setup.
        Basic_Update();

        if (parent_object)
        {
            // Done after Basic_Update, so the parent's position is what the transform holds at the
            // end of this update.
            transform.position = parent_object.position;
        }
    }

    void Animation_Complete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        Destroy(transform.gameObject);
    }
}
