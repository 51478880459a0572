using UnityEngine;

public class RotateY : MonoBehaviour 
{
	// degrees per second
	public float speed;
	
	// Update is called once per frame
	void Update () 
	{
		// speed is in degrees per second around the local Y axis, so 90 gives a quarter turn each
		// second.
		transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}
