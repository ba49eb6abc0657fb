using System;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IMapWindow Interface
    /// </summary>
    public interface IMapWindow : ICreateGeometryWindow
    {
        /// <summary>
        /// Maximize the window.
        /// </summary>
        void Maximize();
        
        /// <summary>
        /// Minimize the window.
        /// </summary>
        void Minimize();

        /// <summary>
        /// Allows you to get or set the coordsys of the map window.
        /// </summary>
        CoordSys CoordSys { get; set; }

        /// <summary>
        /// Returns the specified layer of the map window.
        /// </summary>
        /// <param name="index">Index of the layer.</param>
        /// <returns></returns>
        IMapLayer GetLayer(int index);

        /// <summary>
        /// Returns the specified layer defined by a name.
        /// </summary>
        /// <param name="name">Name of the layer,</param>
        /// <returns></returns>
        IMapLayer GetLayer(string name);

        /// <summary>
        /// Set the center of the map window in Basic.
        /// </summary>
        /// <param name="x">x coordinate.</param>
        /// <param name="y">y coordinate.</param>
        void SetCenter(double x, double y);

        /// <summary>
        /// Set the zoom of the map window in Basic.
        /// </summary>
        /// <param name="value">the number you are setting the zoom to.</param>
        /// <param name="unit">the unit of the zoom value. (i.e m,cm,mi,ft,in,mm,pt,km)</param>
        void SetZoom(double value, string unit);

        /// <summary>
        /// Set the zoom of the map window in Basic.
        /// </summary>
        /// <param name="value">The number you are setting the zoom to.</param>
        void SetZoom(double value);

        /// <summary>
        /// Sets the ResizeMethod for the map window.
        /// </summary>
        ResizeMethod ResizeMethod { set; }

        /// <summary>
        /// 
        /// </summary>
        string AreaUnits { set; }

        /// <summary>
        /// 
        /// </summary>
        string DistanceUnits { set; }

        /// <summary>
        /// 
        /// </summary>
        string XYUnits { set; }

        /// <summary>
        /// 
        /// </summary>
        DistanceType DistanceType { set; }

        /// <summary>
        /// 
        /// </summary>
        bool MoveNodes { set; }

        /// <summary>
        /// 
        /// </summary>
        bool UseDefaultMoveNodes { set; }
    }
}
