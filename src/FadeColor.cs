using UnityEngine;
using System.Collections;

public class FadeColor : MonoBehaviour
{
		// The target color to fade to.
		public Color color;
		
		// The material that the color will be changed to
		public Material targetMaterial;
		
		// Duration in seconds of color change.
		[Tooltip ("Fade duration in seconds.")]
		public float duration = 1f;
		
		// FPS of the fade animation.
		[Tooltip ("FPS of the fade animation.")]
		public int fps = 30;
		
		// Start Fade
		public void startFade()
		{
				// Time.
				float startTime = Time.time;
				
				// Start animation.
				StartCoroutine (waitAndFade (targetMaterial.color, color, startTime));
		}
		
		// Gradually transfers to faded color.
		private IEnumerator waitAndFade (Color startColor, Color endColor, float startTime)
		{
				
				// Time.
				float t = ((Time.time - startTime) / duration);
				
				// Set color.
				setColor (Color.Lerp (startColor, endColor, t));
				
				// Limit updates to only once per seconds/fps.
				yield return new WaitForSeconds (1f / fps);
				
				// If still visible keep checking.
				if (t < 1) {
						// t is not clamped, but Color.Lerp clamps it to 0–1, so the last step,
						// with t at 1 or more, lands exactly on the target color. With a duration
						// of 1 at 30 fps, steps come about every 0.033 seconds.
						StartCoroutine (waitAndFade (startColor, endColor, startTime));
				}
		}
		
		// Sets the color material to a specific color.
		private void setColor (Color newColor)
		{
			targetMaterial.color = newColor;
		}

		public void changeColor(){

			// Applies the target color at once, with no fade.
			targetMaterial.color = color;

		}
}
