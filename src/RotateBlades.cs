using UnityEngine;

public class RotateBlades : MonoBehaviour
{
	public Vector3 axis;
	public float rotateSpeed;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns by axis times rotateSpeed degrees per second, in local space.
		transform.Rotate(axis*Time.deltaTime*rotateSpeed);
	}
}
