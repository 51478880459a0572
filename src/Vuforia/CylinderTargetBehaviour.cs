using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Implementation of the CylinderTargetAbstractBehaviour class.
    /// </summary>
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {
    }
}
