using System;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IWindowTask Interface
    /// </summary>
    public interface IWindowTask
    {
        #region Position Methods

        /// <summary>
        /// Sets the width of the window.
        /// </summary>
        /// <param name="width">
        /// Length as a double
        /// </param>
        void SetWidth(double width);

        /// <summary>
        /// Sets the width of the window with unit as defined by <see cref="TeltaTro.MapBasic.Environment"/> 
        /// </summary>
        /// <param name="width">
        /// Length as a double
        /// </param>
        /// <param name="unit">Unit to use <see cref="TeltaTro.MapBasic.Unit"></see>.</param>
        void SetWidth(double width, string unit);

        /// <summary>
        /// Sets the height of the window.
        /// </summary>
        /// <param name="height">
        /// Length as a double
        /// </param>
        void SetHeight(double height);

        /// <summary>
        /// Sets the height of the window with unit as defined by <see cref="TeltaTro.MapBasic.Environment"/>.
        /// </summary>
        /// <param name="height">
        /// Length as a double
        /// </param>
        /// <param name="unit">Unit to use <see cref="TeltaTro.MapBasic.Unit"></see>.</param>
        void SetHeight(double height, string unit);

        /// <summary>
        /// Sets the position of the window in its parent taskwindow with unit as defined by <see cref="TeltaTro.MapBasic.Environment"/>.
        /// </summary>
        /// <param name="x">x Coordinate.</param>
        /// <param name="y">y Coordinate.</param>
        void SetPosition(double x, double y);

        /// <summary>
        /// Sets the position of the window in its parent taskwindow with unit as defined by <see cref="TeltaTro.MapBasic.Environment"/>.
        /// </summary>
        /// <param name="x">x Coordinate.</param>
        /// <param name="y">y Coordinate.</param>
        /// <param name="unit">Unit to use <see cref="TeltaTro.MapBasic.Unit"></see>.</param>
        void SetPosition(double x, double y, string unit);

        #endregion

        /// <summary>
        /// Maximize size of the window.
        /// </summary>
        void Maximize();

        /// <summary>
        /// Minimizes the size of the window.
        /// </summary>
        void Minimize();

        /// <summary>
        /// This opens the window.
        /// </summary>
        void Execute();

        /// <summary>
        /// Aborts the task.
        /// </summary>
        void Abort();
    }
}
