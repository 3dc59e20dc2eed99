/*
 * Declares a parameterless static DontDestroyOnLoad with an empty body.
 */
using UnityEngine;

public class LoadNoStop : Object
{
    public static void DontDestroyOnLoad()
    {
        
    }
}
