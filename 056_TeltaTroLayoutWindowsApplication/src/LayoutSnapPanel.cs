/*
 * Snap status panel for layout views. Each Refresh moves the SnapEnabledChanged subscription from
 * the previously tracked control to the new view's LayoutControl, or to none for a null or
 * non-layout view, then updates the text. The control field and UpdateText are inherited from
 * SnapPanel.
 */
using System;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Status bar panel to display SnapPanel
	/// </summary>
	public class LayoutSnapPanel : SnapPanel
	{
		public LayoutSnapPanel()
		{
		}

		public LayoutSnapPanel(bool allowToggle) : base(allowToggle)
		{
		}
		/// <summary>
		/// Update on document view changes.
		/// </summary>
		public override void Refresh(IDocumentView view)
		{
			// Unsubscribing first keeps snap changes from an earlier view from rewriting this
			// panel's text.
			if (control != null)
			{
				control.Tools.MapToolProperties.SnapEnabledChanged -= new EventHandler(SnapChangedHandler);
			}
			FeatureViewerControl featureViewerControl = null;
			if (view != null)
			{
				ILayoutDocumentView layoutDocView = view as ILayoutDocumentView;
				if (layoutDocView != null)
				{
					featureViewerControl = layoutDocView.LayoutControl;
				}
			}
			// Set even when null, so a non-layout view leaves the panel tracking nothing.
			control = featureViewerControl;
			if (control != null)
			{
				control.Tools.MapToolProperties.SnapEnabledChanged += new EventHandler(SnapChangedHandler);
			}
			UpdateText();
		}

		private void SnapChangedHandler(object sender, EventArgs e)
		{
			UpdateText();
		}
	}
}
