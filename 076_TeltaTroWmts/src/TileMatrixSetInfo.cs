using System.Collections.Generic;

namespace TeltaTro.Wmts
{
    /// <summary>
    /// Stores the tile matrix set definition
    /// </summary>
    internal class TileMatrixSetInfo : IWmtsTileMatrixSet
    {
        /// <summary>
        /// Returns the title of the tile matrix set
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The identifier of the tile matrix set. Progammatically,
        /// this is the value by which a tile matrix set is referred.
        /// Example could be 6974
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Returns the EPSG code of the coordinate system
        /// </summary>
        public string EpsgCode { get; set; }

        /// <summary>
        /// Returns the bounding box
        /// </summary>
        public BoundsExtent Extent { get; set; }

        /// <summary>
        /// Abstract information of the tile matrix set
        /// </summary>
        public string Abstract { get; set; }

        /// <summary>
        /// List of matrices defined
        /// </summary>
        public IEnumerable<IWmtsTileMatrix> Matrices { get; set; }
        /// <summary>
        /// True once the TopLeftCorner axes of all matrices have been swapped.
        /// </summary>
        internal bool ChangedCoordinateOrder { get; set; }

        /// <summary>
        /// Swaps only when not already swapped. Auto swaps only if FlipAxis says the EPSG code
        /// needs it; On always swaps. Since the flag only goes from false to true, repeated calls
        /// never swap back. The MapPoints are changed in place, so for example (X=-180, Y=90)
        /// becomes (X=90, Y=-180) for every holder of that point.
        /// </summary>
        internal void OverrideCoordinateOrder(WmtsOverrideCoordinateOrderSetting overrideCoordinateOrder)
        {
            if ((overrideCoordinateOrder == WmtsOverrideCoordinateOrderSetting.Auto && WmtsCSysInfo.FlipAxis("EPSG:" + EpsgCode) && !ChangedCoordinateOrder) ||
                (overrideCoordinateOrder == WmtsOverrideCoordinateOrderSetting.On && !ChangedCoordinateOrder))
            {
                foreach (IWmtsTileMatrix item in Matrices)
                {
                    double td = item.TopLeftCorner.X;
                    item.TopLeftCorner.X = item.TopLeftCorner.Y;
                    item.TopLeftCorner.Y = td;
                }
                // The guard above ensures the flag is false here, so this always sets it to true.
                ChangedCoordinateOrder = !ChangedCoordinateOrder;
            }
        }
    }
}
