/// <summary>
/// Holds one mutable static string, SlotName, shared across the program.
/// </summary>
internal class Globals
{
  public static string SlotName = "TeltaTroNativeContext";
}
