/*
 * Unhide variant of the hide-selection command. Hide is false, so the base class collects the
 * selected rows and columns that are currently hidden and passes them to an unhide undo record.
 */
using TeltaTro.Windows.Framework;
using TeltaTro.Browser.Windows;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Summary description for BrowserUnhideSelectionCommand.
	/// </summary>
	public sealed class BrowserUnhideSelectionCommand : BrowserHideSelectionCommandBase
	{
		public static readonly BrowserUnhideSelectionCommand Instance = new BrowserUnhideSelectionCommand();

		protected override BrowserHideSelectionUndoRecordBase CreateUndoRecord(BrowserRange[] ranges)
		{
			return new BrowserUnhideSelectionUndoRecord(BrowserDocumentView , ranges);			
		}

		protected override bool Hide
		{
			get
			{
				return false;
			}
		}
	}
}
