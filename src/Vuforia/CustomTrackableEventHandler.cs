/*
 * Shows or hides all renderers and audio sources under a Vuforia trackable as its tracking status
 * changes, and records the result in isFound. Start registers this handler with the
 * TrackableBehaviour on the same GameObject; detected, tracked and extended-tracked count as
 * found, any other status as lost. The found and lost methods are public, so another handler can
 * drive them.
 */
using UnityEngine;

namespace Vuforia
{
	public class CustomTrackableEventHandler : MonoBehaviour,ITrackableEventHandler
	{
		
		public bool isFound;
		
		private TrackableBehaviour mTrackableBehaviour;
		void Start()
		{
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			// Without a TrackableBehaviour here the handler is never registered and
			// getTrackableBehavior returns null.
			if (mTrackableBehaviour)
			{
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
			}
		}
		
		public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
		{
			if( newStatus == TrackableBehaviour.Status.DETECTED ||
			   newStatus == TrackableBehaviour.Status.TRACKED ||
			   newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED )
			{					
				OnTrackingFound();
			}
			else
			{
				OnTrackingLost();
			}
		}
		
		public TrackableBehaviour getTrackableBehavior()
		{
			return mTrackableBehaviour;
		}
		
		public void OnTrackingFound()
		{
			isFound = true;

			// Passing true includes inactive children, so content under disabled objects is
			// switched too.
			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
			AudioSource[] audioComponents = GetComponentsInChildren<AudioSource>(true);

			// Enable rendering:
			foreach (Renderer component in rendererComponents)
				component.enabled = true;

			// Enable audio:
			foreach (AudioSource component in audioComponents)
				component.enabled = true;

			
			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
		}
		
		
		public void OnTrackingLost()
		{
			isFound = false;

			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
			AudioSource[] audioComponents = GetComponentsInChildren<AudioSource>(true);
			
			// Disable rendering:
			foreach (Renderer component in rendererComponents)
				component.enabled = false;
			
			// Disable audio:
			foreach (AudioSource component in audioComponents)
				component.enabled = false;
			
			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		}
		
	}
}
