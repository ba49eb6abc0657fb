using TeltaTro.Geometry;
using TeltaTro.Text;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Mapping;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateBarThemeTask Interface
    /// </summary>
    public interface ICreateBarThemeTask
    {
        /// <summary>
        /// Executes the task.
        /// </summary>
        void Execute();

        #region DefaultAttributes(Or), Chart Options, Hidden Options

        /// <summary>
        /// 
        /// </summary>
        double IgnoreValue { set; }

        /// <summary>
        /// 
        /// </summary>
        IThemeHiddenOptions HiddenOptions { get; }

        /// <summary>
        /// 
        /// </summary>
        int BrushCount { set; }

        /// <summary>
        /// 
        /// </summary>
        IBrush[] Brush { get; }

        /// <summary>
        /// 
        /// </summary>
        string VarySizeBy { set; }

        /// <summary>
        /// 
        /// </summary>
        double AtValue { set; }

        /// <summary>
        /// 
        /// </summary>
        void SetWidth(double width);

        /// <summary>
        /// 
        /// </summary>
        void SetWidth(double width, string unit);

        /// <summary>
        /// 
        /// </summary>
        void SetChartSize(double size);

        /// <summary>
        /// 
        /// </summary>
        void SetChartSize(double size, string unit);

        #endregion

        #region Expressions Or

        /// <summary>
        /// 
        /// </summary>
        string[] Expressions { set; }

        /// <summary>
        /// 
        /// </summary>
        string Alias { set; }

        /// <summary>
        /// 
        /// </summary>
        bool Stacked { set; }

        /// <summary>
        /// 
        /// </summary>
        bool Normalized { set; }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        bool Fixed { set; }

        /// <summary>
        /// 
        /// </summary>
        IPen BorderPen { get; }

        /// <summary>
        /// 
        /// </summary>
        IBrush FrameBrush { get; }

        /// <summary>
        /// 
        /// </summary>
        Alignment RelativePosition { set; }
    }
}
