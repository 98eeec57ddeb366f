using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This class is used to visualize the video background
    /// </summary>
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {
    }
}
