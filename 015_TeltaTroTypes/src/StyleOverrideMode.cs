/*
 * Style override choices used by ITeltaTroScript.StyleOverrideMode; the enum is excluded from
 * MapBasic.
 */
namespace TeltaTro.Types
{
  [MapBasicExclude]
  public enum StyleOverrideMode
  {
    None = 0,
    AutoColor = 1,
    ManualColor = 2
  }
}
