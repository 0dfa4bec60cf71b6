/*
 * Thin static wrappers that send messages and errors to Unity's console log.
 */
using UnityEngine;

public class Log
{
    public static void Message(string s)
    {
        Debug.Log(s);
    }

    public static void Error(string s)
    {
        Debug.LogError(s);
    }
}
