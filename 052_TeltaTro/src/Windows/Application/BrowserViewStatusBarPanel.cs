/*
 * Shows in the status bar which records the upper or lower pane of the active browser view
 * displays. Refresh moves the visible-range and row-count subscriptions from the previous view to
 * the new one, and either event rewrites the text through UpdateText.
 */
using System;
using System.Windows.Forms;

using TeltaTro.Geometry;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Controls;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;


namespace TeltaTro.Windows.Application
{
	public class BrowserViewStatusBarPanel : StatusBarDocumentPanel
	{
		private IBrowserDocumentView _view;

		private bool _upperPane;

		/// <summary>
		/// upperRange selects whether the panel reports the upper-left or the lower-left visible
		/// range.
		/// </summary>
		public BrowserViewStatusBarPanel(bool upperRange) : base()
		{
			_upperPane = upperRange;
			Width = 300;
		}

		/// <param name="view">Active view.</param>
		public override void Refresh(IDocumentView view)
		{
			// Unsubscribing from the old view first keeps a replaced view from still updating this
			// panel.
			if (_view != null)
			{
				_view.BrowserControl.VisibleRangesChanged -= new EventHandler(Rows_VisibleRangeChanged);
				_view.BrowserControl.Rows.CountChanged -= new EventHandler(Rows_CountChanged);
			}

			// Grab the window.
			_view = view as IBrowserDocumentView;

			// Listen for changes to the visible rows.
			if (_view != null)
			{
				_view.BrowserControl.VisibleRangesChanged += new EventHandler(Rows_VisibleRangeChanged);
				_view.BrowserControl.Rows.CountChanged += new EventHandler(Rows_CountChanged);
			}
			UpdateText();
		}

		private void Rows_VisibleRangeChanged(object sender, EventArgs e)
		{
			UpdateText();
		}

		private void Rows_CountChanged(object sender, EventArgs e)
		{
			UpdateText();
		}

		private void UpdateText()
		{
			if (_view != null)
			{
				// The panel hides itself when the chosen pane has no visible range.
				BrowserRange range = UpperPane ? _view.BrowserControl.VisibleRanges.UpperLeft : _view.BrowserControl.VisibleRanges.LowerLeft;
				Visible = (range != null);
				
				if (Visible)
				{
					// The reported total is Rows.Count minus one, so a single row reads "No
					// Records" and 11 rows show as "of 10".
					if (_view.BrowserControl.Rows.Count <= 1)
					{
						Text = "No Records";
					}
					else
					{
						Text = string.Format(
						OnePane ? "Records {0} to {1} of {2}" : UpperPane ? "Upper Records {0} to {1} of {2}" : "Lower Records {0} to {1} of {2}",
						range.Top, range.Bottom, _view.BrowserControl.Rows.Count - 1);
					}
				}
			}
			else
			{
				_view = null;
			}
		}

		private bool UpperPane
		{get{return _upperPane;}}

		/// <summary>
		/// True only for the upper panel when there is no lower pane, which drops the Upper prefix;
		/// it reads _view, so it is used only after the null check.
		/// </summary>
		private bool OnePane
		{get{return _upperPane && _view.BrowserControl.VisibleRanges.LowerLeft == null;}}
	}
}
