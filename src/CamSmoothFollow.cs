/*
 * Runs after each frame's movement, so the camera closes a share of the gap to its goal point and
 * then takes the target's rotation; CamSmoothFollow_3 reuses Behind.
 */
using UnityEngine;

/// <summary>
/// Eases the camera to a point behind and above the target.
/// </summary>
public class CamSmoothFollow : MonoBehaviour {

    public Transform target;
    public float distance = 10f;
    public float height = 5f;
    public float damping = 3f;

    void LateUpdate () {
        if (target == null) {
            return;
        }
        // The share is damping * deltaTime, so at 3 and 0.02 s the camera moves 6% of the way.
        transform.position = Vector3.Lerp(transform.position, Behind(target, distance, height), damping * Time.deltaTime);
        transform.rotation = target.rotation;
    }

    public static Vector3 Behind(Transform target, float distance, float height) {
        // For a target at the origin facing +z, distance 10 and height 5 give (0, 5, -10).
        return target.position - target.rotation * Vector3.forward * distance + Vector3.up * height;
    }
}
