using System;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;


namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Our property descriptor to represent a collecion property
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PropertyCollectionPropertyDescriptor<T> : PropertyDescriptor
    {
       
        // The collection we are show
        protected PropertyCollection<T> collection = null;

        // our index into the collection        
        protected int index = -1;

        /// <summary>
        /// Constructor taking a collection and an index into our collection
        /// </summary>
        /// <param name="coll"></param>
        /// <param name="idx"></param>
        public PropertyCollectionPropertyDescriptor(PropertyCollection<T> coll, int idx) :
            base("#" + idx.ToString(), null)
        {
            // The descriptor holds the collection and index only; the item is looked up on each
            // read, so a shrinking collection makes reads at this index throw.
            collection = coll;
            index = idx;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                // An empty attribute set keeps the item free of inherited attributes such as
                // browsability or editor settings.
                return new AttributeCollection(null);
            }
        }

        // Can our value be reset (back to its default value)
        public override bool CanResetValue(object component)
        {
            return true;
        }
        // the component or collection we are wrapping
        public override Type ComponentType
        {
            get
            {
                // Reports the collection's own type as the owning component, since the item is
                // reached through the collection and not a field.
                return this.collection.GetType();
            }
        }
        /// <summary>
        /// The name to display the property as
        /// </summary>
        public override string DisplayName
        {
            get
            {                
                // Resource keys are derived from the item type name, for example
                // LevelInfoVM_DisplayName; a missing entry shows the key itself.
                string key = typeof(T).Name;
                key += "_DisplayName";

                // check to see if we have a localized version                
                var localized = Strings.ResourceManager.GetString(key);
                if (string.IsNullOrEmpty(localized))
                {
                    // fallback on the default
                    localized = key;
                }

                // our index into this property. We show the number at the side brackets so the user can see its position                                
                return localized + " [" + (1+ index).ToString() + "]";
            }
        }

        /// <summary>
        /// The category to show the property as
        /// </summary>
        public override string Category
        {
            get
            {                
                // Same fallback rule as DisplayName, using the type name plus _Category.
                string key = typeof(T).Name;                
                key += "_Category";

                var localized = Strings.ResourceManager.GetString(key);
                if (string.IsNullOrEmpty(localized))
                {
                    localized = key;
                }

                return localized;
            }
        }

        /// <summary>
        /// The description tooltip for this property
        /// </summary>
        public override string Description
        {
            get
            {
                return Strings.ResourceManager.GetString("Property_details");
            }
        }
        /// <summary>
        /// Get the value of the property
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            // The component argument is ignored; the value always comes from the stored collection
            // and index.
            return collection[this.index];
        }
        /// <summary>
        /// Are we read only
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // Always read-only, so the grid never calls SetValue, which does nothing anyway.
                return true;
            }
        }
        /// <summary>
        /// What name to give the property
        /// </summary>
        public override string Name
        {
            get
            {
                // since we aren't mapping to a field or property name give ourselves something unique
                return "#" + index.ToString();
            }
        }
        /// <summary>
        /// The property type
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                // Reports the runtime type of the current item, so derived item types pick up
                // their own converters and editors.
                return collection[index].GetType();
            }
        }
        /// <summary>
        /// Reset the value of the property
        /// </summary>
        /// <param name="component"></param>
        public override void ResetValue(object component)
        {
        }
        /// <summary>
        /// Should the value be serialised
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
        /// <summary>
        /// Set the value of the property
        /// </summary>
        /// <param name="component"></param>
        /// <param name="value"></param>
        public override void SetValue(object component, object value)
        {
        }
    }
}
