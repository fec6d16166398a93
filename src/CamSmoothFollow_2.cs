using UnityEngine;

/// <summary>
/// Puts the camera at the target, with the target's rotation.
/// </summary>
public class CamSmoothFollow_2 : MonoBehaviour {

    public Transform target;

    void LateUpdate () {
        if (target == null) {
            return;
        }
        transform.position = target.position;
        transform.rotation = target.rotation;
    }
}
