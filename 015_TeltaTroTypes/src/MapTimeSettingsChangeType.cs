/*
 * No member is 0, so a default value matches neither named member.
 */
namespace TeltaTro.Types
{
  public enum MapTimeSettingsChangeType
  {
    AllChange = -1,
    TimePeriodChange = 1,
  }
}
