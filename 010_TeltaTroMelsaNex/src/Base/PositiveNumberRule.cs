using System;
using System.Globalization;
using System.Windows.Controls;

namespace TeltaTro.MelsaNex.Base
{
  /// <summary>
  ///  This class will determine if a string value is a positive number
  /// This may have two invalid cases: overflow and underflow
  ///  Catch overflow and show warning with max and min value
  /// /// </summary>
  public class PositiveNumberRule : ValidationRule
  {
    /// <summary>
    /// Valid only for a number above zero; empty text reads as zero and fails.
    /// </summary>
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
      var converted = 0.0;
      bool isValid = true;
      bool overflow = false;
      try
      {
        var valAsString = (string)value;
        if (!string.IsNullOrEmpty(valAsString))
        {
          converted = double.Parse(valAsString);
        }
      }
      catch (OverflowException)
      {
        isValid = false;
        overflow = true;
      }
      catch (Exception)
      {
        isValid = false;
      }

      // Also runs after a failed parse, where converted is still zero.
      if (converted <= 0)
      {
        isValid = false;
      }

      if (isValid)
      {
        return new ValidationResult(true, null);
      }

      if (!overflow)
      {
        return new ValidationResult(false, galnebex.Properties.Resources.Warning_Positive);
      }

      return new ValidationResult(false, galnebex.Properties.Resources.Warning_Smaller_Positive);
    }
  }
}
