using UnityEngine;

public class Game_Timer
{
    /// <summary>
    /// The frame's game time; 0 while the game is paused.
    /// </summary>
    public static float Get_Delta()
    {
        return Time.deltaTime;
    }
}
