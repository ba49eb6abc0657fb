using System;
using System.Collections;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A typed list that a property grid shows as one expandable property with an entry per item
    /// (see <see cref="PropertyCollectionPropertyDescriptor{T}"/>).
    /// </summary>
    public class PropertyCollection<T> : CollectionBase, ICustomTypeDescriptor
    {
        public T this[int index]
        {
            get { return (T)List[index]; }
        }

        public void Add(T item)
        {
            List.Add(item);
        }

        /// <summary>
        /// Index of the item the grid shows selected.
        /// </summary>
        public int SelectedPropertyID { get; set; }

        /// <summary>
        /// One descriptor per item, each resolving its item by position.
        /// </summary>
        public virtual PropertyDescriptorCollection GetProperties()
        {
            var descriptors = new PropertyDescriptorCollection(null);
            for (int i = 0; i < List.Count; i++)
            {
                descriptors.Add(new PropertyCollectionPropertyDescriptor<T>(this, i));
            }

            return descriptors;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetProperties();
        }

        public AttributeCollection GetAttributes() => TypeDescriptor.GetAttributes(this, true);

        public string GetClassName() => TypeDescriptor.GetClassName(this, true);

        public string GetComponentName() => TypeDescriptor.GetComponentName(this, true);

        public TypeConverter GetConverter() => TypeDescriptor.GetConverter(this, true);

        public EventDescriptor GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);

        public PropertyDescriptor GetDefaultProperty() => TypeDescriptor.GetDefaultProperty(this, true);

        public object GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);

        public EventDescriptorCollection GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);

        public EventDescriptorCollection GetEvents() => TypeDescriptor.GetEvents(this, true);

        public object GetPropertyOwner(PropertyDescriptor pd) => this;
    }
}
