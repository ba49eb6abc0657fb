namespace VectorTiling
{
    public sealed partial class Tile
    {
        /// <summary>
        /// Adds a finished layer to the tile.
        /// </summary>
        public void AddLayers(Types.Layer layer)
        {
            Layers.Add(layer);
        }
    }
}
