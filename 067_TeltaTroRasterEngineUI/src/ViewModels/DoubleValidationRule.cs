using System.Globalization;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Accepts text that reads as a number in the given culture.
    /// </summary>
    public class DoubleValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number;
            if (double.TryParse(value as string, NumberStyles.Float, cultureInfo, out number))
            {
                return ValidationResult.ValidResult;
            }
            return new ValidationResult(false, Resources.Strings.ValidationRules_Enter_Valid_Number);
        }
    }
}
