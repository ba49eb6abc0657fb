using System;
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.Base
{
  [Serializable]
  public class OnScreenUnit
  {
    /// <summary>
    /// OnScreenUnit constructor
    /// </summary>
    public OnScreenUnit()
    {
    }

    /// <summary>
    /// List of the supported paper units
    /// </summary>
    public static List<OnScreenUnit> PaperUnitList = new List<OnScreenUnit>
    {
      new OnScreenUnit() { DisplayName = galnebex.Properties.Resources.PaperUnit_Inch_Display_value, MbString = "in", UnitType = PaperUnits.Inches },
      new OnScreenUnit() {DisplayName = galnebex.Properties.Resources.PaperUnit_Centimeter_Display_Value, MbString = "cm", UnitType = PaperUnits.Centimeters },
      new OnScreenUnit() {DisplayName = galnebex.Properties.Resources.PaperUnit_Millimeter_Display_Value, MbString = "mm", UnitType = PaperUnits.Millimeters },
      new OnScreenUnit() {DisplayName = galnebex.Properties.Resources.PaperUnit_Pica_Display_Value, MbString = "pica", UnitType = PaperUnits.Picas },
      new OnScreenUnit() {DisplayName = galnebex.Properties.Resources.PaperUnit_Point_Display_Value, MbString = "pt", UnitType = PaperUnits.Points }
    };

    /// <summary>
    /// Returns the first paperunit that matches the passed in PaperUnit enum
    /// </summary>
    /// <param name="i">PaperUnit enum</param>
    /// <returns>PaperUnits</returns>
    public static OnScreenUnit FindUnitType(PaperUnits i)
    {
      // use the PaperUnitList function Find
      return PaperUnitList.Find(x => x.UnitType == i);
    }

    /// <summary>
    /// Returns unit type
    /// </summary>
    /// <param name="coreUnitId"></param>
    /// <returns></returns>
    public static PaperUnits FindUnitTypeByCoreEnumValue(short coreUnitId)
    {
      // Unknown core ids fall back to inches.
      var unit = PaperUnits.Inches;

      switch (coreUnitId)
      {
        case UNIT_INCH:
          unit = PaperUnits.Inches;
          break;
        case UNIT_CM:
          unit = PaperUnits.Centimeters;
          break;
        case UNIT_MM:
          unit = PaperUnits.Millimeters;
          break;
        case UNIT_PICA:
          unit = PaperUnits.Picas;
          break;
        case UNIT_POINT:
          unit = PaperUnits.Points;
          break;
      }

      return unit;
    }

    /// <summary>
    /// Returns core enum value
    /// </summary>
    /// <param name="unit"></param>
    /// <returns></returns>
    public static short FindCoreEnumValueByUnitType(PaperUnits unit)
    {
      // Unknown units, such as pixels, map to the inch id.
      var coreUnit = UNIT_INCH;
      switch (unit)
      {
        case PaperUnits.Inches:
          coreUnit = UNIT_INCH;
          break;
        case PaperUnits.Centimeters:
          coreUnit = UNIT_CM;
          break;
        case PaperUnits.Millimeters:
          coreUnit = UNIT_MM;
          break;
        case PaperUnits.Picas:
          coreUnit = UNIT_PICA;
          break;
        case PaperUnits.Points:
          coreUnit = UNIT_POINT;
          break;
      }

      return coreUnit;
    }

    #region Properties

    /// <summary>
    /// Returns the enum type of the unit
    /// </summary>
    public PaperUnits UnitType { get; set; }

    /// <summary>
    /// Returns the display name of the unit
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// Returns the MapBasic string that represents the unit
    /// </summary>
    public string MbString { get; set; }

    #endregion Properties

    //Core PaperUnits enum values
    private const short UNIT_INCH = 2;
    private const short UNIT_MM = 5;
    private const short UNIT_CM = 6;
    private const short UNIT_POINT = 11;
    private const short UNIT_PICA = 12;
  }
}
