using System;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Provides type descriptor details for color table view model
    /// </summary>
    public class ColorTypeDescriptorProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorTypeDescriptorProvider"/>
        /// </summary>
        public ColorTypeDescriptorProvider()
        {
            // Property descriptors are fetched once per provider and shared by every descriptor it
            // creates.
            this.coll = TypeDescriptor.GetProperties(typeof(ColorTableViewModel));
        }

        private PropertyDescriptorCollection coll;

        /// <summary>
        /// Favor an override that takes and instance of type object, so what we will do
        /// is return a new instance of the type descriptor containing the instance
        /// value
        /// </summary>
        /// <param name="objectType">The type/classname of the object we are requesting</param>
        /// <param name="instance">An instance of the specified object type</param>
        /// <returns>An ICustomTypeDescriptor object that contains the property
        /// descriptor information for the instance of the object</returns>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            // Each request wraps the given instance with the cached descriptors; objectType is
            // ignored.
            return new ColorTypeDescriptor(instance, coll);
        }
    }
}
