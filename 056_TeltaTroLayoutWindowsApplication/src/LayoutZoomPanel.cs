/*
 * Status bar panel showing the active layout's paper scale as a percentage. Refresh moves the
 * ViewChangedEvent subscription to the new view's layout, or drops it for a null or non-layout
 * view. Each view change then reformats the text.
 */
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Status bar panel to display layout zoom.
	/// </summary>
	public class LayoutZoomPanel : StatusBarDocumentPanel
	{
		Layout _layout = null;
		
		public LayoutZoomPanel()
		{
		}
		
		/// <summary>
		/// Update on document view changes.
		/// </summary>
		public override void Refresh(IDocumentView view)
		{
			if (_layout != null)
			{
				_layout.ViewChangedEvent -= new TeltaTro.Mapping.ViewChangedEventHandler(this.HandleViewChangedEvent);
			}
			Layout layout = null;
			if (view != null)
			{
				ILayoutDocumentView layoutView = view as ILayoutDocumentView;
				if(layoutView!=null)
				{
					layout = layoutView.LayoutControl.LayoutDoc;
				}
			}
			_layout = layout;
			if (_layout != null)
			{
				_layout.ViewChangedEvent += new TeltaTro.Mapping.ViewChangedEventHandler(this.HandleViewChangedEvent);
			}
			UpdateText();
		}

		private void HandleViewChangedEvent(object sender, TeltaTro.Mapping.ViewChangedEventArgs e)
		{
			UpdateText();
		}

		private void UpdateText()
		{
			if (_layout != null)
			{
				double val = _layout.PaperScale;
				// The scale is multiplied by 100 and formatted with ###.##, so 0.5 shows as 50 and
				// 0.125 as 12.5. Because every digit placeholder is #, a scale of 0 formats as an
				// empty string inside the statusbar.layoutzoom pattern.
				Text = string.Format(resources.GetString("statusbar.layoutzoom"), (val*100).ToString("###.##"));
			}
			else
			{
				Text = null;
			}
		}
	}
}
