/*
 * Defines the Ease modes and turns the object 100 degrees per second around world Y.
 */
using UnityEngine;

public enum Ease {None, In, Out, InOut};

public class Rotate : MonoBehaviour 
{
	Vector3 angle = new Vector3();
	
	void Start()
	{
		angle = transform.eulerAngles;
	}
	
	void Update()
	{
		angle.y += Time.deltaTime * 100f;		
		transform.eulerAngles = angle;	
	}
}
