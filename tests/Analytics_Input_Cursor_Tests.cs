/*
 * Checks three small services: analytics events written to the console, the input component's
 * choice between touch and mouse movement, and the cursor singleton lookup. Console output is
 * caught with Host.Capture, so each expectation compares exact text. The input and cursor tests
 * first clear the scene with Player_Loop.Unload_Scene. The input test also zeroes Game_Input's
 * static fields, because those statics outlive the component and would otherwise carry values from
 * earlier tests.
 */
using System;
using UnityEngine;
using Xunit;

public class Analytics_Input_Cursor_Tests
{
    [Fact]
    public void Analytics_Events_Print_Their_Parameters_In_Order()
    {
        string output = Host.Capture(() =>
        {
            Game_Analytics.Victory("X", 2, 3);
            Game_Analytics.Upgrade_Bought("scanner", 1);
            Game_Analytics.Credits();
            // A null parameter value is expected to print as the word null, as the Hint line below
            // shows.
            Game_Analytics.Custom_Event("Hint", "seconds", null);
            // The decimal 3m is expected to print as 3. Receipt and signature are not passed, so
            // both print as null.
            Game_Analytics.Transaction("pack_1", 3m, "EUR");
        });

        // The empty last element makes string.Join end the expected text with a newline, which
        // matches the newline after the last printed event.
        string[] lines =
        {
            "analytics: Victory {level_name: X, level_num: 2, lives_left: 3}",
            "analytics: Upgrade_Bought {upgrade_name: scanner, upgrade_level: 1}",
            "analytics: 制作组\r\r\r\r {}",
            "analytics: Hint {seconds: null}",
            "analytics: transaction pack_1 3 EUR receipt null signature null",
            ""
        };
        Assert.Equal(string.Join(Environment.NewLine, lines), output);
    }

    [Fact]
    public void Input_Follows_Touch_Then_Ignores_Mouse_And_Without_Touch_Follows_Mouse()
    {
        Player_Loop.Unload_Scene();
        // Static input state survives Unload_Scene, so it is reset before a fresh Game_Input is
        // attached.
        Game_Input.touch_delta = Vector2.zero;
        Game_Input.mouse_delta = Vector2.zero;
        Game_Input.last_pos = Vector2.zero;
        new GameObject("input").AddComponent<Game_Input>();

        Touch touch = new Touch();
        touch.phase = TouchPhase.Moved;
        touch.position = new Vector2(10, 20);
        touch.deltaPosition = new Vector2(3, 4);
        // On the next step, a moved touch sets touch_delta from deltaPosition (3, 4) and last_pos
        // from position (10, 20).
        Input.Add_Touch(touch);
        Host.Capture(() => Player_Loop.Step(Host.FRAME));
        Assert.Equal(new Vector2(3, 4), Game_Input.touch_delta);
        Assert.Equal(new Vector2(10, 20), Game_Input.last_pos);

        // The same touch, now stationary, makes Get_Delta return zero, so a held finger gives no
        // movement.
        touch.phase = TouchPhase.Stationary;
        Input.Add_Touch(touch);
        Host.Capture(() => Player_Loop.Step(Host.FRAME));
        Assert.Equal(Vector2.zero, Game_Input.Get_Delta());

        // After touch input has been seen, a mouse move to (100, 100) is expected to change
        // neither last_pos nor mouse_delta.
        Input.Set_Mouse(new Vector3(100, 100, 0), false);
        Player_Loop.Step(Host.FRAME);
        Assert.Equal(new Vector2(10, 20), Game_Input.last_pos);
        Assert.Equal(Vector2.zero, Game_Input.mouse_delta);

        Player_Loop.Unload_Scene();
        new GameObject("input").AddComponent<Game_Input>();
        // A new component with no touch seen follows the mouse again. Moving from (40, 50) to (45,
        // 48) gives a mouse_delta of (5, -2).
        Input.Set_Mouse(new Vector3(40, 50, 0), false);
        Player_Loop.Step(Host.FRAME);
        Input.Set_Mouse(new Vector3(45, 48, 0), false);
        Player_Loop.Step(Host.FRAME);
        Assert.Equal(new Vector2(45, 48), Game_Input.last_pos);
        Assert.Equal(new Vector2(5, -2), Game_Input.mouse_delta);
        Assert.Equal(new Vector2(5, -2), Game_Input.Get_Delta());

        // As soon as a touch appears, Get_Delta reports zero again instead of the last mouse
        // delta.
        Input.Add_Touch(new Touch());
        Host.Capture(() => Player_Loop.Step(Host.FRAME));
        Assert.Equal(Vector2.zero, Game_Input.Get_Delta());
    }

    [Fact]
    public void Cursor_Is_Found_Kept_And_Missing_Logs_An_Error()
    {
        Player_Loop.Unload_Scene();
        Game_Cursor cursor = new GameObject("cursor").AddComponent<Game_Cursor>();
        // Two calls must return the same component, so the lookup result is kept and not replaced.
        Assert.Same(cursor, Game_Cursor.Get_Instance());
        Assert.Same(cursor, Game_Cursor.Get_Instance());

        Player_Loop.Unload_Scene();
        new GameObject("no_cursor");
        // found starts as the old cursor, so the assertion proves that Get_Instance itself
        // returned null. ReferenceEquals checks for a real null reference, not Unity's overloaded
        // comparison.
        Game_Cursor found = cursor;
        string output = Host.Capture(() => found = Game_Cursor.Get_Instance());
        Assert.True(ReferenceEquals(found, null));
        Assert.Contains("error: Unable to find Game_Cursor singleton instance", output);
    }
}
