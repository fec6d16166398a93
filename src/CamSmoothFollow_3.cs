using UnityEngine;

/// <summary>
/// Eases the camera to a point behind and above the target, further out than CamSmoothFollow.
/// </summary>
public class CamSmoothFollow_3 : MonoBehaviour {

    public Transform target;
    public float distance = 20f;
    public float height = 10f;
    public float damping = 3f;

    void LateUpdate () {
        if (target == null) {
            return;
        }
        transform.position = Vector3.Lerp(transform.position, CamSmoothFollow.Behind(target, distance, height), damping * Time.deltaTime);
        transform.rotation = target.rotation;
    }
}
