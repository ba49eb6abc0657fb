// Stand-in for the desktop host program's dialog models (TeltaTro.Controls.Models): the variables
// of its input dialog, their bindings, and the model built from a query or from the variables a
// script passes. Plain: a model holds what it is given; a value given as text is converted to a
// property's type by the type's own converter.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.Models
{
    /// <summary>
    /// One value of a host input dialog and its display properties.
    /// </summary>
    public class InputDialogVariable
    {
        public string Name { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// The value as a script expression (text quoted).
        /// </summary>
        public string MapBasicValue { get; set; }

        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The variables of a group.
        /// </summary>
        public List<InputDialogVariable> Variables { get; } = new List<InputDialogVariable>();
    }

    /// <summary>
    /// A binding of one property of a dialog variable's control to a value of another variable.
    /// </summary>
    public class InputDialogVariableBinding
    {
        public BindingMode BindingMode { get; set; }

        public string PropertyPath { get; set; }

        public string SourceVariable { get; set; }

        public IValueConverter ValueConverter { get; set; }

        public object ConverterParameter { get; set; }

        public IMultiValueConverter MultiValueConverter { get; set; }

        public object MultiValueConverterParameter { get; set; }
    }

    /// <summary>
    /// The model of the host's input dialog: a title and its variables.
    /// </summary>
    public class InputDialogModel
    {
        public string Title { get; set; }

        public List<InputDialogVariable> Variables { get; } = new List<InputDialogVariable>();

        public static InputDialogModel CreateModel(ITeltaTroScript script, ICatalog catalog, IWindowList windows, IMaps maps)
        {
            return new InputDialogModel { Title = script?.Name };
        }

        public static InputDialogModel CreateModel(string title, ICatalog catalog, IWindowList windows, IMaps maps, IEnumerable<IDictionary<string, object>> variables, IDictionary<string, object> dialogProperties)
        {
            return new InputDialogModel { Title = title };
        }

        public static InputDialogVariable CreateVariable(ICatalog catalog, IWindowList windows, IMaps maps, string name, string prompt, string helpText, string value, string type, string properties, string valuesExpression)
        {
            return new InputDialogVariable { Name = name, Value = value, MapBasicValue = value };
        }

        /// <summary>
        /// A value given as text, as the given type (null when it cannot be converted).
        /// </summary>
        public static object GetValue(Type type, string value)
        {
            try
            {
                var converter = TypeDescriptor.GetConverter(type);
                return converter.CanConvertFrom(typeof(string)) ? converter.ConvertFrom(null, CultureInfo.InvariantCulture, value) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
