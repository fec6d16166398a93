using UnityEngine;

public class CarRoat : MonoBehaviour {

    public Transform CarPoint;
    public float RoatSpeed;

	// Use this for initialization
	void Start ()
	{
        CarPoint = this.transform.parent;
	}
	
	// Update is called once per frame
	void Update ()
	{
        transform.RotateAround(CarPoint.position, Vector3.up , RoatSpeed);
	}
}
