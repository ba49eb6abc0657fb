/*
 * Serializable GIF generation setting that holds only the delay between frames, as an unsigned
 * integer.
 */
using System;

namespace TeltaTro.Types.Data
{
    [Serializable]
    public class GIFGenerateProperties
    {
        public uint DelayBetweenFrames { get; set; }
    }
}
