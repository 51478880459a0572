/*
 * Concrete Vuforia digital eyewear behaviour with a lazily found static instance. Instance returns
 * the cached behaviour, and searches the scene whenever the cache is null.
 */
using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// Custom MonoBehaviour representing the Vuforia DigitalEyewear.
	/// </summary>
	public class DigitalEyewearBehaviour : DigitalEyewearAbstractBehaviour
	{
        #region PUBLIC_MEMBER_VARIABLES
        
        static public DigitalEyewearBehaviour Instance
        {
            get
            {
                // If no such object exists, the search runs again on each access.
                if( mDigitalEyewearBehaviour == null )
                {
                    mDigitalEyewearBehaviour = FindObjectOfType<DigitalEyewearBehaviour>();
                }
                return mDigitalEyewearBehaviour;
            }
        }

        #endregion // PUBLIC_MEMBER_VARIABLES

        #region PRIVATE_MEMBER_VARIABLES

        private static DigitalEyewearBehaviour mDigitalEyewearBehaviour = null;

        #endregion // PRIVATE_MEMBER_VARIABLES
    }
}
