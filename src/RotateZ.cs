using UnityEngine;

public class RotateZ : MonoBehaviour 
{
		// Clockwise rotation speed in degrees per second.
		[Tooltip ("Clockwise rotation speed in degrees per second.")]
		public float speed = 360f;
	
		void Update () 
		{
				// The sign is negated so a positive speed turns the way the tooltip calls
				// clockwise. The default of 360 makes one full turn per second.
				transform.Rotate(0f, 0f, -speed * Time.deltaTime);
		}
}
