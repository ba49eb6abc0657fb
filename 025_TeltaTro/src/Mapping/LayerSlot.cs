namespace TeltaTro.Mapping
{
    /// <summary>
    /// Holds a layer together with its position information in a layer list.
    /// </summary>
    internal class LayerSlot
    {
        public IMapLayer layer = null;
        /// <summary>
        /// A position of -1 means the layer has no real place in the list yet; the search methods
        /// skip such slots.
        /// </summary>
        public int position = -1;
        public int count = 1;
        public int index = -1;

        public LayerSlot(IMapLayer layer)
        {
            this.layer = layer;
        }

        /// <summary>
        /// Finds the slot that holds the given layer.
        /// </summary>
        /// <returns>The matching slot, or null if none holds the layer.</returns>
        internal static LayerSlot GetSlot(LayerSlot[] slots, IMapLayer layer)
        {
            foreach (LayerSlot slot in slots)
            {
                // Matching is by reference, so an equal but distinct layer object is not found.
                if (object.ReferenceEquals(slot.layer, layer))
                {
                    return slot;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the position of the first slot after the given layer that has a real position.
        /// </summary>
        /// <returns>The position found, or -1.</returns>
        internal static int FindNextRealLayerPosition(LayerSlot[] slots, IMapLayer layer)
        {
            bool found = false;
            for (int i = 0; i < slots.Length; i++)
            {
                if (object.ReferenceEquals(slots[i].layer, layer))
                {
                    // Slots before the match are ignored, so with positions [3, -1, 5], searching
                    // from the second slot returns 5.
                    found = true;
                }
                else if (found && slots[i].position != -1)
                {
                    return slots[i].position;
                }
            }
            // Also returned when the layer is not in the array or no later slot has a real
            // position.
            return -1;
        }

        /// <summary>
        /// Finds the position of the first slot before the given layer that has a real position.
        /// </summary>
        /// <returns>The position found, or -1.</returns>
        internal static int FindPrevRealLayerPosition(LayerSlot[] slots, IMapLayer layer)
        {
            bool found = false;
            for (int i = slots.Length - 1; i >= 0; i--)
            {
                if (object.ReferenceEquals(slots[i].layer, layer))
                {
                    found = true;
                }
                else if (found && slots[i].position != -1)
                {
                    return slots[i].position;
                }
            }
            return -1;
        }
    }
}
