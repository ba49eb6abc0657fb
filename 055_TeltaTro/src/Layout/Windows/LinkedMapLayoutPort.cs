using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.Layout;

namespace TeltaTro.Layout.Windows
{
    /// <summary>
    /// Base class for UiLayoutPort classes that depend on a Map/MapControl instance
    /// so that synchronization with their linked LayoutPort can occur.
    /// </summary>
    public abstract class LinkedMapLayoutPort : LayoutPort
    {
        #region Member fields

        /// <summary>
        /// Linked Map instance.
        /// </summary>
        private Map _map = null;

        /// <summary>
        /// Control associated with this port.
        /// </summary>
        private EmbeddedEmptyControl _control = null;

        /// <summary>
        /// LayoutPort that this port is linked to via the Replacing event.
        /// </summary>
        /// <remarks>Can be null</remarks>
        private LayoutPort _linkedLayoutPort = null;

        #endregion // Member fields

        #region Ctor/dtor/callbacks
        /// <summary>
        /// Constructor.
        /// </summary>
        protected LinkedMapLayoutPort()
        {
            _control = new EmbeddedEmptyControl(this);
            _control.Text = "";
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected LinkedMapLayoutPort(LayoutPort layoutPort)
            : this()
        {
            LinkedLayoutPort = layoutPort;
        }

        /// <summary>
        /// An unlinked port searches for the map view port that shows the same Map; if several
        /// match, the last one found is used.
        /// </summary>
        public override void Synchronize()
        {
            if (_linkedLayoutPort == null)
            {
                foreach (LayoutPort port in ParentControl.LayoutDoc.Ports)
                {
                    TeltaTro.Windows.Application.IMapDocumentView imdv = port as TeltaTro.Windows.Application.IMapDocumentView;
                    if (imdv != null && imdv.MapControl.Map == _map)
                    {
                        LinkedLayoutPort = port;
                    }
                }
            }
        }

        /// <summary>
        /// Property getter for linked Map.
        /// </summary>
        public Map Map
        {
            get { return _map; }
        }

        /// <summary>
        /// Helper method called by ctors to initialize object.
        /// </summary>
        /// <param name="map">Map instance associated with this CP.</param>
        protected virtual void Initialize(Map map)
        {
            // Initialize subscribes to view changes without unsubscribing first; callers detach
            // from the previous map before calling it again.
            _map = map;
            _map.ViewChangedEvent += new TeltaTro.Mapping.ViewChangedEventHandler(HandleMapViewChangedEvent);

            // Set CP caption from Map.
            Caption = _map.Alias;
        }

        /// <summary>
        /// Layout port that this class will reflect.
        /// </summary>
        public LayoutPort LinkedLayoutPort
        {
            get { return _linkedLayoutPort; }
            set
            {
                // The handlers are moved from the old linked port to the new one; a null value
                // throws when the handlers are attached.
                if (_linkedLayoutPort != null)
                {
                    _linkedLayoutPort.Closed -= new EventHandler(LinkedPort_Closed);
                    _linkedLayoutPort.Replacing -= new ReplacingEventHandler(LinkedPort_Replacing);
                }

                _linkedLayoutPort = value;

                _linkedLayoutPort.Closed += new EventHandler(LinkedPort_Closed);
                _linkedLayoutPort.Replacing += new ReplacingEventHandler(LinkedPort_Replacing);
            }
        }

        /// <summary>
        /// Callback for the LayoutPort closed event
        /// </summary>
        /// <param name="sender">the layoutport being closed</param>
        /// <param name="e">emtpy event args</param>
        protected virtual void LinkedPort_Closed(object sender, EventArgs e)
        {
            // When the whole collection is being cleared, this port is not closed here, because
            // Clear disposes it anyway.
            if (!ParentControl.LayoutDoc.Ports.Clearing)
            {
                Close();
            }
        }

        /// <summary>
        /// LayoutPortReplacing event handler that updates port state to reflect
        /// the new LayoutPort instance.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">LayoutPort replacing args.</param>
        protected virtual void LinkedPort_Replacing(object sender, LayoutPortReplacingEventArgs e)
        {
            // A replacement without a map keeps the current link and map unchanged.
            if (e.Map == null)
            {
                return;
            }

            // Detach from original Map.
            if(_map != null)
                _map.ViewChangedEvent -= new TeltaTro.Mapping.ViewChangedEventHandler(HandleMapViewChangedEvent);

            // Assign new linked port instance.
            LinkedLayoutPort = e.LayoutPort;

            // Re-initialize after removing ourselves from the ViewChangedEvent
            Initialize(e.Map);
        }

        /// <summary>
        /// Overridden to unhook MapViewChanged event handler.
        /// </summary>
        public override void Dispose()
        {
            if(_map != null)
                _map.ViewChangedEvent -= new TeltaTro.Mapping.ViewChangedEventHandler(HandleMapViewChangedEvent);

            if (_linkedLayoutPort != null)
            {
                _linkedLayoutPort.Closed -= new EventHandler(LinkedPort_Closed);
                _linkedLayoutPort.Replacing -= new ReplacingEventHandler(LinkedPort_Replacing);
            }

            base.Dispose();
        }

        #endregion // Ctor/dtor/callbacks

        #region View changed handler (triggers repaint in this port)

        /// <summary>
        /// Handles map lview changed events associated with the linked map instance
        /// by invalidating this port so that it redraws correctly.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Event args.</param>
        private void HandleMapViewChangedEvent(object sender, TeltaTro.Mapping.ViewChangedEventArgs e)
        {
            // Only this port's client area is invalidated, so a map view change repaints just the
            // linked element.
            if (ParentControl.LayoutDoc != null)
                ParentControl.LayoutDoc.Invalidate(this.ClientBounds, false);
        }

        #endregion // View changed handler (triggers repaint in this port)

        #region Overriden members

        /// <summary>
        /// OVerridden control property that returns an invisible control.
        /// </summary>
        public override System.Windows.Forms.Control Control
        {
            // The port is shown through an empty control, so it has no live map of its own.
            get { return _control;  }
        }

        /// <summary>
        /// Overridden SetDpiX method that does nothing since Dpi does not apply to an 
        /// embedded map instance.
        /// </summary>
        /// <param name="dpi">The Dpi</param>
        public override void SetDpiX(float dpi)
        {
        }
        
        /// <summary>
        /// Overridden SetDrawingAttributes method that does nothing.
        /// </summary>
        /// <param name="drawingAttributes">The DrawingAttributes</param>
        public override void SetDrawingAttributes(TeltaTro.Mapping.DrawingAttributes drawingAttributes)
        {
        }
        #endregion // Overriden members
    }

}
