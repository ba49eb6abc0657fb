using System;
using System.ComponentModel;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TeltaTro.Web.UI.WebControls
{
    /// <summary>
    /// the PointSelectionToolControl is one of a series of controllers that go along
    /// with each map tool within the TeltaTro for Web .Net.  This particular control represents
    /// the PointSelectionMapTool.
    /// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
    [ToolboxItem(false), ToolboxData("<{0}:PointSelectionToolControl runat=server></{0}:PointSelectionToolControl>")]
    public class PointSelectionToolControl : SelectionToolControl
    {
        /// <summary>
        /// the PointSelectionToolControl constructor, which sets the default 
        /// text, and image associated with the control.
        /// </summary>
        public PointSelectionToolControl()
            : base()
        {
            // The cursor is looked up under PointSelectionMapTool.Toolname plus .cur in the
            // resource directory.
            this.TooltipText = L10NUtils.Resources.GetString("PointSelectionMapToolHelpText");
            this.crsorImageUrl = TeltaTroMapTool.GetResourcePath() + "/" + PointSelectionMapTool.Toolname + ".cur";
        }

        #region overrides

        #region OnLoad

        /// <summary>
        /// This method overrides the base classes OnLoad method and assigns the appropriate
        /// maptool to the PointSelectionToolControl, and assigns the event handlers.
        /// </summary>
        /// <param name="e">the override parameters</param>
        protected override void OnLoad(EventArgs e)
        {
            // Base OnLoad runs first so that mapControl is available before the tool search.
            base.OnLoad(e);

            if (this.mapControl != null)
            {
                foreach (MapTool m in mapControl.MapTools)
                {
                    // If several point selection tools are registered, the last one found is used.
                    if (m is PointSelectionMapTool)
                    {
                        this.MapTool = m as PointSelectionMapTool;
                    }
                }
                if (this.MapTool != null)
                {
                    ((TeltaTroSelectionMapTool)this.MapTool).SelectionChanged += new TeltaTro.Engine.SelectionChangedEventHandler(this.OnSelectionChanged);
                    ((TeltaTroMapTool)this.MapTool).MapToolAction += new MapToolActionEventHandler(this.OnMapToolAction);
                }
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// This method overrides the base classes Dispose method and removes the 
        /// event handlers.
        /// </summary>
        public override void Dispose()
        {
            // Handlers are removed with new delegate instances, which still match because
            // delegates compare by target and method. Nothing is removed while MapTool is null.
            base.Dispose();
            if (this.MapTool != null)
            {
                ((TeltaTroSelectionMapTool)this.MapTool).SelectionChanged -= new TeltaTro.Engine.SelectionChangedEventHandler(this.OnSelectionChanged);
                ((TeltaTroMapTool)this.MapTool).MapToolAction -= new MapToolActionEventHandler(this.OnMapToolAction);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Listens to event messages that specifically apply to this control, and is raised
        /// whenever the selection is changed by the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnSelectionChanged(object sender, TeltaTro.Engine.SelectionChangedEventArgs e)
        {
            // Selection changes are forwarded only while this control's tool is the map's current
            // tool, so each selection event reaches only the active control.
            if (this.MapTool.Name.Equals(mapControl.MapTools.CurrentTool))
            {
                // Handlers are stored in the control's Events list under the key inherited from
                // SelectionToolControl.
                TeltaTro.Engine.SelectionChangedEventHandler temp = Events[selectionChangedEventHandler] as TeltaTro.Engine.SelectionChangedEventHandler;
                if (temp != null)
                {
                    temp(this, e);
                }
            }
        }
        #endregion
        #endregion

    }
}
