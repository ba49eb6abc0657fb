using System.ComponentModel;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    ///  This class is created to mark few of the properties in the raster style rpoperty grid as read only if some condition is true(used to render a custom style layer).
    /// </summary>
    public class ColorTypeDescriptor : CustomTypeDescriptor
    {
        object _instance;
        PropertyDescriptorCollection _coll;

        public ColorTypeDescriptor(object instance, PropertyDescriptorCollection coll)
        {
            _instance = instance;
            _coll = coll;
        }

        /// <summary>
        /// Returns the full property list, minus "Reverse" when the DataTransform selector's index
        /// is 3. The collection is rebuilt on every call, so the grid follows the current
        /// selection.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
            int dataTransformType = 0;
            foreach (PropertyDescriptor pd in _coll)
            {
                if (pd.Name == "DataTransform")
                {
                    SelectorVM<string> _dataTransform = pd.GetValue(_instance) as SelectorVM<string>;
                    // Assumes DataTransform holds a SelectorVM<string>. Any other type makes the
                    // cast give null and this line throws.
                    dataTransformType = _dataTransform.SelectedIndex;
                    break;
                }                
            }

            foreach (PropertyDescriptor pd in _coll)
            {
                // Index 3 matches DataTransformMethodType.Custom only while that enum keeps its
                // current order.
                if (pd.Name == "Reverse" && dataTransformType == 3)
                    continue;
                props.Add(pd);
            }

            return props;
        }
    }
}
