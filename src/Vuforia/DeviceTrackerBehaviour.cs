/*
 * Concrete component that exposes the abstract device tracker behaviour with nothing added.
 */
namespace Vuforia
{
    public class DeviceTrackerBehaviour : DeviceTrackerAbstractBehaviour
    {
    }
}
