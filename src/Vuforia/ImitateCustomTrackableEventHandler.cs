/*
 * Lets a second Vuforia target control the content of another target's
 * CustomTrackableEventHandler. When this target is found it shows that content; when this target
 * is lost, the content is hidden only if the other target is not being tracked either.
 */
using UnityEngine;

namespace Vuforia
{
	public class ImitateCustomTrackableEventHandler : MonoBehaviour,ITrackableEventHandler
	{
		
		/// <summary>
		/// Must be set, and its GameObject must hold a TrackableBehaviour, because the lost path
		/// reads that behaviour's status.
		/// </summary>
		public CustomTrackableEventHandler ImitateImageTarget;
		private TrackableBehaviour mTrackableBehaviour;
		void Start()
		{
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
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
				ImitateImageTarget.OnTrackingFound();
			}
			else
			{
				// The content stays while the imitated marker itself is still found.
				TrackableBehaviour.Status imitatedStatus = ImitateImageTarget.getTrackableBehavior().CurrentStatus;
				if( imitatedStatus != TrackableBehaviour.Status.DETECTED &&
				   imitatedStatus != TrackableBehaviour.Status.TRACKED &&
				   imitatedStatus != TrackableBehaviour.Status.EXTENDED_TRACKED )
				{
					ImitateImageTarget.OnTrackingLost();
				}
			}
		}
	}
}
