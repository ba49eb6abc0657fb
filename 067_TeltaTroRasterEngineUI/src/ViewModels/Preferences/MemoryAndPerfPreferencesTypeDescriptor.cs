using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels.Preferences
{
    /// <summary>
    /// Create a custom type descriptor.
    /// This is used in the memory and performance properties to hide or disable properties of the control
    /// in this instance this disables the Separate Cache if the computer memory is low.
    /// </summary>
    public class MemoryAndPerfPreferencesTypeDescriptorProvider : TypeDescriptionProvider
    {
        #region Variables
        
        /// <summary>
        /// Property set taken from the view model type once per provider and shared by every
        /// descriptor it creates.
        /// </summary>
        PropertyDescriptorCollection coll;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MemoryAndPerfPreferencesTypeDescriptorProvider()
        {
            // TypeDescriptor.GetProperties on the type, not an instance, reads the declared
            // properties with their attributes, such as Browsable(false), applied.
            coll = TypeDescriptor.GetProperties(typeof(MemoryAndPerfPreferencesViewModel));
        }

        #endregion

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// Returns the custom type descriptor.
        /// </summary>
        /// <returns></returns>
        public override ICustomTypeDescriptor GetTypeDescriptor(System.Type objectType, object instance)
        {
            // A new descriptor per request, so filtering always reflects the instance's current
            // values.
            return new MemoryAndPerfPreferencesTypeDescriptor(instance, coll);
        }

        #endregion
    }

    /// <summary>
    /// MemoryAndPerfPreferencesTypeDescriptor
    /// </summary>
    public class MemoryAndPerfPreferencesTypeDescriptor : CustomTypeDescriptor
    {
        #region Variables

        private readonly object _instance;

        private readonly PropertyDescriptorCollection _coll;

        /// <summary>
        /// Measured again here rather than read from the view model, using the same megabyte
        /// conversion.
        /// </summary>
        private uint _systemMemoryInMegabytes;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coll"></param>
        public MemoryAndPerfPreferencesTypeDescriptor(object instance, PropertyDescriptorCollection coll)
        {
            _instance = instance;
            _coll = coll;

            //Determine the computer memory
            Microsoft.VisualBasic.Devices.ComputerInfo ci = new Microsoft.VisualBasic.Devices.ComputerInfo();

            //In Megabytes
            _systemMemoryInMegabytes = (uint) (ci.TotalPhysicalMemory / 1048576);
        }

        #endregion

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// Returns the properties that are currently available
        /// </summary>
        /// <returns>The filtered property descriptors</returns>
        public override PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection coll = new PropertyDescriptorCollection(null);
            bool separateCacheEnabled = false;

            //Getting separate cache descriptor, to disable or enable
            // cache size based on separate property
            foreach (PropertyDescriptor descriptor in _coll)
            {
                if (descriptor.Name == "SeparateDisplayCache")
                {
                    // Defaults to false when the property is absent, which hides DisplayCacheSize.
                    separateCacheEnabled = _instance != null && (bool) descriptor.GetValue(_instance);
                    break;
                }
            }

            // The memory check comes first so that below 4096 MB the option is dropped and the
            // cache size is hidden as well, as long as SeparateDisplayCache comes before
            // DisplayCacheSize in the collection.
            foreach (PropertyDescriptor descriptor in _coll)
            {
                //Exclude the SeparateDisplayCache for computers with less than 4G
                if(_systemMemoryInMegabytes < 4096 && descriptor.Name == "SeparateDisplayCache")
                {
                    separateCacheEnabled = false;
                }
                else
                //Exclude the Display Cache if Separate display is disabled
                if (!separateCacheEnabled && descriptor.Name == "DisplayCacheSize")
                {
                    
                }
                else
                {
                    coll.Add(descriptor);
                }
            }

            return coll;
        }

        #endregion
    }
}
