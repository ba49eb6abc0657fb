/*
 * Hides the DecimalPrecision property of a WindowsPreferencesViewModel from TypeDescriptor-based
 * property listings unless its RestrictDecimals property is true. The provider reads the model's
 * properties once, when it is constructed. It hands that same collection to a new descriptor for
 * every request. Each time GetProperties runs, the descriptor filters the collection against the
 * live instance.
 */
using System;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.Common;

namespace TeltaTro.RasterEngine.UI.ViewModels.Preferences
{
    public class WindowsPreferencesTypeDescriptorProvider : TypeDescriptionProvider
    {
        private readonly PropertyDescriptorCollection coll;

        public WindowsPreferencesTypeDescriptorProvider() : base()
        {
            // Captured once per provider and shared by every descriptor it returns.
            coll = TypeDescriptor.GetProperties(typeof (WindowsPreferencesViewModel));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new WindowsPreferencesTypeDescriptor(instance, coll);
        }
    }

    public class WindowsPreferencesTypeDescriptor : CustomTypeDescriptor
    {
        private readonly object _instance;
        private readonly PropertyDescriptorCollection _coll;

        public WindowsPreferencesTypeDescriptor(object instance, PropertyDescriptorCollection coll) : base()
        {
            _instance = instance;
            _coll = coll;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            var props = new PropertyDescriptorCollection(null);
            var restrictDecimals = false;

            foreach (PropertyDescriptor descriptor in _coll)
            {
                if (descriptor.Name == "RestrictDecimals")
                {
                    // A null instance, as in a type-only lookup, counts as unrestricted, so
                    // DecimalPrecision is left out.
                    restrictDecimals = _instance != null && (bool)descriptor.GetValue(_instance);
                    break;
                }
            }

            foreach (PropertyDescriptor descriptor in _coll)
            {
                // Every other descriptor is kept in its original order.
                if(!restrictDecimals && descriptor.Name == "DecimalPrecision") continue;
                props.Add(descriptor);
            }

            return props;
        }
    }
}
