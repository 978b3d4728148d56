/*
 * Holds a single static finished flag, reachable without any instance.
 */
using UnityEngine;

public class ch1Finish
{
    public static bool finished;
}
