/*
 * Declares two plain data holders. LongPoint is a pair of long coordinates that default to zero.
 * RasterTileData is a view model carrying a tile's position, size, index, image, and float and
 * byte arrays.
 */
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    public class LongPoint
    {
        public LongPoint()
        {
            this.X = 0;
            this.Y = 0;
        }

        public LongPoint(long x, long y)
        {
            this.X = x;
            this.Y = y;
        }

        public long X { get; set; }

        public long Y { get; set; }
    }


    public class RasterTileData : ViewModelBase, IDisposable
    {
        public long Left { get; set; }
        public long Top { get; set; }
        public ulong Width { get; set; }
        public ulong Height { get; set; }
        private System.Windows.Media.Imaging.BitmapImage tileImage;

        /// <summary>
        /// Only TileImage raises a change notification when set; the other properties change
        /// without notifying bound views.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage TileImage { get { return this.tileImage; } set { this.tileImage = value; this.NotifyPropertyChanged("TileImage"); } }
        public int Index { get; set; }

        public float[] Data { get; set; }

        public byte[] Valid { get; set; }

        /// <summary>
        /// Adds nothing beyond the base disposal.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
        }
    }
}
