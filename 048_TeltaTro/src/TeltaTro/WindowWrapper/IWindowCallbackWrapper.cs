namespace TeltaTro.WindowWrapper
{
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This callback interface provides notifications to window views.
    /// </summary>
    public partial interface IWindowCallbackWrapper
    {
        /// <summary>
        /// Erase background.
        /// </summary>
        /// <param name="Graphic">The System.Drawing.Graphics object used before the view screen update.</param>
        /// <param name="x">The left coordinate of the rectangle needed to be updated.</param>
        /// <param name="y">The top coordinate of the rectangle needed to be updated.</param>
        /// <param name="w">The width of the rectangle needed to be updated.</param>
        /// <param name="h">The height of the rectangle needed to be updated.</param>
        /// <returns>True if background has been erased successfully, otherwise false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool EraseBackground(Graphics Graphic, int x, int y, int w, int h);

        /// <summary>
        /// Erase background.
        /// </summary>
        /// <param name="Graphic">The System.Drawing.Graphics object used before the view screen update.</param>
        /// <param name="Region">The System.Drawing.Region to be erased.Currently we don't take care of the region that's olumnized or rotated.</param>
        /// <returns>True if background has been erased successfully, otherwise false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool EraseBackground(Graphics Graphic, Region Region);

        /// <summary>
        /// Returns a System.Drawing.Region object indicating the screen update area.
        /// </summary>
        /// <param name="Graphic">The System.Drawing.Graphics object used before the view screen update.</param>
        /// <returns>
        /// System.Drawing.Region.
        /// </returns>
        Region OnBeginBlt(Graphics Graphic);

        /// <summary>
        /// Notification called before the view screen update.
        /// </summary>
        /// <param name="Graphic">The System.Drawing.Graphics object used before the view screen update.</param>
        void OnEndBlt(Graphics Graphic);
    }
}
