using System;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.MapBasic;
using TeltaTro.Windows;
using TeltaTro;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IMbEngine Interface.
    /// </summary>
	public interface IMbEngine
	{
        #region HWND Functions

        /// <summary>
        /// Allows you to get the window id of the window.
        /// Equal to FrontWindowID in Basic.
        /// Keep in mind that ID change from execution to execution.
        /// </summary>
        IntPtr FrontWindow { get; }

        /// <summary>
        /// Allows you to get the window id of the window. 
        /// Equal to WindowID(int) in MapBasic.
        /// Keep in mind that ID change from execution to execution.
        /// </summary>
        /// <param name="windowNum">the window number or index.</param>
        IntPtr WindowID(int windowNum);

        #endregion

        /// <summary>
        /// Allows you to get the amount of windows. Equal to NumWindows in Basic.
        /// </summary>
        int NumWindows { get; }

        /// <summary>
        /// Gets and sets the default distance unit. Same as Set Distance Y command.
        /// </summary>
        string DistanceUnit { get; set; }

        /// <summary>
        /// Gets and sets the default area unit. Same as Set Area Y command.
        /// </summary>
        string AreaUnit { get; set; }

        /// <summary>
        /// Gets and sets the paper unit. Same as Set Paper Units.
        /// </summary>
        string PaperUnit { get; set; }

        /// <summary>
        /// Gets and sets CoordSys settings. Same as Set CoordSys command in Basic.
        /// </summary>
        CoordSys CoordSys
		{
			// Reading this returns the coordinate system the engine currently uses for coordinates
			// it receives and returns.
			get; 
			// Assigning this has the same effect as a Set CoordSys command in a script: it changes
			// the default for later calls that are not tied to a particular window. A map window's
			// own CoordSys is set separately on that window.
			set;
		}

		/// <summary>
		/// CreateBrowseTask
		/// Creates the task used to browse a table.
		/// </summary>
        /// <param name="tableToBrowse"> name of the layer(which is a data-source table).</param>
		/// <returns>IBrowseTask</returns>
        IBrowseTask CreateBrowseTask(string tableToBrowse);

        /// <summary>
        /// Allows you to retrieve the front browserwindow.
        /// </summary>
        /// <returns></returns>
        IBrowserWindow GetFrontBrowserWindow();

        /// <summary>
        /// Allows you to retrieve a specific browserwindow defined by the windowID
        /// </summary>
        /// <param name="windowID">the windowID of the window.</param>
        /// <returns>returns an IBrowserWindow interface.</returns>
        IBrowserWindow GetBrowserWindow(IntPtr windowID);

		/// <summary>
		/// CreateLayoutTask
		/// Creates the task used to open a new layout.
		/// </summary>
		/// <returns>ILayoutTask</returns>
		ILayoutTask CreateLayoutTask();

		/// <summary>
		/// Allows you to retrieve the front layout window.
		/// </summary>
		/// <returns>ILayoutWindow</returns>
		ILayoutWindow GetFrontLayoutWindow();

		/// <summary>
		/// Allows you to retrieve a specific layout window defined by the windowID.
		/// </summary>
		/// <param name="windowID">the windowID of the window.</param>
		/// <returns>ILayoutWindow</returns>
		ILayoutWindow GetLayoutWindow( IntPtr windowID);

        /// <summary>
        /// CreateMapTask
        /// Creates the task used to open a new map.
        /// </summary>
        /// <returns>IMapTask</returns>
        IMapTask CreateMapTask(UITable[] tables, string title);

        /// <summary>
        /// Allows you to retrieve the front map window.
        /// </summary>
        /// <returns>IMapWindow</returns>
        IMapWindow GetFrontMapWindow();

        /// <summary>
        /// Allows you to retrieve a specific map window defined by the windowID.
        /// </summary>
        /// <param name="windowID"> the windowID of the window.</param>
        /// <returns>IMapWindow</returns>
        IMapWindow GetMapWindow(IntPtr windowID);

        /// <summary>
        /// GetFrontWindow
        /// Returns FrontWindow().
        /// </summary>
        /// <returns>IWindow</returns>
        object GetFrontWindow();

        /// <summary>
        /// Print
        /// </summary>
        /// <param name="argument"></param>
		void Print(string argument);
	}
}
