/*
 * Collects the settings for a dot-density theme through write-only properties, and Execute then
 * builds the theme on the layer given to the constructor and appends it to that layer's modifiers.
 * Each optional setting has a flag that records whether it was assigned, so any setting left alone
 * keeps the theme's defaults of black, small dots.
 */
using System.Linq;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using System.Drawing;

namespace TeltaTro.MapBasic.Engine
{
    public class CreateDensityThemeTask : ICreateDensityThemeTask
    {
        private TeltaTro.Mapping.FeatureLayer _layer;
        private string _expression;
        private string _alias;
        private bool _isCircle;

        /// <summary>
        /// Each flag is raised by its property setter, so Execute overrides a default only when a
        /// caller supplied a value.
        /// </summary>
        private bool _colorSet;
        private int _color;
        private bool _dotSizeSet;
        private int _dotSize;
        private bool _dotValueSet;
        private double _dotValue;
        private bool _ignoreValueSet;
        private double _ignoreValue;
        
        public CreateDensityThemeTask(FeatureLayer layer)
        {
            _layer = layer;
        }

        public void Execute()
        {
            DotDensityTheme densityTheme = new DotDensityTheme(
                _layer, _expression, _alias, System.Drawing.Color.Black, DotDensitySize.Small);
            // Change events stay suppressed while the properties are adjusted, and are turned back
            // on before the theme is appended.
            densityTheme.SuppressThemeChangedEvents = true;
            
            if (_dotSizeSet)
           {
               // Any size above 1 gives large dots, while 1, 0 or a negative value gives small
               // ones: 2 becomes Large and 1 becomes Small.
               densityTheme.DotSize = (_dotSize > 1) ? DotDensitySize.Large : DotDensitySize.Small;
            }
            if (_dotValueSet)
            {
                densityTheme.ValuePerDot = _dotValue;
            }
            if (_colorSet)
            {
                // The int is a plain RGB value with no alpha byte, so the dots are made fully
                // opaque.
                densityTheme.DotColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(_color));
            }
            if (_ignoreValueSet)
            {
                // The ignore value becomes the theme's numeric null.
                densityTheme.HasNumericNull = true;
                densityTheme.NumericNull = _ignoreValue;
            }

            densityTheme.SuppressThemeChangedEvents = false;
            _layer.Modifiers.Append(densityTheme);
        }
        public string Expression { set { _expression = value; } }
        public string Alias { set { _alias = value; } }
        public int Color { set { _colorSet = true; _color = value; } }
        public int DotSize { set { _dotSizeSet = true; _dotSize = value; } }
        public double DotValue { set { _dotValueSet = true; _dotValue = value; } }
        public bool IsCircle { set { _isCircle = value; } }
        public double IgnoreValue { set { _ignoreValueSet = true; _ignoreValue = value; } }
    }
}
