using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Resources;
using System.Diagnostics.CodeAnalysis;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// This is a model calss for showing a number an its unit in the UI. 
    /// </summary>
    public class NumberWithUnit : ViewModels.NotifyPropertyBase
    {
        /// <summary>
        /// This property denotes the value
        /// </summary>
        private double val;

        /// <summary>
        /// This property denotes the value held by the class
        /// </summary>
        public double Value
        {
            // Reads return the raw stored value with no conversion by unit; ParameterUnitType and
            // Unit never change it.
            get { return val; }
            set
            {
                // Value raises change notification, but setting Unit or ParameterUnitType raises
                // none, so bound text for those only refreshes when something else causes a
                // rebind.
                val = value;
                NotifyPropertyChanged("Value");
            }
        }
        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public NumberWithUnit()
        {
        }

        /// <summary>
        /// Constructor which receives value
        /// </summary>
        /// <param name="value">value of the class</param>
        public NumberWithUnit(double value)
        {
            // The constructor writes the field directly, so no change notification is raised for
            // the initial value.
            val = value;
        }

        /// <summary>
        /// This property denotes the unit of the parameter
        /// </summary>
        private RasterInterpolationParameterUnitsType _parameterUnitType;

        /// <summary>
        /// This property is used to set the current and get the unit type of the parameter.
        /// </summary>
        public RasterInterpolationParameterUnitsType ParameterUnitType
        {
            get { return _parameterUnitType; }
            set { _parameterUnitType = value; }
        }

        /// <summary>
        /// This property is used to set the current unit of the parameter.
        /// </summary>
        private string _unitname;

        /// <summary>
        /// This property is used to set and get the unit name of the parameter
        /// </summary>
        public string Unit
        {
            get
            {
                // A null or empty unit name falls back to the localized Cell string, so setting
                // Unit to "" reads back as Cell, not as an empty string.
                if (!string.IsNullOrEmpty(_unitname)) return _unitname;
                return Strings.Cell;
            }
            set { _unitname = value; }
        }
    }
}
