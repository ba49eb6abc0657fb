using System;
using System.Windows.Forms;
using TeltaTro.Windows.Framework;
using TeltaTro.L10N;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.Data;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Shows the result of a filter for the current document.
	/// </summary>
	public class BrowserShowFilterCommand : BrowserCommand
	{
		/// <summary>
		/// A shared instance whose Enable depends on the current document's filter state.
		/// </summary>
		public static readonly BrowserShowFilterCommand Instance = new BrowserShowFilterCommand();

		/// <summary>
		/// Initialize an instance of the command.
		/// </summary>
		private BrowserShowFilterCommand() : base()
		{
		}

		protected override void UnsubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Data.FilterChanged -= new EventHandler(BrowserDocumentView_FilterChanged);
			BrowserDocumentView.BrowserControl.Data.ApplyFilterChanged -= new EventHandler(BrowserDocumentView_ApplyFilterChanged);
		}

		protected override void SubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Data.FilterChanged += new EventHandler(BrowserDocumentView_FilterChanged);
			BrowserDocumentView.BrowserControl.Data.ApplyFilterChanged += new EventHandler(BrowserDocumentView_ApplyFilterChanged);
		}

		/// <summary>
		/// Enabled only when a filter exists and is not applied, which is the opposite of
		/// BrowserShowAllRecordsCommand.
		/// </summary>
		protected override bool Enable
		{ 
			get 
			{ 
				// We should only be able to activate this command if there is an 
				// active filter and we are not already applying it.
				return (BrowserDocumentView != null && BrowserDocumentView.BrowserControl.Data.Filter != null && !BrowserDocumentView.BrowserControl.Data.ApplyFilter);
			}
		}

		/// <summary>
		/// Handles the execution of the command. 
		/// </summary>
		public override void Execute()
		{					
			if (BrowserDocumentView != null)
			{
				// Applying a filter may take time, so a wait cursor is shown and restored in
				// finally even if ApplyFilter throws.
				Cursor.Current = Cursors.WaitCursor;
			
				try
				{
					// Setting ApplyFilter raises ApplyFilterChanged, which disables this command
					// through the handler below.
					BrowserDocumentView.BrowserControl.Data.ApplyFilter = true;

					SetUndoStatus(UndoStatus.CannotUndo);				
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Both events can change the outcome of Enable.
		/// </summary>
		private void BrowserDocumentView_ApplyFilterChanged(object sender, EventArgs e)
		{
			SetEnabled(Enable);
		}

		private void BrowserDocumentView_FilterChanged(object sender, EventArgs e)
		{
			SetEnabled(Enable);
		}
	}

}
