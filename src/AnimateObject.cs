using UnityEngine;
using System.Collections;

/// <summary>
/// This class will animate a Quaternion or Vector3 transform object of the parent GameObject over a span of time with respect to transform values set.
/// </summary>

public class AnimateObject : MonoBehaviour 
{
	/// <summary>
	/// Animating object only if the specified quaternion or vector3 is not 0.
	/// Set Quaternion, Vector3 or both values. 
	/// If set to Quaternion it will animate the rotation of the object,
	/// for the Vector3 it will animate the position or scale.
	/// </summary>
	
	[Tooltip ("The object will animate its position to this offset.")]
	public Vector3 offsetLocalPosition = Vector3.zero;
	
	/// <summary>
	/// Given in Euler degrees and added to the current angles when the animation starts.
	/// </summary>
	[Tooltip ("The object will animate its rotation to this offset.")]
	public Vector3 offsetLocalRotation = Vector3.zero;
	
	/// <summary>
	/// The offset is added, not multiplied: a scale of (1,1,1) with an offset of (0.5,0.5,0.5) ends
	/// at (1.5,1.5,1.5).
	/// </summary>
	[Tooltip ("The object will animate its scale to this offset.")]
	public Vector3 offsetLocalScale = Vector3.zero;
	
	// Animation duration in seconds.
	[Tooltip ("Animation duration in seconds.")]
	public float duration = 1f;
	
	// Amount of times per second to update the animation position/scale.
	[Tooltip ("FPS of the animation.")]
	public float fps = 60f;
	
	// Set to ease in or out or both when animating object over duration.
	public Ease easing;
	
	//Finished Animating flag, this flag will be set when object finished animating.
	public bool finishedAnimating{ get; private set; }
	
	//Is GameObject currently animating, flag will be set to true if object currently animating.
	public bool isAnimating{ get; private set; }
	
	// Seconds between animation updates.
	private float updateInterval;
	
	// Initial transform values.
	private Quaternion origRot;
	
	// Initial transform  values.
	private Vector3 origPos;
	
	// Initial scale value.
	private Vector3 origScale;
	
	// Initial position value
	private Vector2 origAnchorPos;
	
	/// <summary>
	/// Gets animation values, rounds fps to get seconds value.
	/// </summary>
	
	void Awake()
	{
		// Set seconds based on FPS.
		updateInterval = 1.0f / fps;
		
		// Casting a plain Transform throws, so the catch branch saves local position, rotation and
		// scale. A RectTransform saves only its anchored position.
		try
		{
			RectTransform rectTransform = (RectTransform)transform;
			if(rectTransform != null)
			{
				origAnchorPos = rectTransform.anchoredPosition;
			}
		}
		catch
		{
			// Get initial scale/pos/rot.
			origPos = gameObject.transform.localPosition;
			origRot = gameObject.transform.localRotation;
			origScale = gameObject.transform.localScale;
		}
	}
	
	/// <summary>
	/// Stops all animations and resets to original transform.
	/// </summary>
	
	public void OnDisable()
	{
		// Animations shouldn't run while panel manager is off
		if(isAnimating)
		{	
			// Runs only while an animation is in progress, so a finished animation keeps its end
			// pose when disabled.
			resetToOriginalTransform();
		}
	}
	
	/// <summary>
	/// Resets the transform to the original saved position, rotation and scale.
	/// </summary>
	
	[ContextMenu ("Reset to Original Transform")]
	public void resetToOriginalTransform()
	{
		// Stop all animations.
		StopAllCoroutines();
		
		// Flags.
		isAnimating = false;
		// Both flags are cleared, so a reset object reads as neither animating nor finished.
		finishedAnimating = false;
		
		try
		{
			// Uses the same split as Awake: a RectTransform gets back only its anchored position,
			// and other transforms get back position, rotation and scale.
			RectTransform rectTransform = (RectTransform)transform;
			if(rectTransform != null)
			{
				rectTransform.anchoredPosition = origAnchorPos;
			}
		}
		catch
		{
			// Revert back to original values.
			transform.localPosition = origPos;
			transform.localRotation = origRot;
			transform.localScale = origScale;
		}
	}
	
	/// <summary>
	/// Starts the local animation of the gameObject, animating position, rotation or scale.
	/// </summary>
	
	[ContextMenu ("Start Animation")]
	public void startLocalAnimation()
	{
		// Flags.
		finishedAnimating = false;
		// Targets are offsets from the current transform, not from the saved original, so each
		// call moves the object further. A position of (0,0,0) with an offset of (0,100,0) goes to
		// (0,100,0), then to (0,200,0) on the next call.
		isAnimating = true;
		
		// Time.
		float startTime = Time.time;
		
		// Get initial scale/pos/rot.
		Vector3 localBeginPos = transform.localPosition;
		Quaternion localBeginRot = transform.localRotation;
		Vector3 localBeginScale = transform.localScale;
		
		// Set target scale/pos/rot.
		Vector3 localTargetPos = transform.localPosition + offsetLocalPosition;
		// The rotation offset is added in Euler space before the value is turned back into a
		// quaternion.
		Quaternion localTargetRot = Quaternion.Euler(transform.localRotation.eulerAngles + offsetLocalRotation);
		Vector3 localTargetScale = transform.localScale + offsetLocalScale;
		
		// Start animation.
		if(gameObject.activeInHierarchy)
			StartCoroutine(waitAndAnimate(localBeginPos, localBeginRot, localBeginScale, localTargetPos, localTargetRot, localTargetScale, startTime));
	}
	
	/// <summary>
	/// Coroutine to Animate the object over hte duration while changing the transform values to the target position, rotation and scale.
	/// The animate coroutine will occur until a given time (duration) is up.
	/// </summary>
	/// <param name="beginPosition">Begin position.</param>
	/// <param name="beginRotation">Begin rotation.</param>
	/// <param name="beginScale">Begin scale.</param>
	/// <param name="endPosition">End position.</param>
	/// <param name="endRotation">End rotation.</param>
	/// <param name="endScale">End scale.</param>
	/// <param name="startTime">Start time.</param>
	
	private IEnumerator waitAndAnimate(Vector3 beginPosition, Quaternion beginRotation, 
	                                   Vector3 beginScale, Vector3 endPosition, Quaternion endRotation, 
	                                   Vector3 endScale, float startTime)
	{
		// Get animation lerp time.
		float time = ((Time.time - startTime) / duration);
		
		// Make sure animation doesn't go over set time.
		if(time > 1f)
			time = 1f;
		
		// Animate transform.
		setTransform(beginPosition, beginRotation, beginScale, endPosition, endRotation, endScale, time);
		
		// Limit updates based on FPS.
		yield return new WaitForSeconds(updateInterval);
		
		// If still needs animating, keep going.
		if(time < 1f)
		{
			// Keep Animating till animation time has passed.
			if(gameObject.activeInHierarchy)
				StartCoroutine(waitAndAnimate(beginPosition, beginRotation, 
				                              beginScale, endPosition, endRotation, 
				                              endScale, startTime));
		}
		else
		{
			// Animation is complete, set flags.
			Debug.Log("Finished animating " + name);
			// Reached only after a step with time clamped to exactly 1 has been applied, so the
			// object rests on the target values. A duration of 1 at 60 fps takes roughly 60 steps.
			finishedAnimating = true;
			isAnimating = false;
		}
	}
	
	/// <summary>
	/// Sets the local transform based on the easing.
	/// </summary>
	/// <param name="beginPosition">Begin position.</param>
	/// <param name="beginRotation">Begin rotation.</param>
	/// <param name="beginScale">Begin Scale.</param>
	/// <param name="endPosition">End position.</param>
	/// <param name="endRotation">End rotation.</param>
	/// <param name="endScale">End scale.</param>
	/// <param name="time">Time.</param>
	
	private void setTransform(Vector3 beginPosition, Quaternion beginRotation, 
	                          Vector3 beginScale, Vector3 endPosition, Quaternion endRotation, 
	                          Vector3 endScale, float time)
	{
		// Translate based on easing.
		if(easing == Ease.None)
		{
			// No easing.
			transform.localPosition = Vector3.Lerp(beginPosition, endPosition, time);
			// Linear: progress equals time.
			transform.localRotation = Quaternion.Slerp(beginRotation, endRotation, time);
			transform.localScale = Vector3.Lerp(beginScale, endScale, time);
		}
		else if(easing == Ease.In)
		{
			// Ease in.
			transform.localPosition = Vector3.Lerp(beginPosition, 
			                                       Vector3.Lerp(beginPosition, endPosition, time), time);
			
			// Blending from the start to a partial blend gives progress of t squared, so at t =
			// 0.5 the object is 25% of the way. Position, rotation and scale all follow this
			// curve.
			transform.localRotation = Quaternion.Slerp(beginRotation, 
			                                           Quaternion.Slerp(beginRotation, endRotation, time), time);
			
			transform.localScale = Vector3.Lerp(beginScale, 
			                                    Vector3.Lerp(beginScale, endScale, time), time);
		}
		else if(easing == Ease.Out)
		{
			// Ease out.
			transform.localPosition = Vector3.Lerp(Vector3.Lerp(beginPosition, endPosition, time), 
			                                       endPosition, time);
			
			// Blending from a partial blend toward the end gives progress of 2t − t², so at t =
			// 0.5 the object is 75% of the way.
			transform.localRotation = Quaternion.Slerp(Quaternion.Slerp(beginRotation, endRotation, time), 
			                                           endRotation, time);
			
			transform.localScale = Vector3.Lerp(Vector3.Lerp(beginScale, endScale, time), 
			                                    endScale, time);
		}
		else if(easing == Ease.InOut)
		{
			// Ease in and out.
			transform.localPosition = Vector3.Lerp(Vector3.Lerp(beginPosition, Vector3.Lerp(beginPosition, endPosition, time), time), 
			                                       Vector3.Lerp(Vector3.Lerp(beginPosition, endPosition, time), endPosition, time), time);
			
			// Blending the ease-in curve into the ease-out curve gives progress of 3t² − 2t³, so at
			// t = 0.5 the object is half way, moving slowly at both ends.
			transform.localRotation = Quaternion.Slerp(Quaternion.Slerp(beginRotation, Quaternion.Slerp(beginRotation, endRotation, time), time), 
			                                           Quaternion.Slerp(Quaternion.Slerp(beginRotation, endRotation, time), endRotation, time), time);
			
			transform.localScale = Vector3.Lerp(Vector3.Lerp(beginScale, Vector3.Lerp(beginScale, endScale, time), time), 
			                                    Vector3.Lerp(Vector3.Lerp(beginScale, endScale, time), endScale, time), time);
		}
	}
}
