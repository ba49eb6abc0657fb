using TeltaTro.Layout.Windows;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Document view that hosts a layout control.
	/// </summary>
	public interface ILayoutDocumentView : IFeatureViewerDocumentView, IDocumentView
	{
        /// <summary>
        /// Get reference to the TeltaTro Layout control. Read Only.
        /// </summary>
        LayoutControl LayoutControl
        {
            // Read-only access to the layout control hosted by this view.
            get;
        }
	}
}
