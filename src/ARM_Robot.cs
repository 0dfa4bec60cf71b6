using UnityEngine;

/// <summary>
/// An enemy robot: listed in the level's robots while alive; damage takes its shields, then its
/// armour, then its hp.
/// </summary>
public class ARM_Robot : ARM_Entity
{
    public bool is_on_fire;
    public float fire_amount;

    void Start()
    {
        Base_Init(name);
        Game_Manager.Get_Instance().level.robot_list.Add(this);
    }

    void Update()
    {
        Basic_Update();
    }

    public void Take_Shield_Damage(float d)
    {
        shields = Mathf.Max(0.0f, shields - d);
        if (healthbar)
        {
            healthbar.Update_Bar();
        }
    }

    public void Take_Damage(float d)
    {
        float taken = Mathf.Min(shields, d);
        shields -= taken;
        d -= taken;
        taken = Mathf.Min(armour, d);
        armour -= taken;
        hp = Mathf.Max(0.0f, hp - (d - taken));
        if (healthbar)
        {
            healthbar.Update_Bar();
        }

        if (hp <= 0.0f && !is_dead)
        {
            is_dead = true;
            Game_Manager.Get_Instance().level.robot_list.Remove(this);
            Destroy(gameObject);
        }
    }
}
