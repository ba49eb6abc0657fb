/*
 * Checks text typed into a bound field of a RectangleRegionVm and mirrors each outcome onto that
 * view model: failures are recorded under the source property name with AddValidationError, and a
 * successful parse clears that entry with RemoveValidationError. Only the overload that receives
 * the binding expression does real checking; the plain overload accepts everything.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class Calc_ClipDoubleValidationRule : ValidationRule
    {
        /// <summary>
        /// Accepts every value; checking needs the binding expression that the other overload
        /// receives.
        /// </summary>
        public override ValidationResult Validate(
            object value, CultureInfo cultureInfo)
        {
            return new ValidationResult(true, null);
        }

        public override ValidationResult Validate(object value,
            CultureInfo cultureInfo,
            BindingExpressionBase bindingExpression)
        {
            BindingExpression expression = bindingExpression as BindingExpression;
            // A value that is not a string becomes null here and is then rejected as empty.
            string newValue = value as string;

            if (expression == null)
            {
                return new ValidationResult(true, null);
            }

            // The cast assumes the binding's source is a RectangleRegionVm; it sits outside the
            // try, so its outcome is not turned into a validation error.
            TeltaTro.RasterEngine.UI.ViewModels.CommonVM.RectangleRegionVm rasterObject =
                (TeltaTro.RasterEngine.UI.ViewModels.CommonVM.RectangleRegionVm)expression.ResolvedSource;
            if (rasterObject == null)
                return new ValidationResult(true, null);

            try
            {
                if (String.IsNullOrEmpty(newValue))
                {
                    rasterObject.AddValidationError(expression.ResolvedSourcePropertyName, Resources.Strings.ValidationRules_Enter_Valid_Number);
                    return new ValidationResult(false, Resources.Strings.ValidationRules_Enter_Valid_Number);
                }
                else
                {
                    double newDoubleValue;
                    // Only a leading sign and a decimal point in the current thread's culture are
                    // allowed, so under en-US "-2.5" passes while "1,000" and "1e3" fail.
                    if (!double.TryParse(value as string, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, System.Threading.Thread.CurrentThread.CurrentCulture, out newDoubleValue))
                    {
                        rasterObject.AddValidationError(expression.ResolvedSourcePropertyName, Resources.Strings.ValidationRules_Enter_Valid_Number);
                        return new ValidationResult(false, Resources.Strings.ValidationRules_Enter_Valid_Number);
                    }
                }
            }
            catch
            {
                rasterObject.AddValidationError(expression.ResolvedSourcePropertyName, Resources.Strings.ValidationRules_Enter_Valid_Number);
                return new ValidationResult(false, Resources.Strings.ValidationRules_Enter_Valid_Number);
            }

            rasterObject.RemoveValidationError(expression.ResolvedSourcePropertyName);
            return new ValidationResult(true, null);
        }
    }
}
