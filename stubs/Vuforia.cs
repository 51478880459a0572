// Stand-in for the Vuforia AR SDK. Camera tracking is a device and is not rebuilt: the host
// reports what the camera sees through TrackableBehaviour.OnTrackerUpdate.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public abstract class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

        public string TrackableName { get; set; }
        private Status status = Status.NOT_FOUND;
        public Status CurrentStatus { get { return status; } }
        private List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

        public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
        {
            handlers.Add(trackableEventHandler);
        }

        /// <summary>
        /// Host side: the camera's new status for this marker goes to every registered handler, in
        /// the order they registered, with the status before it.
        /// </summary>
        public void OnTrackerUpdate(Status newStatus)
        {
            Status previousStatus = status;
            status = newStatus;
            foreach (ITrackableEventHandler handler in handlers.ToArray())
                handler.OnTrackableStateChanged(previousStatus, newStatus);
        }
    }

    public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour
    {
    }

    public abstract class DeviceTrackerAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class DigitalEyewearAbstractBehaviour : MonoBehaviour
    {
    }
}
