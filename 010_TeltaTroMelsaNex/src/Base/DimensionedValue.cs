namespace TeltaTro.MelsaNex.Base
{
  /// <summary>
  /// A number together with the paper unit it is measured in.
  /// </summary>
  public class DimensionedValue
  {
    public double Value { get; set; }

    public PaperUnits Units { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public DimensionedValue()
    {
    }

    /// <summary>
    /// Constructor with passed value and unit
    /// </summary>
    /// <param name="value">value</param>
    /// <param name="units">Paper unit</param>
    public DimensionedValue(double value, PaperUnits units)
    {
      Value = value;
      Units = units;
    }
  }
}
