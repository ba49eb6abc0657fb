/*
 * Keeps a layout tool command enabled only while the active view is a layout that holds a frame
 * showing a map. Each change of active view detaches from the old layout document, stores the new
 * layout control, sets the enabled state and attaches to the new layout's content changes. Every
 * later content change checks the layout again, so adding or removing a map frame switches the
 * command on or off.
 */
using System;

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;

using TeltaTro.Layout.Windows;
using TeltaTro.Layout;


namespace TeltaTro.Windows.Commands
{

    /// <summary>
    /// Base class for layout tool commands that need a map embedded in the layout.
    /// Provides checking for an embedded map in the layout.
    /// </summary>
    public abstract class EmbeddedMapDependentToolCommandBase : MiscToolCommandBase
    {
        /// <summary>
        /// Layout control of the layout view being tracked; null whenever the active view is not a
        /// layout, which makes Attach and Detach do nothing.
        /// </summary>
        private LayoutControl _layoutControl = null;

        public EmbeddedMapDependentToolCommandBase()
        {
            // Registered after the handler MiscToolCommandBase adds, because the base constructor
            // body runs first.
            WindowManager.ActiveDocumentViewChanged +=
                new System.EventHandler(WindowManager_ActiveDocumentViewChanged);
        }

        /// <summary>
        /// Hook up handler for layout contents changing.
        /// </summary>
        public void Attach()
        {
            if (_layoutControl != null)
            {
                _layoutControl.LayoutDoc.ContentsChanged +=
                    new LayoutContentsChangedEventHandler(OnLayoutContentsChanged);
            }
        }

        /// <summary>
        /// Unhook up handler for layout contents changing.
        /// </summary>
        public void Detach()
        {
            if (_layoutControl != null)
            {
                _layoutControl.LayoutDoc.ContentsChanged -=
                    new LayoutContentsChangedEventHandler(OnLayoutContentsChanged);
            }
        }

        /// <summary>
        /// Determines whether the current layout has an embedded map.
        /// </summary>
        private bool HasEmbeddedMap()
        {
            bool hasEmbeddedMap = false;
            // Needs a non-null _layoutControl; both callers use it only while a layout is being
            // tracked. An empty feature list gives false.
            foreach (LayoutFeature f in _layoutControl.LayoutDoc.Features)
            {
                if (f.IsFrame)
                {
                    LayoutPort port = f.Port as LayoutPort;
                    // A frame counts only if its port is a LayoutPort that is also a map document
                    // view; other frames are skipped.
                    IMapDocumentView mapView = port as IMapDocumentView;
                    if (mapView != null)
                    {
                        hasEmbeddedMap = true;
                    }
                }
            }
            return hasEmbeddedMap;
        }

        private void WindowManager_ActiveDocumentViewChanged(
            object o, System.EventArgs e)
        {
            IFeatureViewerDocumentView fdView =
                WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;

            ILayoutDocumentView ldView =
                fdView as ILayoutDocumentView;

            // Detaching before the field is replaced removes the handler from the old layout
            // document, not the new one.
            Detach();

            if (ldView != null)
            {
                _layoutControl = ldView.LayoutControl;
                // Enabled state is set before Attach, so it matches the layout's contents at the
                // moment of the switch.
                SetEnabled(HasEmbeddedMap());
                Attach();
            }
            else
            {
                SetEnabled(false);
                _layoutControl = null;
            }
        }


        public void OnLayoutContentsChanged(object obj, LayoutContentsChangedEventArgs e)
        {
            SetEnabled(HasEmbeddedMap());
        }
    }
}
