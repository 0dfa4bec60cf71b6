/*
 * Tests unit behaviour in the loaded level, with robots placed by Scene.Place_Robot and time
 * advanced by Player_Loop.Step or a typed wait command. Tests that depend on randomness fix
 * Random.seed first, so spawn positions, spreads and drone movement repeat. The scavenger tests
 * build their tower through the build menu, so it carries its real drone. Removal is checked
 * through Unity's object truth test, where a destroyed object reads as false.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Robots, troopers, bullets, the scavenger drone, effects, phosphor and health bars, on
/// the engine stand-in with robots placed by the test.
/// </summary>
public class Unit_Tests
{
    static void Wait(float seconds)
    {
        // The invariant culture keeps the decimal point a dot, so a command such as wait 0.5 is
        // the same under any current culture.
        Program.Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));
    }

    static ARM_Robot Robot(float x, float y, float hp, float armour, float shields)
    {
        // Places a walker at (x, y) on the ground plane with the given hp, armour and shields.
        return Scene.Place_Robot("robot_walker", new Vector3(x, y, 0.0f), hp, armour, shields);
    }

    static tk2dSprite Bar(ARM_Robot robot, string part)
    {
        // Searches only the direct children of the robot's healthbar and returns null when no part
        // has that name.
        foreach (Transform child in robot.healthbar.transform)
        {
            if (child.name == part)
            {
                return child.GetComponent<tk2dSprite>();
            }
        }
        return null;
    }

    static T Effect<T>(Vector3 pos) where T : ARM_Effect
    {
        GameObject go = new GameObject(typeof(T).Name);
        // The sprite and animator are added before the effect component, so they already exist
        // when it is attached.
        go.AddComponent<tk2dSprite>();
        go.AddComponent<tk2dSpriteAnimator>();
        T effect = go.AddComponent<T>();
        effect.logical_pos = pos;
        return effect;
    }

    static List<T> Objects<T>(string name_start) where T : Component
    {
        // Lists every loaded component of type T whose object name starts with the prefix.
        return Object.FindObjectsOfType(typeof(T)).Cast<T>().Where(o => o.name.StartsWith(name_start)).ToList();
    }

    /// <summary>
    /// Scavengers on plot_1 through the build menu: tech lab, capacitor, drone host, microbatteries,
    /// scavengers (600 scrap in all).
    /// </summary>
    static ARM_Tower_Scavengers Build_Scavengers()
    {
        // The technology pack is unlocked first, so its buildings are bought instead of opening
        // the purchase dialog.
        ARM_Vars.Get_Instance().shop_items.unlocked_technology_pack = true;
        foreach (string item in new[] { "Tech_Lab", "Upgrade_Capacitor", "Upgrade_Drone_Host", "Upgrade_Microbatteries", "Upgrade_Scavengers" })
        {
            // Each item reopens the menu with a tap and is pressed twice; together the five costs
            // use all 600 scrap.
            Host.Run("tap plot_1", "press build_menu " + item, "press build_menu " + item);
        }
        return (ARM_Tower_Scavengers)Game_Manager.Get_Instance().current_tower;
    }

    [Fact]
    public void Health_Bars_Show_Shields_And_Colour_Health()
    {
        Host.Start();
        ARM_Robot robot = Robot(0, 0, 100, 10, 20);
        // One step lets the bar set up. At full health, every bar part is hidden.
        Player_Loop.Step(Host.FRAME);

        Assert.All(new[] { "Sprite_base", "Sprite_bar", "Sprite_armour_bar", "Sprite_shield_bar" }, part => Assert.False(Bar(robot, part).renderer.enabled));

        // Losing 10 of 20 shields shows the base and the shield bar, whose x scale is expected to
        // read 30.
        robot.Take_Shield_Damage(10);

        Assert.True(Bar(robot, "Sprite_shield_bar").renderer.enabled);
        Assert.Equal(30.0f, Bar(robot, "Sprite_shield_bar").scale.x);
        Assert.True(Bar(robot, "Sprite_base").renderer.enabled);

        // The remaining 10 shields and the 10 armour absorb 20, so hp falls by 25 to 75 of 100 and
        // the bar turns halfway between yellow and green. At 25 hp after the next hit, it is
        // halfway between red and yellow.
        robot.Take_Damage(10 + 10 + 25);

        Assert.False(Bar(robot, "Sprite_shield_bar").renderer.enabled);
        Assert.Equal(45.0f, Bar(robot, "Sprite_bar").scale.x);
        Assert.Equal(Color.Lerp(Color.yellow, Color.green, 0.5f), Bar(robot, "Sprite_bar").color);

        robot.Take_Damage(50);

        Assert.Equal(Color.Lerp(Color.red, Color.yellow, 0.5f), Bar(robot, "Sprite_bar").color);
    }

    [Fact]
    public void Phosphor_Burns_The_Bare_Robot_And_Drains_The_Shielded_One()
    {
        Host.Start();
        Random.seed = 3;
        ARM_Robot bare = Robot(100, 0, 50, 0, 0);
        ARM_Robot shielded = Robot(120, 20, 50, 0, 10);
        ARM_Effect_Phosphor phosphor = Effect<ARM_Effect_Phosphor>(new Vector3(110, 10, 0));

        Wait(1.0f);

        // After one second, the shielded robot has lost 2.5 shields and does not ignite, while the
        // bare one burns with a fire_amount of 30.
        Assert.Equal(7.5f, shielded.shields, 3);
        Assert.False(shielded.is_on_fire);
        Assert.Equal(0.0f, shielded.fire_amount);
        Assert.True(bare.is_on_fire);
        Assert.Equal(30.0f, bare.fire_amount);
        // In that second, five to eight Effect_Fire objects appear, each within fire_radius of the
        // centre (110, 10) on both axes.
        List<ARM_Effect> fires = Objects<ARM_Effect>("Effect_Fire");
        Assert.InRange(fires.Count, 5, 8);
        Assert.All(fires, fire =>
        {
            Assert.InRange(fire.logical_pos.x, 110 - phosphor.fire_radius, 110 + phosphor.fire_radius);
            Assert.InRange(fire.logical_pos.y, 10 - phosphor.fire_radius, 10 + phosphor.fire_radius);
        });

        // The newest fire lasts between 0.5 and 0.8 more seconds. The phosphor itself ends between
        // 5.8 and 6.1 seconds after it was placed.
        ARM_Effect newest = fires.Last();
        Wait(0.5f);
        Assert.True(newest);
        Wait(0.3f);
        Assert.False(newest);

        Wait(4.0f);
        Assert.True(phosphor);
        Wait(0.3f);
        Assert.False(phosphor);
    }

    [Fact]
    public void Effect_Fades_Away_And_Leaves_A_Shockwave()
    {
        Host.Start();
        GameObject ring = new GameObject("shockwave");
        Resources.Register("Effects/Shockwave", ring);
        ring.AddComponent<tk2dSprite>();
        // The ring's clip has 6 frames at 12 fps, half a second long. The shockwave is expected to
        // be gone between 0.4 and 0.6 seconds after it appears.
        ring.AddComponent<tk2dSpriteAnimator>().DefaultClip = new tk2dSpriteAnimationClip { name = "ring", frameCount = 6, fps = 12.0f };
        ARM_Shockwave prefab = ring.AddComponent<ARM_Shockwave>();
        GameObject go = new GameObject("blast");
        tk2dSprite sprite = go.AddComponent<tk2dSprite>();
        ARM_Effect blast = go.AddComponent<ARM_Effect>();
        blast.fade_away = true;
        blast.fade_delay = 1.0f;
        blast.fade_time = 2.0f;
        blast.shockwave = prefab;
        blast.logical_pos = new Vector3(50, -40, 0);
        blast.altitude = 30.0f;

        // The first step leaves a shockwave at the effect's position raised by its altitude: y -40
        // plus 30 gives -10, and an altitude of 30 is copied onto it.
        Player_Loop.Step(Host.FRAME);

        ARM_Shockwave left = Objects<ARM_Shockwave>("shockwave").Single();
        Assert.Equal(new Vector3(50, -10, 0), left.transform.position);
        Assert.Equal(30.0f, left.altitude);
        Wait(0.4f);
        Assert.True(left);
        Wait(0.2f);
        Assert.False(left);

        // Fading starts after the 1-second fade_delay and lasts 2 seconds. About 2 seconds in,
        // alpha is near 0.5; past 3 seconds, alpha is 0 and the effect is destroyed.
        Wait(1.4f);
        Assert.Equal(0.5f, sprite.color.a, 1);
        Assert.True(blast);
        Wait(1.1f);
        Assert.Equal(0.0f, sprite.color.a);
        Assert.False(blast);
    }

    [Fact]
    public void Scavenger_Drone_Flies_To_The_Waypoint_And_Circles_It()
    {
        Host.Start();
        // Seed 1 fixes the drone's random movement, so the ranges checked below hold on every run.
        Random.seed = 1;
        ARM_Tower_Scavengers tower = Build_Scavengers();

        // Building the scavengers spends all 600 scrap and leaves one drone, whose deployment
        // point starts at the tower itself.
        Assert.Equal(0, Game_Manager.Get_Instance().scrap);
        ARM_Drone_Scavenger drone = Assert.IsType<ARM_Drone_Scavenger>(tower.trooper_list.Single());
        Assert.Same(tower, drone.parent_tower);
        Assert.Equal(tower.logical_pos, tower.deployment_pos);

        // The touch at screen (600, 330) maps to world (-200, -120). One second later the drone is
        // still on its way, with y between -1 and -119; by three seconds it has arrived.
        Host.Run("tap plot_1", "press build_menu Set_Waypoint", "touch 600 330");
        Assert.Equal(new Vector3(-200, -120, 0), tower.deployment_pos);
        Wait(1.0f);
        Assert.True(drone.moving);
        Assert.InRange(drone.logical_pos.y, -119.0f, -1.0f);

        Wait(2.0f);
        Assert.False(drone.moving);
        Assert.Equal(tower.deployment_pos, drone.logical_pos);
        // Once there it keeps circling: its offset changes over time but stays within about ±57.3
        // by ±14.4 of the waypoint.
        Vector3 offset = drone.offset;
        Wait(1.0f);
        Assert.NotEqual(offset, drone.offset);
        Assert.InRange(drone.offset.x, -57.3f, 57.3f);
        Assert.InRange(drone.offset.y, -14.4f, 14.4f);
    }

    [Fact]
    public void Scavenger_Drone_Closes_In_On_A_Robot_In_Range_And_Shoots_It()
    {
        Host.Start();
        Random.seed = 2;
        ARM_Tower_Scavengers tower = Build_Scavengers();
        ARM_Drone_Scavenger drone = (ARM_Drone_Scavenger)tower.trooper_list[0];
        // A minimum range of 50 is expected to keep the drone off the robot at (-200, 20), and
        // mod_damage is raised for the shots.
        tower.special_min_range = 50.0f;
        tower.mod_damage = 2.0f;
        ARM_Robot too_close = Robot(-200, 20, 100, 0, 0);
        ARM_Robot robot = Robot(-100, 0, 100, 0, 0);

        Wait(5.0f);

        Assert.Same(robot, drone.target);
        Assert.Equal(robot.logical_pos, drone.logical_pos);
        // The hp loss must be a whole multiple of 3, at least 3 and at most 99, so at least one
        // hit landed and the robot survived.
        Assert.InRange(robot.hp, 1.0f, 97.0f);
        Assert.Equal(0.0f, (100.0f - robot.hp) % 3.0f);
        Assert.Equal(100.0f, too_close.hp);
    }

    [Fact]
    public void Scavenger_Drone_Throws_A_Charge_Every_Detonation_Reload()
    {
        Host.Start();
        Random.seed = 4;
        ARM_Tower_Scavengers tower = Build_Scavengers();
        ARM_Drone_Scavenger drone = (ARM_Drone_Scavenger)tower.trooper_list[0];
        tower.upgrade_detonation_charges = true;
        Robot(-100, 0, 1000, 0, 0);

        List<float> thrown = new List<float>();
        HashSet<ARM_Bullet> seen = new HashSet<ARM_Bullet>();
        // Steps 36 seconds frame by frame, 1080 frames in all, and records the time each new
        // charge first appears. The HashSet keeps a charge that stays on screen across frames from
        // being counted twice.
        for (int frame = 0; frame < 36 * 30; frame++)
        {
            Player_Loop.Step(Host.FRAME);
            foreach (ARM_Bullet charge in Objects<ARM_Bullet>("projectile_scavenger_detonation_charge"))
            {
                if (seen.Add(charge))
                {
                    thrown.Add(frame * Host.FRAME);
                }
            }
        }

        // Three charges appear in 36 seconds: the first within 4 seconds after one reload period,
        // then one every detcharges_reload plus at most 0.1 seconds.
        Assert.Equal(3, thrown.Count);
        Assert.InRange(thrown[0], drone.detcharges_reload, drone.detcharges_reload + 4.0f);
        Assert.InRange(thrown[1] - thrown[0], drone.detcharges_reload, drone.detcharges_reload + 0.1f);
        Assert.InRange(thrown[2] - thrown[1], drone.detcharges_reload, drone.detcharges_reload + 0.1f);
    }

    [Fact]
    public void Shields_Shelter_A_Robot_From_Fire_Until_They_Are_Gone()
    {
        Host.Start();
        // 0.1 shields stand between the robot and a phosphor centred on it.
        ARM_Robot robot = Robot(0, 0, 50, 0, 0.1f);
        Effect<ARM_Effect_Phosphor>(Vector3.zero);

        // Two frames drain the shields to 0 without igniting the robot; the third frame sets it on
        // fire with a fire_amount of 1.
        Wait(2 * Host.FRAME);
        Assert.Equal(0.0f, robot.shields);
        Assert.False(robot.is_on_fire);

        Player_Loop.Step(Host.FRAME);
        Assert.True(robot.is_on_fire);
        Assert.Equal(1.0f, robot.fire_amount);
    }

    [Fact]
    public void Closest_Enemy_Target_Keeps_Within_Min_And_Max_Range()
    {
        Game_Manager gm = Host.Start();
        // Robots stand 30, 120 and 80 units from the origin, and a fourth 200 units away, beyond
        // every range used.
        ARM_Robot at_30 = Robot(30, 0, 10, 0, 0);
        ARM_Robot at_120 = Robot(0, -120, 10, 0, 0);
        ARM_Robot at_80 = Robot(-80, 0, 10, 0, 0);
        Robot(0, 200, 10, 0, 0);
        Player_Loop.Step(Host.FRAME);

        // A minimum range of 0 picks the nearest robot, at 30. A minimum of 50 skips it, and
        // passing at_80 as the robot to skip leaves at_120. With both bounds at 120, the robot at
        // exactly 120 is found, so both bounds are inclusive.
        Assert.Same(at_30, gm.level.Get_Closest_Enemy_Target(Vector3.zero, 150, 0, true, null));
        Assert.Same(at_80, gm.level.Get_Closest_Enemy_Target(Vector3.zero, 150, 50, true, null));
        Assert.Same(at_120, gm.level.Get_Closest_Enemy_Target(Vector3.zero, 150, 50, true, at_80));
        Assert.Same(at_120, gm.level.Get_Closest_Enemy_Target(Vector3.zero, 120, 120, true, null));
        // Nothing lies between 50 and 70, so the result is null.
        Assert.Null(gm.level.Get_Closest_Enemy_Target(Vector3.zero, 70, 50, true, null));
        Assert.Equal(3, gm.level.Get_Robots_In_Range(Vector3.zero, 120, true).Count);
    }

    [Fact]
    public void Damage_Takes_Shields_Then_Armour_Then_Hp_And_Kills_At_Zero()
    {
        Game_Manager gm = Host.Start();
        ARM_Robot robot = Robot(0, 0, 10, 5, 5);
        Player_Loop.Step(Host.FRAME);

        // 2 shield damage leaves 3 shields. 4 normal damage takes those 3 and then 1 armour, so hp
        // is untouched and the armour bar appears.
        robot.Take_Shield_Damage(2);
        robot.Take_Damage(4);
        Assert.Equal(new[] { 0.0f, 4.0f, 10.0f }, new[] { robot.shields, robot.armour, robot.hp });
        Assert.True(Bar(robot, "Sprite_armour_bar").renderer.enabled);

        // 7 damage takes the last 4 armour and 3 hp. Shield damage with no shields left changes
        // nothing.
        robot.Take_Damage(7);
        robot.Take_Shield_Damage(5);
        Assert.Equal(new[] { 0.0f, 0.0f, 7.0f }, new[] { robot.shields, robot.armour, robot.hp });
        Assert.Contains(robot, gm.level.robot_list);

        // Overkill clamps hp at 0, marks the robot dead, removes it from robot_list and destroys
        // it, which the null comparison shows.
        robot.Take_Damage(20);
        Assert.Equal(0.0f, robot.hp);
        Assert.True(robot.is_dead);
        Assert.DoesNotContain(robot, gm.level.robot_list);
        Assert.True(robot == null);
    }

    [Fact]
    public void Trooper_Shoots_A_Spread_Of_Bullets_That_Hit_Or_Vanish()
    {
        Host.Start();
        Random.seed = 5;
        ARM_Robot robot = Robot(100, 0, 10, 0, 0);
        // A bare trooper with a fire sound, three bullets per shot and a 40-degree random spread.
        ARM_Trooper trooper = new GameObject("trooper").AddComponent<ARM_Trooper>();
        trooper.sfx_fire = "marine_fire";
        trooper.bullet_amount = 3;
        trooper.bullet_angle_random = 40.0f;
        Player_Loop.Step(Host.FRAME);

        // Shoot plays the fire sound and spawns three bullets, each aimed at a point 100 units
        // away within ±20 degrees of the robot, half the spread. Not all three aim at the same
        // height.
        string output = Host.Capture(() => trooper.Shoot(robot));

        Assert.Contains("sound: marine_fire", output);
        List<ARM_Bullet> bullets = Objects<ARM_Bullet>("bullet");
        Assert.Equal(3, bullets.Count);
        Assert.All(bullets, b =>
        {
            Assert.Equal(100.0f, Game_Funcs.Range(b.logical_pos, b.target_pos), 3);
            Assert.InRange(Mathf.Abs(b.target_pos.y), 0.0f, Mathf.Sin(20.0f * Mathf.Deg2Rad) * 100.0f);
        });
        Assert.True(bullets.Select(b => b.target_pos.y).Distinct().Count() > 1);
        // Half a second later all three have hit and vanished, taking 1 hp each: 10 down to 7.
        Wait(0.5f);
        Assert.Equal(7.0f, robot.hp);
        Assert.Empty(Objects<ARM_Bullet>("bullet"));

        // Bullets whose target died in flight still vanish within half a second.
        trooper.Shoot(robot);
        robot.Take_Damage(100);
        Wait(0.5f);
        Assert.Empty(Objects<ARM_Bullet>("bullet"));

        trooper.bullet_name = "laser";
        // With an unknown bullet_name, Shoot reports the missing Projectiles/laser resource as an
        // error, even with a null target.
        Assert.Contains("error: Unable to load Projectiles/laser", Host.Capture(() => trooper.Shoot(null)));
    }
}
