/*
 * Pairs a refractivity value with a use flag. By default the flag is off and the value is 1.0, and
 * giving a value turns the flag on.
 */
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public class ViewshedRefractivity
    {
        public bool UseRefractivity;
        public double Refractivity;

        public ViewshedRefractivity()
        {
            this.UseRefractivity = false;
            this.Refractivity = 1.0;
        }

        public ViewshedRefractivity(double refractivity)
        {
            this.UseRefractivity = true;
            this.Refractivity = refractivity;
        }
    }
}
