/*
 * Decides which properties a property grid shows for a colour-table view model, based on the
 * transformation currently selected on the object being shown. The provider captures the
 * ColorTableViewModel property descriptors once and passes them, with the shown instance, to a new
 * ColorTypeDescriptor on each request. That descriptor reads the selected index from the
 * instance's DataTransformVm property and filters the captured list with two name arrays.
 * NullColorPicker and ColorTableMoreOptions are change-notifying objects whose attributed
 * properties give the grid localized labels and categories.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.PropertyGrid;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    
    /// <summary>
    /// Custom type descriptor provider to modify how the property grid displays each coloring properties
    /// </summary>
    public class ColorTypeDescriptorProvider : TypeDescriptionProvider
    {
        private readonly PropertyDescriptorCollection coll;

        //constructor to get the original PropertyDescriptorCollection
        public ColorTypeDescriptorProvider()
        {
            // Captured once per provider and always taken from ColorTableViewModel, whatever
            // objectType is later passed to GetTypeDescriptor, so every descriptor filters this
            // same list.
            coll = TypeDescriptor.GetProperties(typeof(ColorTableViewModel));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            // Builds a new descriptor on every call, so the filtering is redone against the
            // instance's current transform selection.
            return new ColorTypeDescriptor(instance, coll);
        } 
        
        
    }

    /// <summary>
    /// Custom type descriptor to modify how the property grid displays each coloring properties
    /// </summary>
    public class ColorTypeDescriptor : CustomTypeDescriptor
    {
        private readonly object _instance;
        private readonly PropertyDescriptorCollection _coll;
        public ColorTypeDescriptor(object instance, PropertyDescriptorCollection coll)
        {
            _instance = instance;
            _coll = coll;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            // Starts from an empty collection and adds only the descriptors that pass the filter
            // for the current transform index.
            PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
            int index = 0;

            //The properties we dont want to show, but may shows up when we select a RGB image
            string[] ignoreProps = new string[] { "RasterInputSelector", "RGBDisplayModes",
                "EventSliderValues", "GridFieldBandInfo", "ColorTableVm", "DataTransformVm"
                ,"HistogramVm","AutoApply", "ColorTableMoreOptions", "TransparentColor"};
            string[] propsToConvertBrowsable = new string[] { "BreakOptions", "CanInterpolate", 
                "UserDefinedBreakCutOffType", "IntervalInput", 
                "UserDefBandpassCutOffLowerLimit", "UserDefBandpassCutOffUpperLimit", 
                "UserDefIsClipLimitToTransparent","UserDefRemapBreaks" };

            // Loop through the property grid elements to find the selected transformation
            foreach (PropertyDescriptor desc in _coll)
            {
                if (desc.Name == "DataTransformVm")
                {
                    // The value is read from the shown instance, not from the type, so the result
                    // follows the user's current selection.
                    KeyValueSelectorVm<string, int> keyValueSelectionVm = desc.GetValue(_instance)
                    as KeyValueSelectorVm<string, int>;
                    // If the value is null or not a KeyValueSelectorVm<string, int>, index stays 0
                    // and the general branch below runs; the same happens when no DataTransformVm
                    // property exists.
                    if(keyValueSelectionVm == null)
                    {
                        break;
                    }
                    index = keyValueSelectionVm.SelectedIndex;
                    break;
                }
            }
            //index of 3 is the Scalar transform
            if (index == 3)     //3 is OP Scalar transformation index
            {
                foreach (PropertyDescriptor desc in _coll)
                {
                    // Keeps only descriptors whose names appear in either array, using exact,
                    // case-sensitive matches. For example, with index 3 "AutoApply" and
                    // "BreakOptions" are kept while "IsReverseTransformation" is dropped.
                    if (propsToConvertBrowsable.Contains(desc.Name)
                         || ignoreProps.Contains(desc.Name))
                    {
                        props.Add(desc);
                    }
                }
            }
                
            else
            {
                // Keeps every descriptor except those named in propsToConvertBrowsable. For
                // example, with index 0 "HistogramVm" is kept but "IntervalInput" is dropped.
                foreach (PropertyDescriptor desc in _coll)
                {
                    //index of 3 is the Scalar transformation Properties, we don't want Inverse property for Scalar
                    if (desc.Name == "IsReverseTransformation" && index == 3)
                    {
                        continue;
                    }
                    else if(propsToConvertBrowsable.Contains(desc.Name) )
                    {
                       continue;
                    }
                    else
                        props.Add(desc);
                }
            }
            return props;
        }

    }

    /// <summary>
    /// Starts as opaque black, disabled and with no previous colour; IsDropdownOpen and PrevColor
    /// raise no change notification.
    /// </summary>
    public class NullColorPicker : NotifyPropertyBase
    {
        private Color fillColor = Color.FromArgb(255, 0, 0, 0);
        private bool enabled;
        private Color? prevColor;
        public NullColorPicker()
        {
        }

        public Color? PrevColor
        {
            get { return prevColor; }
            set { prevColor = value; }
        }

        public bool IsEnabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                NotifyPropertyChanged("IsEnabled");
            }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set
            {
                // On the first set, PrevColor becomes the new value; on later sets it becomes the
                // colour being replaced. For example, setting Red and then Blue leaves PrevColor
                // as Red and FillColor as Blue.
                if (PrevColor!=null)
                {
                    PrevColor = fillColor;
                }
                else
                {
                    PrevColor = value;
                }
                fillColor = value;
                NotifyPropertyChanged("FillColor");
            }
        }

        public bool IsDropdownOpen { get; set; }
    }

    /// <summary>
    /// Groups the reverse-transformation flag and the null-colour picker under one category. The
    /// nullColor field starts as null until a picker is assigned.
    /// </summary>
    public class ColorTableMoreOptions : NotifyPropertyBase
    {
        private NullColorPicker nullColor;
        private bool _isReverseTransformation;
        public ColorTableMoreOptions() { }

        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        [LocalizedDescription("ColorTool_ReverseDescription")]
        [LocalizedDisplayName("ColorTool_Reverse")]
        public bool IsReverseTransformation
        {
            get
            {
                return _isReverseTransformation;
            }
            set
            {
                _isReverseTransformation = value;
                // Raises the change notification through a lambda, unlike NullColor below, which
                // passes the property name as a string.
                this.NotifyPropertyChanged(() => IsReverseTransformation);
            }
        }

        //Null Color
        [Browsable(true)]
        [LocalizedCategory("Category_ColorTool")]
        [LocalizedDescription("Color_NullColorDescription")]
        [LocalizedDisplayName("Color_NullColor")]
        public NullColorPicker NullColor
        {
            get
            {
                return nullColor;
            }
            set
            {
                nullColor = value;
                NotifyPropertyChanged("NullColor");
            }
        }
    }
}
