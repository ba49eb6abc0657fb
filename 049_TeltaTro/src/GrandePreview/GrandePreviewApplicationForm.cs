/*
 * Lets users drag map and browser document views onto this main MDI window, and opens each dropped
 * view as a new document window. OnDragOver picks the drag effect from the pointer position and
 * from which of two named data formats the drag carries. OnDragDrop reads the same formats and
 * builds a MapForm from a cloned map or a BrowserForm around the browser view. It then registers
 * the new form with the application's window manager and shows it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TeltaTro.Engine;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.Browser.Data;
using TeltaTro.Layout.Windows;

namespace TeltaTro.GrandePreview
{   
    public class GrandePreviewApplicationForm : ApplicationForm
    {
        public GrandePreviewApplicationForm()
        {
            Name = "GrandePreviewApplicationForm";

            // Without AllowDrop set, the form raises neither DragOver nor DragDrop, so the two
            // handlers attached below would never run.
            AllowDrop = true;
            DragOver += OnDragOver;
            DragDrop += OnDragDrop;
        }

        public TeltaTro.Windows.Framework.IApplication Application
        {
            get { return TeltaTro.Windows.Framework.Application.GetApplication(); }
        }

        #region Drag & Drop Of Documents
        private void OnDragOver(object sender, DragEventArgs dea)
        {
            // DragEventArgs gives screen coordinates, so the point is mapped into the MDI client
            // area before the bounds test below.
            System.Drawing.Point dragPointClient = MdiClient.PointToClient(new System.Drawing.Point(dea.X, dea.Y));

            System.Windows.Forms.MdiClient mdiClient = MdiClient;
            if (!mdiClient.ClientRectangle.Contains(dragPointClient))
            {
                dea.Effect = DragDropEffects.None;
                return;
            }

            // When the data holds both formats, the browser view read second replaces the map
            // view.
            IDocumentView view = null;
            if (dea.Data.GetDataPresent(typeof(IMapDocumentView).ToString()))
            {
                view = (IDocumentView)dea.Data.GetData(typeof(IMapDocumentView).ToString());

            }
            if (dea.Data.GetDataPresent("TeltaTro.Windows.Forms.IBrowserDocumentView"))
            {
                view = (IDocumentView)dea.Data.GetData("TeltaTro.Windows.Forms.IBrowserDocumentView");
            }
                

            if (view != null)
            {
                // Embedded views default to Move when the source allows it, and switch to Copy
                // only while Ctrl is held; if neither effect is allowed, Effect is left unchanged.
                if (view is IEmbeddedDocumentView)
                {
                    if ((dea.AllowedEffect & DragDropEffects.Move) != 0)
                    {
                        dea.Effect = DragDropEffects.Move;
                    }

                    // ctrl key held (key state bit 8)
                    if ((dea.AllowedEffect & DragDropEffects.Copy) != 0
                        && (dea.KeyState & 8) != 0)
                    {
                        dea.Effect = DragDropEffects.Copy;
                    }
                }
                else
                {
                    // Other views are always offered as Copy, whatever AllowedEffect says.
                    dea.Effect = DragDropEffects.Copy;
                }
            }
        }

        // drag complete, retrieve document and add to MDI
        private void OnDragDrop(object sender, DragEventArgs dea)
        {
            System.Drawing.Point dragPointClient = MdiClient.PointToClient(new System.Drawing.Point(dea.X, dea.Y));

            // the document that might be dragged
            DocumentForm dragging = null;
            // Staying at Size.Empty means no size was derived, as happens for browser drops; the
            // new form then keeps its default size.
            System.Drawing.Size layoutPageSize = System.Drawing.Size.Empty;

            if ((dea.Data.GetDataPresent(typeof(IMapDocumentView).ToString())))
            {
                Cursor = Cursors.WaitCursor;
                IMapDocumentView draggedView = (IMapDocumentView)dea.Data.GetData(typeof(IMapDocumentView).ToString());
                // The dropped window gets its own cloned map rather than the dragged view's Map
                // object, and the property removal below acts on that clone.
                Map dragMap = draggedView.MapControl.Map.Clone() as Map;
                // remove designable objects from DragMap
                // the maptools add design nodes to maps for knowing
                // the active object. we don't want it in the 
                // grande window so we remove it.
                // rather than reference the TeltaTro.Tools.dll, the 
                // name of the tool property is duplicated here.
               
				FeatureViewer MapAsPropertySource = dragMap;
				if (MapAsPropertySource.CustomProperties != null && MapAsPropertySource.CustomProperties.Count > 0)
				{
					string AddMapToolPropertyName = "TeltaTro.Tools.MapToolsDefault.AddMapToolProperties";
					if (MapAsPropertySource.CustomProperties.Contains(AddMapToolPropertyName))
					{
						// remove property
						MapAsPropertySource.CustomProperties.Remove(AddMapToolPropertyName);
					}
				}

                MapForm mapForm = new TeltaTro.Windows.Forms.MapForm(dragMap);
                // test to see from where the drag came
                LayoutPort lp = draggedView as TeltaTro.Layout.Windows.LayoutPort;
                // A layout port gives the new window its unscaled page size; any other map view
                // gives the current pixel size of its map control.
                if (lp != null)
                {
                    layoutPageSize = lp.UnscaledSize;
                }
                else
                {
                    layoutPageSize = new System.Drawing.Size(draggedView.MapControl.Width, draggedView.MapControl.Height);
                }

                dragging = mapForm;
            }
            if ((dea.Data.GetDataPresent("TeltaTro.Windows.Forms.IBrowserDocumentView")))
            {
                Cursor = Cursors.WaitCursor;
                IBrowserDocumentView draggedView = (IBrowserDocumentView)dea.Data.GetData("TeltaTro.Windows.Forms.IBrowserDocumentView");
                BrowserForm fbForm = new BrowserForm(draggedView);
                dragging = fbForm;
            }

            if (dragging != null)
            {
                // add document form to window manager
                Application.WindowManager.RegisterDocumentForm(dragging);
                // In tabbed mode, position and size are not set and the form is only shown.
                if (!Application.WindowManager.TabbedMdi)
                {
                    dragging.StartPosition = FormStartPosition.Manual;
                    // The drop point is already in MdiClient coordinates, which are the
                    // coordinates an MDI child's Location uses.
                    dragging.Location = dragPointClient;
                    if (layoutPageSize != System.Drawing.Size.Empty)
                        dragging.ClientSize = layoutPageSize;
                }
                dragging.Show();
            }
            // This reset runs even when neither format was found, and it undoes the wait cursor
            // set by either branch.
            Cursor = Cursors.Default;
        }
        #endregion
    }
}
