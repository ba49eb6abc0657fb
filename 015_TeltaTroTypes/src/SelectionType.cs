/*
 * Selection changes are numbered from 1, so the default value 0 names no member.
 */
namespace TeltaTro.Types
{
  public enum SelectionType
  {
    RowAdded = 1,
    RowRemoved,
    RowsAdded,
    RowsRemoved
  }
}
