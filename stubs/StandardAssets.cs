// Stand-in for Unity's Standard Assets: CrossPlatformInputManager hands on to Input, and
// CarUserControl drives no car here (the scripts only switch it on and off).
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name)
        {
            return Input.GetAxis(name);
        }
    }
}

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarUserControl : MonoBehaviour
    {
    }
}
