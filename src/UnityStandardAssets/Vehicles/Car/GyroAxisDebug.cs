/*
 * Logs the Horizontal and Vertical axes from the cross-platform input manager next to the same
 * axes from Unity's Input each frame, so the two can be compared.
 */
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
 public class GyroAxisDebug : MonoBehaviour
 {
  
  private void Start()
  {
  }
  
  
  private void Update()
  {
   float crossX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal");
   float crossY = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical");
   
   float normalX = Input.GetAxis ("Horizontal");
   float normalY = Input.GetAxis ("Vertical");
   
   Debug.Log (crossX+","+crossY+" | "+normalX+","+normalY);
  }
 }
}
