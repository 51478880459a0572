/*
 * Concrete Vuforia cloud recognition behaviour adding nothing to its base.
 */
using UnityEngine;
using Vuforia;

namespace Vuforia
{
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}
