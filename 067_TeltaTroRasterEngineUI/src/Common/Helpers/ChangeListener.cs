using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace TeltaTro.RasterEngine.UI.Common.Helpers
{
    /// <summary>
    /// Listens to an object and, through it, to the objects its properties hold: a change of
    /// property B of the object in property A is reported as "A.B" (and so on down). When the
    /// object in a property is replaced, the listener follows the new one. Collections are not
    /// entered, and an object already on the path is not listened to twice.
    /// </summary>
    public class ChangeListener : IDisposable
    {
        private readonly INotifyPropertyChanged _source;
        private readonly string _prefix;
        private readonly HashSet<object> _path;
        private readonly Dictionary<string, ChangeListener> _children = new Dictionary<string, ChangeListener>();

        private ChangeListener(INotifyPropertyChanged source, string prefix, HashSet<object> path)
        {
            _source = source;
            _prefix = prefix;
            _path = new HashSet<object>(path, ReferenceComparer.Instance) { source };
            _source.PropertyChanged += OnSourcePropertyChanged;
            foreach (PropertyInfo property in ChildProperties(source.GetType()))
            {
                Attach(property);
            }
        }

        /// <summary>
        /// Raised for every change of the object or of an object below it, with the dotted path.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public static ChangeListener Create(INotifyPropertyChanged source)
        {
            return new ChangeListener(source, string.Empty, new HashSet<object>(ReferenceComparer.Instance));
        }

        /// <summary>Stops listening to the object and everything below it.</summary>
        public void Unsubscribe()
        {
            _source.PropertyChanged -= OnSourcePropertyChanged;
            foreach (ChangeListener child in _children.Values)
            {
                child.Unsubscribe();
            }

            _children.Clear();
        }

        public void Dispose()
        {
            Unsubscribe();
        }

        private static IEnumerable<PropertyInfo> ChildProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0
                            && typeof(INotifyPropertyChanged).IsAssignableFrom(p.PropertyType)
                            && !typeof(IEnumerable).IsAssignableFrom(p.PropertyType));
        }

        private void Attach(PropertyInfo property)
        {
            ChangeListener old;
            if (_children.TryGetValue(property.Name, out old))
            {
                old.Unsubscribe();
                _children.Remove(property.Name);
            }

            INotifyPropertyChanged value;
            try
            {
                value = property.GetValue(_source, null) as INotifyPropertyChanged;
            }
            catch (TargetInvocationException)
            {
                return;
            }

            if (value == null || _path.Contains(value))
            {
                return;
            }

            var child = new ChangeListener(value, _prefix + property.Name + ".", _path);
            child.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(sender, e);
            _children.Add(property.Name, child);
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName))
            {
                PropertyInfo property = ChildProperties(_source.GetType()).FirstOrDefault(p => p.Name == e.PropertyName);
                if (property != null)
                {
                    Attach(property);
                }
            }

            PropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(_prefix + e.PropertyName));
        }

        internal sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y) => ReferenceEquals(x, y);

            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }
}
