namespace TeltaTro.Wmts
{
    /// <summary>
    /// The rectangular extents of the tiles
    /// </summary>
    public class BoundsExtent
    {
        /// <summary>
        /// The lower corner of rectangle
        /// </summary>
        public MapPoint LowerCorner { get; internal set; }

        /// <summary>
        /// The upper corner of rectangle
        /// </summary>
        public MapPoint UpperCorner { get; internal set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lowerCorner">Lower corner of the rectangle</param>
        /// <param name="upperCorner">Upper corner of the rectangle</param>
        public BoundsExtent(MapPoint lowerCorner, MapPoint upperCorner)
        {
            // Corners are stored as given, with no ordering check. Either may be null when the
            // envelope had only one corner.
            LowerCorner = lowerCorner;
            UpperCorner = upperCorner;
        }
    }
}
