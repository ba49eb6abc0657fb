/*
 * Holds an unsigned width and height, both zero by default, for display in a property grid.
 */
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    public class USize
    {
        public USize()
        {
            this.Width = 0;
            this.Height = 0;
        }

        public USize(ulong width, ulong height)
        {
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Browsable keeps Width visible in the grid. The Localized attributes receive the keys for
        /// its category, description and display name; Height uses the matching Height keys.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_GridSizeWidth_Description")]
        [LocalizedDisplayName("Info_GridSizeWidth")]
        public ulong Width { get; set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_GridSizeHeight_Description")]
        [LocalizedDisplayName("Info_GridSizeHeight")]
        public ulong Height { get; set; }
    }
}
