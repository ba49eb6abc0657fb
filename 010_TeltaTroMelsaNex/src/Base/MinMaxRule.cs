/*
 * WPF validation rule that accepts text when it parses as a double inside the inclusive Min to Max
 * range, which defaults to the int limits.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace TeltaTro.MelsaNex.Base
{
  public class MinMaxRule : ValidationRule
  {
    public MinMaxRule()
    {
      Max = int.MaxValue;
      Min = int.MinValue;
    }

    public double Min { get; set; }
    public double Max { get; set; }

    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
      double val = 0;
      try
      {
        // A non-string value throws on this cast and gets the same range warning as a parse
        // failure. An empty or null string is checked as 0.
        var valAsString = (string)value;

        if (!string.IsNullOrEmpty(valAsString))
        {
          val = double.Parse(valAsString);
        }
      }
      catch (Exception)
      {
        return new ValidationResult(false,
          string.Format(galnebex.Properties.Resources.Warning_Min_Max, Min, Max));
      }

      if (Min > val || val > Max)
      {
        return new ValidationResult(false,
          string.Format(galnebex.Properties.Resources.Warning_Min_Max, Min, Max));
      }

      return new ValidationResult(true, null);
    }
  }
}
