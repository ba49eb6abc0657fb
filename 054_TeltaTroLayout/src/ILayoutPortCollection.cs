using System.Collections;
using System.Drawing;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Layout
{
	/// <summary>
	/// ILayoutPortCollection Interface
	/// <para>
	/// This interface specifies the methods that 
	/// must be implemented by a collection of layout ports.
	/// </para>
	/// </summary>
	public interface ILayoutPortCollection : IEnumerable
	{
		/// <summary>
		/// Test to see if current frame has an activation border
		/// </summary>
		/// <returns>true or false</returns>
		bool ActivePortHasActivationBorder { get; }

		/// <summary>
		/// Retrieves the PXL bounds of the currently active frame. If there is no active frame
		/// then it returns Rectangle.Empty
		/// <returns>A rectangle in Pixel coordinates specifying the area in the layout that contains
		/// the Feature</returns>
        /// </summary>
		System.Drawing.Rectangle ActivePortBounds { get; }

		/// <summary>
		/// Change the position and size of the port with the given key
		/// </summary>
		/// <param name="key">
		/// The key of the port where the dimension should be changed
		/// </param>
		/// <param name="rectBounds">
		/// The new rectangle bounds of the port, in pixels
		/// </param>
		void Reposition(string key, ref System.Drawing.Rectangle rectBounds);

		/// <summary>
		/// Removes the port from the collection
		/// </summary>
		/// <param name="key">
		/// The key of the port to remove
		/// </param>
		void Remove(string key);

		/// <summary>
		/// Checks to see whether the collection has the port
		/// with the given key
		/// </summary>
		/// <param name="key">
		/// The key of the port to check
		/// </param>
		bool Exists(string key);

		/// <summary>
		/// Retrieves the bounds of the port with the given key.
		/// <returns>A rectangle specifying the area in the layout that contains
		/// the Feature</returns>
        /// </summary>
        DRect Bounds(string key);

		/// <summary>
		/// A collection item that provides access to the member
		/// ports of this collection via their keys
		/// </summary>
		object this[string key] {get;}

		/// <summary>
		/// Disposes of the collection of ports and any resources 
		/// held by the collection or its member ports
		/// </summary>
		void Dispose();

		/// <summary>
		/// Renders the port with the given key to the display device, using the given Graphics
        /// object, at the given coordinates
        ///
        /// This method is only called if ActivePortHasActivationBorder = true
		/// </summary>
		/// <param name="key">
		/// The key of the port to render
		/// </param>
		/// <param name="graphic">
		/// The Graphics object to use when rendering
		/// </param>
		/// <param name="rectangle">
		/// The bounds of the port at the time of rendering
		/// </param>
		void DrawInactiveView(string key, Graphics graphic, ref System.Drawing.Rectangle rectangle, bool printing);

		/// <summary>
		/// Set the DPI for all ports contained in this collection
		/// 
		/// This method must be called if ActivePortHasActivationBorder = true
		/// </summary>
		/// <param name="dpi">
		/// The Dots per inch resolution of the host device</param>
		void SetDpiX(float dpi);

		/// <summary>
		/// Set the drawing attributes to be used when rendering the map
		/// defined by the port.  This method is used to set high quality rendering
		/// as well as rendering transparent layers.
		/// </summary>
		/// <param name="drawingAttributes">The drawing attributes to use</param>
		void SetDrawingAttributes(TeltaTro.Mapping.DrawingAttributes drawingAttributes);

        //These methods are used for setting and getting  frame styles in a layout.
        Style GetStyle(string key);
        /// <summary>
        /// Gets and sets frame styles by port key; LayoutFeature.Style routes frame items through
        /// these.
        /// </summary>
        void SetStyle(string key, Style style);

        /// <summary>
        /// Clear is called by LayoutFeatureCollection.Clear before table rows are removed.
        /// </summary>
        void Clear();
        /// <summary>
        /// Reports whether a Clear is currently in progress.
        /// </summary>
        bool Clearing {get;}
    }
}
