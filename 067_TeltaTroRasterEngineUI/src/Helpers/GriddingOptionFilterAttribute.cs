/*
 * Attribute placed on a single field to record which gridding option groups that option applies
 * to, read back through ApplicableOption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Used to filter options for gridding functionality.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class GriddingOptionFilterAttribute : Attribute
    {
        private List<GriddingOptionGroup> _applicableOption;
        public GriddingOptionFilterAttribute(params GriddingOptionGroup[] ApplicableOption)
        {
            // A null or empty argument list yields an empty list rather than null, so
            // ApplicableOption can always be enumerated.
            if ((ApplicableOption != null) && (ApplicableOption.Count() > 0))
            {
                this._applicableOption = ApplicableOption.ToList();
            }
            else
            {
                this._applicableOption = new List<GriddingOptionGroup>();
            }
        }

        /// <summary>
        /// OptionGroup with which this option is applicable
        /// </summary>
        public List<GriddingOptionGroup> ApplicableOption
        {
            get
            {
                return _applicableOption;
            }
        }
    }
}
