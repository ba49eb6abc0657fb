/*
 * Status bar panel that shows whether the active layout is in placeholder editing mode or normal
 * edit mode. Each Refresh unsubscribes from the previously tracked layout's ViewChangedEvent. It
 * then takes the LayoutControl of the new view if that view is a layout view, subscribes to its
 * layout, and rewrites the text.
 */
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Status bar panel to display layout tempalte mode.
	/// </summary>
	public class LayoutModePanel : StatusBarDocumentPanel
	{
		LayoutControl _layoutControl = null;
		
		public LayoutModePanel()
		{
		}
		
		/// <summary>
		/// Update on document view changes.
		/// </summary>
		public override void Refresh(IDocumentView view)
		{
			// Detaching before reassigning means events from a layout the panel no longer tracks
			// stop updating its text.
			if (_layoutControl != null)
			{
				_layoutControl.LayoutDoc.ViewChangedEvent -= new TeltaTro.Mapping.ViewChangedEventHandler(this.HandleViewChangedEvent);
			}
			// Stays null for a null or non-layout view, which leaves the panel unsubscribed and
			// its text cleared.
			LayoutControl layoutControl = null;
			if (view != null)
			{
				ILayoutDocumentView layoutView = view as ILayoutDocumentView;
				if(layoutView!=null)
				{
					layoutControl = layoutView.LayoutControl;
				}
			}
			_layoutControl = layoutControl;
			if (_layoutControl != null)
			{
				_layoutControl.LayoutDoc.ViewChangedEvent += new TeltaTro.Mapping.ViewChangedEventHandler(this.HandleViewChangedEvent);
			}
			UpdateText();
		}

		private void HandleViewChangedEvent(object sender, TeltaTro.Mapping.ViewChangedEventArgs e)
		{
			UpdateText();
		}

		private void UpdateText()
		{
			if (_layoutControl != null)
			{
				if (_layoutControl.PlaceholderEditingMode)
				{
					Text = resources.GetString("statusbar.layoutPlaceholderEditMode");
				}
				else
				{
					Text = resources.GetString("statusbar.layoutEditMode");
				}
			}
			else
			{
				// With no layout control the panel shows no text.
				Text = null;
			}
		}
	}
}
