/*
 * Toggles the animator's Run bool whenever the P key is released, writing it every frame.
 */
using ControlFreak2;
using UnityEngine;

public class MyTestZombie : MonoBehaviour 
{
	public Animator zbanim;
	public bool isrun;

	void Start () 
	{
		zbanim = GetComponent<Animator> ();
	}

	void Update () {
		if (CF2Input.GetKeyUp (KeyCode.P)) 
		{
			isrun = !isrun;
		}
		 
		zbanim.SetBool ("Run", isrun);

	}
}
