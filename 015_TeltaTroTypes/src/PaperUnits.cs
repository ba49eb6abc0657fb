using System;
using System.ComponentModel;

namespace TeltaTro.Types
{
  /// <summary>
  /// Corresponds to the MapBasic PRINTER_INFO_DEVMODE_PAPER_UNITS values.
  /// </summary>
  [Serializable]
  public enum PaperUnits
  {
    /// <summary>
    /// Pixels
    /// </summary>
    Pixels,

    /// <summary>
    /// Inches
    /// </summary>
    [Description("in")]
    Inches,

    /// <summary>
    /// Centimeters
    /// </summary>
    [Description("cm")]
    Centimeters,

    /// <summary>
    /// Millimeters
    /// </summary>
    [Description("mm")]
    Millimeters,

    /// <summary>
    /// Picas
    /// </summary>
    [Description("pica")]
    Picas,

    /// <summary>
    /// Points
    /// </summary>
    [Description("pt")]
    Points
  }
}
