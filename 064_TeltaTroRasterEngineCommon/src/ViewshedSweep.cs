/*
 * Pairs a sweep azimuth and angle with a use flag. By default the flag is off and both values are
 * 0, and giving the values turns the flag on.
 */
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public class ViewshedSweep
    {
        public bool UseSweep;
        public double Azimuth;
        public double Angle;

        public ViewshedSweep()
        {
            this.UseSweep = false;
            this.Azimuth = 0.0;
            this.Angle = 0.0;
        }

        public ViewshedSweep(double azimuth, double angle)
        {
            this.UseSweep = true;
            this.Azimuth = azimuth;
            this.Angle = angle;
        }
    }
}
