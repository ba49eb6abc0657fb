using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Layout.Windows
{
    /// <summary>
    /// LayoutPort class that renders a scale bar for the linked map.
    /// </summary>
    public class ScaleBarLayoutPort : LinkedMapLayoutPort
    {
        #region Member fields

        /// <summary>
        /// Linked scalebar adornment that this layoutport will render.
        /// </summary>
        private TeltaTro.Mapping.ScaleBarAdornment _adornment = null;

        #endregion // Member fields

        #region Ctor/dtor/callbacks

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="linkedLayoutPort">LayoutPort that this class 
		/// will use to draw.</param>
        public ScaleBarLayoutPort(LayoutPort linkedLayoutPort)
            : base(linkedLayoutPort)
        {
            // We know we're hooked up to maps so typecasting is ok.
            TeltaTro.Windows.Application.IMapDocumentView imdv = linkedLayoutPort as TeltaTro.Windows.Application.IMapDocumentView;

            // Create the adorned from the iMapControl instnace.
            TeltaTro.Mapping.ScaleBarAdornment adornment = new 
                 TeltaTro.Mapping.ScaleBarAdornment(imdv.MapControl.Map);

            // Call helper Initialize method.
            Initialize(adornment);
        }


        /// <summary>
        /// Helper method so all the ctors can call Initialize.
        /// </summary>
        /// <param name="scalebarAdornment">Scale bar adornment associated with this UiLayoutPort.</param>
        private void Initialize (TeltaTro.Mapping.ScaleBarAdornment scalebarAdornment)
        {
            // Let the base port initialize first
            base.Initialize(scalebarAdornment.Map);

            // PaperWidth is set to 1 and the adornment's own border is turned off, because
            // DrawBorder in this port draws the frame.
            _adornment = scalebarAdornment;
            _adornment.PaperWidth = 1;
            // We always draw the border.
            _adornment.Border = false;

            // Scale bars have no placeholder tag.
            this.PlaceholderTag = null;

            // Set ScaleBarPort stylings etc.
            BorderStyle = TeltaTro.Styles.StockStyles.HollowLineStyle();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="scalebarAdornment">Scale bar adornment that this class 
		/// will use to draw.</param>
        public ScaleBarLayoutPort(TeltaTro.Mapping.ScaleBarAdornment scalebarAdornment)
        {
            // Call helper Initialize method.
            Initialize(scalebarAdornment);
        }


        /// <summary>
        /// Handler for the linked control replacing event
        /// </summary>
        /// <param name="sender">the control being replaced</param>
        /// <param name="e">event args</param>
        protected override void LinkedPort_Replacing(object sender, 
            LayoutPortReplacingEventArgs e)
        {
            // The base handler runs first; when e.Map is null it returns early, and so
            // does this handler, so no adornment is built with a null map.
            base.LinkedPort_Replacing(sender, e);
            if (e.Map == null)
                return;

            TeltaTro.Mapping.ScaleBarAdornment adornment = new TeltaTro.Mapping.ScaleBarAdornment(e.Map);
            
            // Call helper Initialize method.
            Initialize(adornment);
        }

        #endregion // Ctor/dtor/callbacks

        #region Miscellaneous methods/overrides

        /// <summary>
        /// Returns a cloned copy of the layoutport.
        /// </summary>
        public override Object Clone()
        {
            // Without a linked port the clone draws a new scale bar of the same map.
            if (LinkedLayoutPort == null)
                return new TeltaTro.Layout.Windows.ScaleBarLayoutPort(new TeltaTro.Mapping.ScaleBarAdornment(this.Map));
            return new TeltaTro.Layout.Windows.ScaleBarLayoutPort(LinkedLayoutPort);
        }

        #endregion // Miscellaneous methods/overrides

        #region Drawing (Inactive!)

        /// <summary>
        /// Render scale bar when in inactive state.
        /// </summary>
        /// <param name="graphic"></param>
        /// <param name="rectBounds"></param>
        /// <param name="printing"></param>
        public override void DrawInactiveView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, Boolean printing)
        {
            // The adornment is drawn into the port rectangle with no offset.
            _adornment.Draw(graphic, rectBounds, new System.Drawing.Point(0,0));
            DrawBorder(graphic, ref rectBounds, printing);
        }
        #endregion // Drawing (Inactive!)

        #region Placeholder drawing

        /// <summary>
        /// Used when the layout is in 'PlaceholderEditingMode' to customize
        /// what this port draws in such a mode.
        /// </summary>
        /// <param name="graphic"></param>
        /// <param name="rectBounds"></param>
        /// <param name="printing"></param>
        public override void DrawPlaceholderView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, Boolean printing)
        {
            // Draw the scalebar.
            DrawInactiveView(graphic, ref rectBounds, printing);

            // Draw the caption.
            DrawCaption(graphic, ref rectBounds, printing);
        }

        #endregion // Placeholder drawing

        #region Activation

        /// <summary>
        /// Do nothing.
        /// </summary>          
        public override void Activate()
        {
        }

        #endregion // Activation

        #region ScaleBar accessor
        /// <summary>
        /// Scalebar that this layoutport is linked to.
        /// </summary>
        public TeltaTro.Mapping.ScaleBarAdornment ScaleBar
        {
            get
            {
                return _adornment;
            }
        }
        #endregion // ScaleBar accessor
    }
}
