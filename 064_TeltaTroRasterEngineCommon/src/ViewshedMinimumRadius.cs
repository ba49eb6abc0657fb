/*
 * Pairs a minimum radius with a flag saying whether it applies. By default the flag is off and the
 * radius is 0, and giving a radius turns the flag on.
 */
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public class ViewshedMinimumRadius
    {
        public bool UseMinimumRadius;
        public double MinimumRadius;

        public ViewshedMinimumRadius()
        {
            this.UseMinimumRadius = false;
            this.MinimumRadius = 0.0;
        }

        public ViewshedMinimumRadius(double minimumRadius)
        {
            this.UseMinimumRadius = true;
            this.MinimumRadius = minimumRadius;
        }
    }
}
