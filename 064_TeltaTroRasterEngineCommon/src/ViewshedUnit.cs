/*
 * Pairs a unit code with a flag saying whether it is given. It starts unset, with Meters.
 */
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public class ViewshedUnit
    {
        public bool Specify;
        public TeltaTroUnitCode Units;

        public ViewshedUnit()
        {
            this.Specify = false;
            this.Units = TeltaTroUnitCode.Meters;
        }
    }
}
