namespace TeltaTro.GeoObjectDocWrapper
{
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A callback interface for providing notifications to customized layers intended for user drawing.
    /// </summary>
    internal partial interface IUserDrawLayerWrapper 
    {
        /// <summary>
        /// Notification called before the custom layer draw request takes place.
        /// </summary>
        void BeginDraw();

        /// <summary>
        /// Notification called after the custom layer draw request takes place.
        /// </summary>
        void EndDraw();
        
        /// <summary>
        /// Draw. 
        /// </summary>
        /// <param name="pGraphics">A System.Drawing.Graphics object on which to draw.</param>
        /// <param name="x1">The left coordinate of the update rectangle.</param>
        /// <param name="y1">The top coordinate of the update rectangle.</param>
        /// <param name="x2">The right coordinate of the update rectangle.</param>
        /// <param name="y2">The bottom coordinate of the update rectangle.</param>
        /// <param name="bPrinting">True if the operation is printing, false if drawing to the screen.</param>
        void Draw(Graphics pGraphics, int x1, int y1, int x2, int y2, [MarshalAs(UnmanagedType.U1)] bool bPrinting);
        
        /// <summary>
        /// Notification called when the layer is scrolled within the view.
        /// </summary>
        /// <param name="offsetX">The x offset in Pixels</param>
        /// <param name="offsetY">The y offset in Pixels</param>
        void OnScrolled(int offsetX, int offsetY);
    }
}
