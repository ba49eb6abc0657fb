using System;
using TeltaTro.Geometry;
using TeltaTro.Text;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Mapping;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreatePieThemeTask Interface
    /// </summary>
    public interface ICreatePieThemeTask
    {
        /// <summary>
        /// Executes the actions of the PeiThemeTask interface.
        /// </summary>
        void Execute();

        #region Expressions OR

        /// <summary>
        /// 
        /// </summary>
        string[] Expressions { set; }

        /// <summary>
        /// Sets the alias for the thematic layer. Only sets alias, need not be set.
        /// </summary>
        string Alias { set; }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        short Angle { set; }

        /// <summary>
        /// 
        /// </summary>
        IPen BorderPen { get; }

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
        bool Fixed { set; }

        /// <summary>
        /// 
        /// </summary>
        Alignment RelativePosition { set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="size"></param>
        void SetChartSize(Double size);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="size"></param>
        /// <param name="unit"></param>
        void SetChartSize(Double size, string unit);

        #region DefaultAttrbutes(Both), ChartOptions(Both)

        /// <summary>
        /// 
        /// </summary>
        bool Counter { set; }

        /// <summary>
        /// 
        /// </summary>
        bool Half { set; }

        /// <summary>
        /// 
        /// </summary>
        Double AtValue { set; }

        /// <summary>
        /// 
        /// </summary>
        string VarySizeBy { set; }

        /// <summary>
        /// 
        /// </summary>
        Double IgnoreValue { set; }

        /// <summary>
        /// 
        /// </summary>
        IThemeHiddenOptions HiddenOptions { get; }

        #endregion
    }
}
