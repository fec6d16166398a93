using UnityEngine;

/// <summary>
/// On each car. The active car's is Instance; it keeps where the car started the level, which is
/// where a revive puts it back.
/// </summary>
public class ResurgenceDate : MonoBehaviour {

    public static ResurgenceDate Instance;

    public Vector3 ResurrectionPosition;
    public Quaternion ResurrectionRotation;

    void Awake () {
        Instance = this;
    }

    // CarToPoint has placed the car at the level's start point by now.
    void Start () {
        ResurrectionPosition = transform.position;
        ResurrectionRotation = transform.rotation;
    }
}
