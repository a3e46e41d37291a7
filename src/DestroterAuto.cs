/*
 * Destroys its game object timeOut seconds after each enable, optionally detaching children first;
 * disabling cancels the pending destroy.
 */
using UnityEngine;

public class DestroterAuto : MonoBehaviour
{
	public bool detachChildren;
	public bool isProjector;
	public float timeOut = 60f;


	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnEnable()
	{		
		Invoke("DestroyNow", timeOut);
	}

	void OnDisable()
	{
		CancelInvoke ();
	}

	void DestroyNow ()
	{
		if (detachChildren) transform.DetachChildren();
		Destroy(gameObject);
	}
}
