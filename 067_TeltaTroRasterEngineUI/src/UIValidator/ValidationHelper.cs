using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.UIValidator
{
    /// <summary>
    /// Holds the validation errors of a view model by property name, and the rules registered
    /// for its properties. <see cref="Validate"/> runs the rules of one property and records the
    /// message of the first rule that fails, or clears the property's error when all pass.
    /// </summary>
    public class ValidationHelper
    {
        private readonly Dictionary<string, List<Func<ValidationResult>>> _rules =
            new Dictionary<string, List<Func<ValidationResult>>>();

        public ValidationHelper()
        {
            ValidationErrors = new Dictionary<string, string>();
        }

        /// <summary>
        /// The current error message of each property that has one.
        /// </summary>
        public Dictionary<string, string> ValidationErrors { get; private set; }

        /// <summary>
        /// All current errors, one a line; empty when there are none.
        /// </summary>
        public string Error
        {
            get { return string.Join(Environment.NewLine, ValidationErrors.Values.Where(v => !string.IsNullOrEmpty(v))); }
        }

        /// <summary>
        /// The error of the property, or null when it has none.
        /// </summary>
        public string GetError(string propertyName)
        {
            string error;
            return propertyName != null && ValidationErrors.TryGetValue(propertyName, out error) ? error : null;
        }

        /// <summary>
        /// Registers a rule for the property; <see cref="Validate"/> runs it.
        /// </summary>
        public void AddRule(string propertyName, Func<ValidationResult> rule)
        {
            List<Func<ValidationResult>> rules;
            if (!_rules.TryGetValue(propertyName, out rules))
            {
                rules = new List<Func<ValidationResult>>();
                _rules.Add(propertyName, rules);
            }

            rules.Add(rule);
        }

        /// <summary>
        /// Runs the rules of the property. Returns true when all pass.
        /// </summary>
        public bool Validate(string propertyName)
        {
            ValidationErrors.Remove(propertyName);
            List<Func<ValidationResult>> rules;
            if (!_rules.TryGetValue(propertyName, out rules))
            {
                return true;
            }

            foreach (var rule in rules)
            {
                ValidationResult result = rule();
                if (result != null && !result.IsValid)
                {
                    ValidationErrors[propertyName] = Convert.ToString(result.ErrorContent);
                    return false;
                }
            }

            return true;
        }
    }
}
