using TeltaTro.Mapping;
using TeltaTro.MapBasic;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IMapLayer Interface
    /// </summary>
    public interface IMapLayer
    {
        /// <summary>
        /// 
        /// </summary>
        bool ZoomLayering { set; }

        /// <summary>
        /// 
        /// </summary>
        void SetZoom(double min, double max);

        /// <summary>
        /// 
        /// </summary>
        void SetZoom(double min, double max, string units);

        /// <summary>
        /// 
        /// </summary>
        bool Visibility { set; }

        /// <summary>
        /// Sets the editability of the layer.
        /// </summary>
        bool Editable { set; }

        /// <summary>
        /// Sets the selectability of the layer.
        /// </summary>
        bool Selectable { set; }

        /// <summary>
        /// Sets the ShowCentroid option of the layer.
        /// </summary>
        bool ShowCentroids { set; }

        /// <summary>
        /// Sets the ShowLineDirection option of the layer.
        /// </summary>
        bool ShowLineDirection { set; }

        /// <summary>
        /// Sets the ShowNodes option of the layer.
        /// </summary>
        bool ShowNodes { set; }

        /// <summary>
        /// Label options for the layer.
        /// </summary>
        IMapLayerLabels Labels { get; }

        /// <summary>
        /// Style override options for the layer.
        /// </summary>
        IMapLayerStyleOverrides StyleOverrides { get; }

        /// <summary>
        /// Returns the ICreateRangedThemeTask interface.
        /// </summary>
        /// <seealso cref="TeltaTro.MapBasic.Engine.ICreateRangedThemeTask"/>
        /// <returns></returns>
        ICreateRangedThemeTask CreateRangedThemeTask();

        /// <summary>
        /// Returns the ICreateValuesThemeTask interface.
        /// </summary>
        /// <seealso cref="TeltaTro.MapBasic.Engine.ICreateValuesThemeTask"/>
        /// <returns></returns>
        ICreateValuesThemeTask CreateValuesThemeTask();

        /// <summary>
        /// Returns the ICreateBarThemeTask interface.
        /// </summary>
        /// <seealso cref="TeltaTro.MapBasic.Engine.ICreateBarThemeTask"/>
        /// <returns></returns>
        ICreateBarThemeTask CreateBarThemeTask();

        /// <summary>
        /// Returns the ICreatePieThemeTask interface.
        /// </summary>
        /// <seealso cref="TeltaTro.MapBasic.Engine.ICreatePieThemeTask"/>
        /// <returns></returns>
        ICreatePieThemeTask CreatePieThemeTask();

        /// <summary>
        /// Returns the ICreateGraduatedThemeTask interface.
        /// </summary>
        /// <seealso cref="TeltaTro.MapBasic.Engine.ICreateGraduatedThemeTask"/>
        /// <returns></returns>
        ICreateGraduatedThemeTask CreateGraduatedThemeTask();

        /// <summary>
        /// Returns the ICreateDensityThemeTask interface.
        /// </summary>
        /// <seealso cref="TeltaTro.MapBasic.Engine.ICreateDensityThemeTask"/>
        /// <returns></returns>
        ICreateDensityThemeTask CreateDensityThemeTask();
    }
}
