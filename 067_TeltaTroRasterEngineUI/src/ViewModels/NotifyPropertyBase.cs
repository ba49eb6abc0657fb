using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Base of the view models and models that the views bind to: raises PropertyChanged for a
    /// property named by a string, by the calling member, or by a lambda such as () => Name.
    /// </summary>
    public class NotifyPropertyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property; with no argument, for the calling member.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged for the property that the lambda reads.
        /// </summary>
        public void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            NotifyPropertyChanged(GetPropertyName(property));
        }

        /// <summary>
        /// The name of the member that the lambda reads, e.g. "Name" for () => Name.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            Expression body = property.Body;
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }

            if (body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new ArgumentException("The expression does not read a property.", nameof(property));
        }
    }
}
