using TeltaTro.Browser.Windows.Application;
using TeltaTro.Browser;
namespace TeltaTro.Windows.Commands
{
  /// <summary>
  /// This undo record is used for the undo/redo associatd with the DualSort action.  If a column is initially not sorted,
  /// the ToggleSort and DualSort operations both have the same effect.  But if a column is sorted ascending and you use ToggleSort,
  /// the column becomes unsorted.  With DualSort, the column becomes sorted descending.  These different behaviors require that
  /// we have a different undo record for this action so that the undo works correctly.  The same undo record is used for multiple
  /// iterations of this action on a given set of columns.
  /// </summary>
  public class BrowserSortSelectedColumnsToggleUndoRecord : BrowserSortSelectedColumnsUndoRecord
  {
    #region Constructors
    /// <summary>
    /// The undo and redo direction arrays are passed through unchanged, so each is expected to line
    /// up with the selected columns in the same order.
    /// </summary>
    public BrowserSortSelectedColumnsToggleUndoRecord(IBrowserDocumentView view,
      SortDirection[] undoDirections, SortDirection[] redoDirections) : 
      base(view, undoDirections, redoDirections)
    {
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// The tip text comes from the resource key named after this class, so it stays distinct from
    /// the plain toggle-sort tips and can be localized.
    /// </summary>
    public override string UndoTip
    {
      get { return TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserSortSelectedColumnsToggleUndoRecord.UndoTip"); }
    }

    /// <summary>
    /// Uses its own resource key for the same reason as UndoTip; renaming the key here needs a
    /// matching resource entry.
    /// </summary>
    public override string RedoTip
    {
      get { return TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserSortSelectedColumnsToggleUndoRecord.RedoTip"); }
    }
    #endregion 
  }
}
