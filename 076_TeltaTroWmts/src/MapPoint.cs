/*
 * Holds an X/Y coordinate pair; after construction, only code in the same assembly can change
 * either value.
 */
namespace TeltaTro.Wmts {
    public class MapPoint {
        public double X { get; internal set; }

        public double Y { get; internal set; }

        public MapPoint(double dX, double dY) {
            X = dX;
            Y = dY;
        }

    }
}
