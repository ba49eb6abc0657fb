/*
 * Converts paper measurements between units by going through inches, and splits decimal degrees
 * into whole degrees, minutes and seconds with rounding. ConvertUnits first turns the value into
 * inches and then into the target unit; unit values that the switches do not list pass through
 * unchanged. The degree helpers share mi_round, and they return a rounded result of 60 as zero so
 * the caller can carry it into the next unit.
 */
using System;

namespace TeltaTro.MelsaNex.Base
{
  public class UnitConversion
  {
    public static double ConvertUnits(double value, PaperUnits currentUnits, PaperUnits targetUnits)
    {
      // Example: 2.54 cm becomes 1 inch, then 72 points.
      return ConvertInchesToValue(ConvertValueToInches(value, currentUnits), targetUnits);
    }

    public static DimensionedValue ConvertUnits(DimensionedValue value, PaperUnits targetUnits)
    {
      var newDimensionedValue = new DimensionedValue();
      newDimensionedValue.Units = targetUnits;
      // Returns a new object and leaves the argument untouched; ConvertUnitsInPlace below
      // overwrites the argument instead.
      newDimensionedValue.Value = ConvertUnits(value.Value, value.Units, targetUnits);
      return newDimensionedValue;
    }

    public static void ConvertUnitsInPlace(DimensionedValue value, PaperUnits targetUnits)
    {
      value.Value = ConvertUnits(value.Value, value.Units, targetUnits);
      value.Units = targetUnits;
    }

    private static double ConvertValueToInches(double value, PaperUnits unitType)
    {
      var convertedvalue = value;
      switch (unitType)
      {
        case PaperUnits.Centimeters:
          convertedvalue = value / CMS_IN_AN_INCH;
          break;

        case PaperUnits.Millimeters:
          convertedvalue = value / MMS_IN_AN_INCH;
          break;

        case PaperUnits.Picas:
          convertedvalue = value / PICAS_IN_AN_INCH;
          break;

        case PaperUnits.Pixels:
          convertedvalue = WpfHelper.WpfPixelsToInches(value);
          break;

        case PaperUnits.Points:
          convertedvalue = value / POINTS_IN_AN_INCH;
          break;

        case PaperUnits.Inches:
          convertedvalue = value;
          break;
      }
      return convertedvalue;
    }

    private static double ConvertInchesToValue(double value, PaperUnits unitType)
    {
      var convertedvalue = value;
      switch (unitType)
      {
        case PaperUnits.Centimeters:
          convertedvalue = value * CMS_IN_AN_INCH;
          break;

        case PaperUnits.Millimeters:
          convertedvalue = value * MMS_IN_AN_INCH;
          break;

        case PaperUnits.Picas:
          convertedvalue = value * PICAS_IN_AN_INCH;
          break;

        case PaperUnits.Pixels:
          convertedvalue = WpfHelper.InchesToWpfPixels(value);
          break;

        case PaperUnits.Points:
          convertedvalue = value * POINTS_IN_AN_INCH;
          break;

        case PaperUnits.Inches:
          convertedvalue = value;
          break;
      }
      return convertedvalue;
    }

    public static int ConvertToDegrees(double decimalDegrees)
    {
      // Casting truncates toward zero, so -12.5 gives -12.
      return (int)decimalDegrees;
    }

    private static double ConvertToMintuesWithDecimal(double decimalDegrees)
    {
      int degrees = ConvertToDegrees(decimalDegrees);

      // The fractional degrees times 60, with the sign kept: 12.5 gives 30.0.
      return (decimalDegrees - (double)degrees) * 60;
    }

    public static int ConvertToMinutes(double  decimalDegrees)
    {
      double mins = ConvertToMintuesWithDecimal(decimalDegrees);

      var absRes = Math.Abs(mins);
      var log10 = (absRes > 0) ? ((int)Math.Log10(absRes)) : 0;
      // Minutes are rounded to MAX_PRECISION_FOR_MINUTES significant digits and then
      // truncated to whole minutes.
      var minPrecision = Math.Min(MAX_PRECISION_FOR_MINUTES - log10 - 1, MAX_PRECISION_FOR_MINUTES);

      mins = mi_round(mins, Math.Pow(10, -minPrecision));

      // If the rounding goes outside of the scope of this single unit, then we handle it up at a higher scale.
      if ((int)mins != MAX_MINUTES_AND_SECONDS)
      {
        return (int)mins;
      }

      return 0;
    }

    public static int ConvertToSeconds(double decimalDegrees, int sigFigs, int maxPrecision)
    {
      var intMins = ConvertToMinutes(decimalDegrees);
      // The leftover fraction of a minute, made positive. 12.5125 degrees is about 30.75 minutes,
      // of which 30 are whole, so 0.75 remains and gives 45 seconds below.
      double scaledMins = Math.Abs(ConvertToMintuesWithDecimal(decimalDegrees) - (double)intMins);

      double seconds = scaledMins * MAX_MINUTES_AND_SECONDS;
      var absRes = Math.Abs(seconds);
      var log10 = (absRes > 0) ? (int)(Math.Floor(Math.Log10(absRes))) : 0;
      // sigFigs caps the significant digits and maxPrecision caps the decimal places used when
      // rounding seconds.
      var secPrecision = Math.Min(sigFigs - log10 - 1, maxPrecision);

      seconds = (int)(mi_round(seconds, Math.Pow(10, -secPrecision)));

      // If the rounding goes outside of the scope of this single unit, then we handle it up at a higher scale.
      if ((int)seconds != MAX_MINUTES_AND_SECONDS)
      {
        return (int)seconds;
      }

      return 0;
    }

    public static double ConvertToDecimalDegrees(int degrees, int minutes, int seconds)
    {
      double tempMinutes = ((double)minutes) / (double)MAX_MINUTES_AND_SECONDS;
      double tempSeconds = ((double)seconds) / (MAX_MINUTES_AND_SECONDS * MAX_MINUTES_AND_SECONDS);

      // Inverse of the splits above: 12, 30, 45 gives 12 + 0.5 + 0.0125 = 12.5125.
      return degrees + tempMinutes + tempSeconds;
    }

    public static double mi_round(double value, double roundto)
    {
      // Rounds half up to a multiple of roundto: 7.3 with 0.5 becomes floor(15.1) * 0.5 = 7.5. A
      // roundto of 0 returns the value unchanged.
      if (roundto != 0)
      {
        value += (roundto / 2);
        value /= roundto;
        value = Math.Floor(value);
        value *= roundto;
      }

      return value;
    }

    // Constants
    const double CMS_IN_AN_INCH = 2.54;
    const double MMS_IN_AN_INCH = 25.4;
    const double PICAS_IN_AN_INCH = 6.0;
    const double POINTS_IN_AN_INCH = 72.0;
    const int MAX_PRECISION_FOR_MINUTES = 5;
    /// <summary>
    /// Minutes per degree and seconds per minute; also the carry value that the rounding methods
    /// turn into 0.
    /// </summary>
    const int MAX_MINUTES_AND_SECONDS = 60;
  }
}
