using System;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI
{
    /// <summary>
    /// A property of a type descriptor that is read (and written, when a setter is given)
    /// through delegates instead of a declared property.
    /// </summary>
    public class DynamicPropertyDescriptor : PropertyDescriptor
    {
        private readonly Type _componentType;
        private readonly Type _propertyType;
        private readonly Func<object, object> _getter;
        private readonly Action<object, object> _setter;

        public DynamicPropertyDescriptor(Type componentType, string name, Type propertyType, Func<object, object> getter, Action<object, object> setter, params Attribute[] attributes)
            : base(name, attributes)
        {
            _componentType = componentType;
            _propertyType = propertyType;
            _getter = getter;
            _setter = setter;
        }

        public override Type ComponentType => _componentType;

        public override Type PropertyType => _propertyType;

        public override bool IsReadOnly => _setter == null;

        public override object GetValue(object component) => _getter(component);

        public override void SetValue(object component, object value)
        {
            _setter(component, value);
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool CanResetValue(object component) => false;

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component) => false;
    }
}
