/*
 * Checks the mode combo box's value: anything that is not a ModeOption, null included, fails with
 * ErrorMessage.
 */
using System.Globalization;
using System.Windows.Controls;

namespace TeltaTro.MelsaNex.Samples.AdvancedPackTableAddIn
{
    public class ModeComboBoxValidationRule : ValidationRule
    {
        public string ErrorMessage { get; set; } = string.Empty;

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var mode = value as ModeOption;
            if (mode == null)
            {
                return new ValidationResult(false, ErrorMessage);
            }
            // An enum value outside the two named modes, such as (Modes)5, also fails.
            return mode.Id == Modes.Advanced || mode.Id == Modes.Simple ? new ValidationResult(true, null) : new ValidationResult(false, ErrorMessage);
        }
    }
}
