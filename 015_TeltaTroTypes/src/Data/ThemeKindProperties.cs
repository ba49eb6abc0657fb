using System;
using System.Linq;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types.ColorPaletteUtilities;
using TeltaTro.Wpf.Data;

namespace TeltaTro.Types.Data
{
    // The settings of each kind of theme. As with dot density themes, a change updates the
    // theme's model and has the core's thematic controller apply it to the layer.

    /// <summary>
    /// The colours of a palette as 0xRRGGBB values, in palette order.
    /// </summary>
    internal static class ThemePalette
    {
        internal static int[] ToRgb(ColorPaletteColor[] colors)
        {
            return (colors ?? new ColorPaletteColor[0]).Select(c => ((c.R & 255) << 16) | ((c.G & 255) << 8) | (c.B & 255)).ToArray();
        }
    }

    internal class RangeThemeProperties : StyledThemeProperties, IRangeThemeProperties
    {
        [NonSerialized]
        private readonly RangeThemeModel _model;

        internal RangeThemeProperties(RangeThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
            _model = themeModel;
        }

        public int Ranges
        {
            get { CheckIfDisposed(); return _model.NumRanges; }
            set
            {
                CheckIfDisposed();
                if (value != _model.NumRanges)
                {
                    _model.NumRanges = value;
                    ApplyChanges(ThmController.ThemeRangeSetNumRanges(_windowId, _layerId, value));
                }
            }
        }

        public double RoundBy
        {
            get { CheckIfDisposed(); return _model.RoundBy; }
            set
            {
                CheckIfDisposed();
                if (value != _model.RoundBy)
                {
                    _model.RoundBy = value;
                    ApplyChanges(ThmController.ThemeRangeSetRoundBy(_windowId, _layerId, value));
                }
            }
        }

        public RangeDistributionMethod RangeDistributionMethodType
        {
            get { CheckIfDisposed(); return _model.Method; }
            set
            {
                CheckIfDisposed();
                if (value != _model.Method)
                {
                    _model.Method = value;
                    ApplyChanges(ThmController.ThemeRangeSetDistributionMethod(_windowId, _layerId, (int)value));
                }
            }
        }

        /// <summary>
        /// Ranges by quantiles of another expression.
        /// </summary>
        public void ApplyQuantile(string quantileExpr)
        {
            CheckIfDisposed();
            _model.Method = RangeDistributionMethod.Quantile;
            ApplyChanges(ThmController.ThemeRangeApplyQuantile(_windowId, _layerId, quantileExpr));
        }
    }

    /// <summary>
    /// What ranged and individual-value themes share: how they style the layer and their colours.
    /// </summary>
    internal abstract class StyledThemeProperties : ThemeProperties
    {
        [NonSerialized]
        private readonly StyledThemeModel _model;

        protected StyledThemeProperties(StyledThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
            _model = themeModel;
        }

        public bool ReplaceLayerStyle
        {
            get { CheckIfDisposed(); return _model.ReplaceLayerStyle; }
            set
            {
                CheckIfDisposed();
                if (value != _model.ReplaceLayerStyle)
                {
                    _model.ReplaceLayerStyle = value;
                    ApplyChanges(ThmController.ThemeSetReplaceLayerStyle(_windowId, _layerId, value));
                }
            }
        }

        public VaryStyleBy VaryStyle
        {
            get { CheckIfDisposed(); return _model.VaryStyle; }
            set
            {
                CheckIfDisposed();
                if (value != _model.VaryStyle)
                {
                    _model.VaryStyle = value;
                    ApplyChanges(ThmController.ThemeSetVaryStyle(_windowId, _layerId, (int)value));
                }
            }
        }

        public ThemeStyle DefaultStyle
        {
            get { CheckIfDisposed(); return _model.DefaultStyle; }
        }

        /// <summary>
        /// Colours the values with the colours of a palette, first range (or value) first.
        /// </summary>
        public void ApplyColorPalette(ColorPaletteColor[] colorPaletteColors)
        {
            CheckIfDisposed();
            var colors = ThemePalette.ToRgb(colorPaletteColors);
            _model.Colors = colors.ToList();
            ApplyChanges(ThmController.ThemeApplyColorPalette(_windowId, _layerId, colors));
        }
    }

    internal class IndividualValueThemeProperties : StyledThemeProperties, IIndividualValueThemeProperties
    {
        internal IndividualValueThemeProperties(IndividualThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
        }
    }

    internal class GraduatedSymbolThemeProperties : ScaledThemeProperties, IGraduatedSymbolThemeProperties
    {
        [NonSerialized]
        private readonly GraduatedSymbolThemeModel _model;

        internal GraduatedSymbolThemeProperties(GraduatedSymbolThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
            _model = themeModel;
        }

        public bool ShowNegativeValueSymbol
        {
            get { CheckIfDisposed(); return _model.ShowNegativeValueSymbol; }
            set
            {
                CheckIfDisposed();
                if (value != _model.ShowNegativeValueSymbol)
                {
                    _model.ShowNegativeValueSymbol = value;
                    ApplyChanges(ThmController.ThemeGraduatedSetNegativeSymbol(_windowId, _layerId, value, _model.NegativeSymbolStyleClause));
                }
            }
        }

        public string SymbolStyleClause
        {
            get { CheckIfDisposed(); return _model.SymbolStyleClause; }
            set
            {
                CheckIfDisposed();
                if (value != _model.SymbolStyleClause)
                {
                    _model.SymbolStyleClause = value;
                    ApplyChanges(ThmController.ThemeGraduatedSetSymbol(_windowId, _layerId, value));
                }
            }
        }

        public string NegativeSymbolStyleClause
        {
            get { CheckIfDisposed(); return _model.NegativeSymbolStyleClause; }
            set
            {
                CheckIfDisposed();
                if (value != _model.NegativeSymbolStyleClause)
                {
                    _model.NegativeSymbolStyleClause = value;
                    ApplyChanges(ThmController.ThemeGraduatedSetNegativeSymbol(_windowId, _layerId, _model.ShowNegativeValueSymbol, value));
                }
            }
        }
    }

    /// <summary>
    /// What graduated-symbol and chart themes share: how the size grows with the value.
    /// </summary>
    internal abstract class ScaledThemeProperties : ThemeProperties
    {
        [NonSerialized]
        private readonly ScaledThemeModel _model;

        protected ScaledThemeProperties(ScaledThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
            _model = themeModel;
        }

        public GraduationMethodVaryBy MethodVaryBy
        {
            get { CheckIfDisposed(); return _model.MethodVaryBy; }
            set
            {
                CheckIfDisposed();
                if (value != _model.MethodVaryBy)
                {
                    _model.MethodVaryBy = value;
                    ApplyChanges(ThmController.ThemeGraduatedSetMethod(_windowId, _layerId, (int)value));
                }
            }
        }

        public double ValueAtMax
        {
            get { CheckIfDisposed(); return _model.ValueAtMax; }
            set
            {
                CheckIfDisposed();
                if (value != _model.ValueAtMax)
                {
                    _model.ValueAtMax = value;
                    ApplyChanges(ThmController.ThemeSetValueAtMax(_windowId, _layerId, value));
                }
            }
        }
    }

    /// <summary>
    /// What bar and pie chart themes share.
    /// </summary>
    internal abstract class ChartThemeProperties : ScaledThemeProperties
    {
        [NonSerialized]
        private readonly ChartThemeModel _model;

        protected ChartThemeProperties(ChartThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
            _model = themeModel;
        }

        public ThemeObjOrientation Orientation
        {
            get { CheckIfDisposed(); return _model.Orientation; }
            set
            {
                CheckIfDisposed();
                if (value != _model.Orientation)
                {
                    _model.Orientation = value;
                    ApplyChanges(ThmController.ThemeChartSetOrientation(_windowId, _layerId, (int)value));
                }
            }
        }

        public string BorderPen
        {
            get { CheckIfDisposed(); return _model.BorderPen; }
            set
            {
                CheckIfDisposed();
                if (value != _model.BorderPen)
                {
                    _model.BorderPen = value;
                    ApplyChanges(ThmController.ThemeChartSetBorderPen(_windowId, _layerId, value));
                }
            }
        }

        /// <summary>
        /// The brush of the chart part of one field (counting from 0).
        /// </summary>
        public void SetExpressionBrush(int expressionIndex, string brushClause)
        {
            CheckIfDisposed();
            if (expressionIndex < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(expressionIndex));
            }
            while (_model.ExpressionBrushes.Count <= expressionIndex)
            {
                _model.ExpressionBrushes.Add(null);
            }
            _model.ExpressionBrushes[expressionIndex] = brushClause;
            ApplyChanges(ThmController.ThemeChartSetExpressionBrush(_windowId, _layerId, expressionIndex, brushClause));
        }

        public string GetExpressionBrush(int expressionIndex)
        {
            CheckIfDisposed();
            return expressionIndex >= 0 && expressionIndex < _model.ExpressionBrushes.Count ? _model.ExpressionBrushes[expressionIndex] : null;
        }
    }

    internal class BarThemeProperties : ChartThemeProperties, IBarThemeProperties
    {
        [NonSerialized]
        private readonly BarThemeModel _model;

        internal BarThemeProperties(BarThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
            _model = themeModel;
        }

        public GraduatedMethod GraduationMethod
        {
            get { CheckIfDisposed(); return _model.GraduationMethod; }
            set
            {
                CheckIfDisposed();
                if (value != _model.GraduationMethod)
                {
                    _model.GraduationMethod = value;
                    ApplyChanges(ThmController.ThemeBarSetGraduation(_windowId, _layerId, (int)value));
                }
            }
        }

        public double Width
        {
            get { CheckIfDisposed(); return _model.Width; }
            set
            {
                CheckIfDisposed();
                if (value != _model.Width)
                {
                    _model.Width = value;
                    ApplyChanges(ThmController.ThemeChartSetSize(_windowId, _layerId, value, _model.Height));
                }
            }
        }

        public double Height
        {
            get { CheckIfDisposed(); return _model.Height; }
            set
            {
                CheckIfDisposed();
                if (value != _model.Height)
                {
                    _model.Height = value;
                    ApplyChanges(ThmController.ThemeChartSetSize(_windowId, _layerId, _model.Width, value));
                }
            }
        }

        public bool IsStacked
        {
            get { CheckIfDisposed(); return _model.IsStacked; }
            set
            {
                CheckIfDisposed();
                if (value != _model.IsStacked)
                {
                    _model.IsStacked = value;
                    ApplyChanges(ThmController.ThemeBarSetStacked(_windowId, _layerId, value));
                }
            }
        }

        public string FrameBrush
        {
            get { CheckIfDisposed(); return _model.FrameBrush; }
            set
            {
                CheckIfDisposed();
                if (value != _model.FrameBrush)
                {
                    _model.FrameBrush = value;
                    ApplyChanges(ThmController.ThemeBarSetFrameBrush(_windowId, _layerId, value));
                }
            }
        }
    }

    internal class PieThemeProperties : ChartThemeProperties, IPieThemeProperties
    {
        [NonSerialized]
        private readonly PieThemeModel _model;

        internal PieThemeProperties(PieThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
            _model = themeModel;
        }

        private void ApplyPie()
        {
            ApplyChanges(ThmController.ThemePieSetShape(_windowId, _layerId, _model.StartAngle, _model.IsHalfPie, _model.IsClockWise, _model.IsGraduated));
        }

        public short StartAngle
        {
            get { CheckIfDisposed(); return _model.StartAngle; }
            set { CheckIfDisposed(); if (value != _model.StartAngle) { _model.StartAngle = value; ApplyPie(); } }
        }

        public bool IsHalfPie
        {
            get { CheckIfDisposed(); return _model.IsHalfPie; }
            set { CheckIfDisposed(); if (value != _model.IsHalfPie) { _model.IsHalfPie = value; ApplyPie(); } }
        }

        public bool IsClockWise
        {
            get { CheckIfDisposed(); return _model.IsClockWise; }
            set { CheckIfDisposed(); if (value != _model.IsClockWise) { _model.IsClockWise = value; ApplyPie(); } }
        }

        public bool IsGraduated
        {
            get { CheckIfDisposed(); return _model.IsGraduated; }
            set { CheckIfDisposed(); if (value != _model.IsGraduated) { _model.IsGraduated = value; ApplyPie(); } }
        }

        public double MaxSize
        {
            get { CheckIfDisposed(); return _model.MaxSize; }
            set
            {
                CheckIfDisposed();
                if (value != _model.MaxSize)
                {
                    _model.MaxSize = value;
                    ApplyChanges(ThmController.ThemeChartSetSize(_windowId, _layerId, value, value));
                }
            }
        }
    }
}
