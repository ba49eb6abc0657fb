/*
 * Holds vertical angle limits and a flag saying whether they apply. Giving both angles turns the
 * flag on, and they are stored without checking that the minimum is below the maximum.
 */
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public class ViewshedVerticalAngles
    {
        public bool UseVerticalAngleLimits;
        public double MinimumVerticalAngle;
        public double MaximumVerticalAngle;

        public ViewshedVerticalAngles()
        {
            this.UseVerticalAngleLimits = false;
            // The defaults span -90 to 90, so turning on the limits without changing the angles
            // keeps that span.
            this.MinimumVerticalAngle = -90.0;
            this.MaximumVerticalAngle = 90.0;
        }

        public ViewshedVerticalAngles(double minimumVerticalAngle, double maximumVerticalAngle)
        {
            this.UseVerticalAngleLimits = true;
            this.MinimumVerticalAngle = minimumVerticalAngle;
            this.MaximumVerticalAngle = maximumVerticalAngle;
        }
    }
}
