/*
 * A serializable set of fog colour, ambient light and fog distances.
 */
using UnityEngine;

[System.Serializable]
public class CameraFogState {
    public Color fogcolor;
    public Color ambientLight;
    public float fogStartDistance;
    public float fogEndDistance;
}
