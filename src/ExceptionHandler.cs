/*
 * Static helpers that write a message to the Unity console: three levels log as errors, and
 * HandleWarn logs as plain output.
 */
using UnityEngine;


public class ExceptionHandler
{


    public static void HandleNormalException(string info)
    {
        Debug.LogError(info);
    }

    public static void HandleWorseException(string info)
    {
        Debug.LogError(info);
    }

    public static void HandleImpossible(string info)
    {
        Debug.LogError(info);
    }

    public static void HandleWarn(string info)
    {
        Debug.Log(info);
    }
}
