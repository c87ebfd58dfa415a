/*
 * Shares the player, a checkpoint position and a debug flag as static state.
 */
using UnityEngine;

public static class playerHelper {
    public static Player player;
    public static Vector3 checkpoint;
    
    public static bool debug = true;
}
