using UnityEngine;

/// <summary>
/// On the gas control; CarToPoint hands it the chosen car.
/// </summary>
public class StopCheck : MonoBehaviour {

    public Transform target;
}
