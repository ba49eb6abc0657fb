/*
 * Base for tool commands that are enabled for a layout view or for a map view with at least one
 * layer. Each change of active view re-checks this; the command starts disabled until the first
 * change.
 */
using TeltaTro.Mapping;
using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Commands
{
    /// <summary>
    /// Base class for miscellaneous tools.
    /// </summary>
    public abstract class MiscToolCommandBase : ToolCommandBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        protected MiscToolCommandBase()
        {
            // Subscribed before the derived constructors run, so handlers added there come after
            // this one.
            WindowManager.ActiveDocumentViewChanged += new System.EventHandler(WindowManager_ActiveDocumentViewChanged);
            SetEnabled(false);
        }

        private void WindowManager_ActiveDocumentViewChanged(
            object o, System.EventArgs e)
        {
            IFeatureViewerDocumentView fdView =
                WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;

            if (fdView != null)
            {
                // both map and layout document views are subclasses of IFeatureViewerDocumentView
                if (fdView is IMapDocumentView)
                {

                    // Both map and layout views implement IFeatureViewerDocumentView, so the map
                    // case is tested first.
                    Map mapObject = ((IMapDocumentView)fdView).MapControl.Map;

                    if (mapObject != null)
                    {
                        // An empty map disables the command: zero layers gives false.
                        SetEnabled(mapObject.Layers.Count > 0);
                        // A map view whose Map is null falls out of this branch and leaves the
                        // enabled state as it was.
                        return;
                    }
                }
                else if (fdView is ILayoutDocumentView)
                {
                    // Layout views are always enabled here; derived classes may narrow this with
                    // their own handlers.
                    SetEnabled(true);
                    return;
                }
                else
                {
                    SetEnabled(false);
                    return;
                }
            }
            else
            {
                SetEnabled(false);
            }
        }
	}
}
