/*
 * Converts a position's height into an integer layer index that counts 0.1-unit steps downward
 * from height 25.
 */
using UnityEngine;

public static class layerHelper {

    private static float upper_lim_y = 25.0f;     //height corresponding to top of train
    private static float layer_resolution = 0.1f;

    public static int Get_Layer(Vector3 position){
        int layer = (int)((upper_lim_y - position.y)/layer_resolution);
        return layer;
    }
}
