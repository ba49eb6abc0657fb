/*
 * Holds one R value read from the file: its index and depth.
 */
namespace LandXMLLib.XMLClasses.Redx
{
    public class RainDrop
    {

        public int RainIndex { get; set; }

        public double RainDepth { get; set; }
    }
}
