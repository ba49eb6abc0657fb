/*
 * Holds one P entry: its index, its duration and the R values read under it.
 */
namespace LandXMLLib.XMLClasses.Redx
{
    public class RainfallData
    {

        public int RainfallDataIndex { get; set; }

        public int RainfallDuration { get; set; }

        public RainDrop[] RainDrops { get; set; }

    }
}
