using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Layout.Windows
{
    /// <summary>
    /// LayoutPort class that draws a north arrow for a linked map.
    /// </summary>
    public class NorthArrowLayoutPort : LinkedMapLayoutPort
    {
        #region Member fields

        /// <summary>
        /// Point style used to represent the north arrow.
        /// </summary>
        private TeltaTro.Styles.BasePointStyle _pointStyle = null;

        /// <summary>
        /// Font used to draw north arrow.
        /// </summary>
        private Font _font = null;

        /// <summary>
        /// FontFamily used to draw north arrow.
        /// </summary>
        private FontFamily _fontFamily = null;

        #endregion // Member fields

        #region Ctor/dtor/callbacks

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="linkedLayoutPort">LayoutPort that this class 
		/// will use to draw.</param>
        public NorthArrowLayoutPort(LayoutPort linkedLayoutPort)
            : base(linkedLayoutPort)
        {
            // We know we're hooked up to maps so typecasting is ok.
            TeltaTro.Windows.Application.IMapDocumentView imdv = linkedLayoutPort as TeltaTro.Windows.Application.IMapDocumentView;

            // Call helper Initialize method.
            Initialize(imdv.MapControl.Map);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="map">Map instance that this class 
		/// will use to draw.</param>
        public NorthArrowLayoutPort(Map map)
        {
            // Call helper Initialize method.
            Initialize(map);
        }
        /// <summary>
        /// Helper method so all the ctors can call Initialize.
        /// </summary>
        /// <param name="map">Map instance associate with this UiLayoutPort.</param>
        protected override void Initialize(Map map)
        {
            // Let the base port initialize first
            base.Initialize(map);

            // Set NorthArrowLayoutPort stylings etc.
			BorderStyle = TeltaTro.Styles.StockStyles.HollowLineStyle();

            // If the font cannot be created, PointStyle stays null, _font stays null, and drawing
            // falls back to a pen-drawn arrow.
            try
            {
                // Symbol uses the style's character code 42 from this font as the arrow glyph.
                TeltaTro.Styles.Font mapArrowsFont = new TeltaTro.Styles.Font("TeltaTro Arrows", 24);
                PointStyle = new TeltaTro.Styles.FontPointStyle((Int16)42, mapArrowsFont, (Int16)0, Color.Black, 24);
            }
            catch (System.ArgumentException)
            {
                // Do nothing, we'll default to a CS4 style Arrow instead.
            }
        }
        
        /// <summary>
        /// Gets and sets the point style for the arrow itself.
        /// The arrow can be styled using any point character 
        /// in a font installed on the user's machine.
        /// </summary>
        public TeltaTro.Styles.BasePointStyle PointStyle
        {
            get { return _pointStyle; }
            set
            {
                _pointStyle = value;

                TeltaTro.Styles.FontPointStyle fps = _pointStyle as TeltaTro.Styles.FontPointStyle;

                // Font objects are built only for font-based point styles; other styles leave the
                // previous font as it was.
                if (fps != (TeltaTro.Styles.BasePointStyle)null)
                {
                    // Create the Font and FontFamily for the point symbol.
                    _fontFamily = new FontFamily(fps.Font.Name);
                    // Font objects replaced here are not disposed.
                    _font = new System.Drawing.Font(_fontFamily, (float)fps.PointSize, GraphicsUnit.Point);
                }
            }
        }

        #endregion // Ctor/dtor/callbacks

        #region Miscellaneous methods/overrides

        /// <summary>
        /// Returns a cloned copy of the layoutport.
        /// </summary>
        public override Object Clone()
        {
            // The clone links to the same port, or without one to the same map, but it starts with the
            // default style.
            if (LinkedLayoutPort == null)
                return new TeltaTro.Layout.Windows.NorthArrowLayoutPort(this.Map);
            return new TeltaTro.Layout.Windows.NorthArrowLayoutPort(LinkedLayoutPort);
        }


        /// <summary>
        /// Get the symbol used to draw the arrow.
        /// </summary>
        private String Symbol
        {
            get
            {
                TeltaTro.Styles.FontPointStyle pointStyle = _pointStyle as TeltaTro.Styles.FontPointStyle;
                if (pointStyle != (TeltaTro.Styles.BasePointStyle)null)
                {
                    // The style's character code is drawn as a single-character string; without a
                    // font style the letter N is used.
                    return new string((char)(pointStyle.Code), 1);
                }
                else
                {
                    return new string('N', 1);
                }
            }
        }

        #endregion // Miscellaneous methods/overrides

        #region Drawing (Inactive!)

        /// <summary>
        /// Render north arrow when in inactive state.
        /// </summary>
        /// <param name="graphic"></param>
        /// <param name="rectBounds"></param>
        /// <param name="printing"></param>
        public override void DrawInactiveView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, Boolean printing)
        {
			// Calculate a center point for this graphic.
			System.Drawing.PointF center = new PointF(rectBounds.Left + (rectBounds.Width / 2), rectBounds.Top + (rectBounds.Height / 2));

			// Optionally rotate the graphics
			GraphicsState oldState = graphic.Save();
			// The graphics state was saved before the rotation and is restored at the end, so the
			// rotation also covers the border.
			Matrix matrix = graphic.Transform;
			// The arrow turns with the map rotation about the centre of the frame, so it keeps
			// pointing north.
			matrix.RotateAt((float)this.Map.Rotation, center);
			graphic.Transform = matrix;

            // If the font/font family are valid, use them to draw the arrow.
            if (_font != null)
            {
                // Setup StringFormat to center the text when drawing.
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                // Create a font instance sized to render the arrow.
                Font font = new Font(_fontFamily,
                    (float)rectBounds.Height, System.Drawing.GraphicsUnit.Pixel);

                // Offset the text back up a little so it's centered in the box
                int cellDescent = _fontFamily.GetCellDescent(FontStyle.Regular);
                // The font's cell descent is scaled to pixels; for a 96-pixel font with descent
                // 400 in an em of 2048, the offset is about 18.75, and center.Y moves down by
                // about 4.7.
                float offset = font.Size * cellDescent / _fontFamily.GetEmHeight(FontStyle.Regular);
                center.Y += offset / 4;

                // Create a SolidBrush and call DrawString to render the arrow.
                SolidBrush solidBrush = new SolidBrush(Color.FromArgb(0, 0, 0));

                // The StringFormat, Font and SolidBrush created for this call are not disposed
                // here.
                graphic.DrawString(Symbol, font, solidBrush, center, format);
            }
            else
            {
				// If the font or font family are invalid, fall back to drawing a default
				// arrow. The size is preset, as not to look odd when scaled using arbitrary paper
				// sizes and scaling.
				int penSize = 4;
				// The arrowhead scales with PaperScale but never drops below 1, while the pen
				// stays 4 units wide.
				double arrowWidth = (penSize * this.ParentControl.LayoutDoc.PaperScale);
				double arrowLength = (penSize * this.ParentControl.LayoutDoc.PaperScale);

				// Constrain the graphic to always be visible
				if (arrowWidth < 1)
					arrowWidth = 1;
				if (arrowLength < 1)
					arrowLength = 1;

				// Create an arrow to point towards the top of the screen pointing at North
				AdjustableArrowCap arrowCap = new AdjustableArrowCap((float)arrowWidth, (float)arrowLength, false);
				// The line runs from bottom to top, leaving 8 units of margin at each end, so the
				// cap points up to north before rotation.
				Pen pen = new System.Drawing.Pen(Color.Black, (float)penSize);
				pen.CustomEndCap = arrowCap;

				// Draw the line just at the very top of the port
				graphic.DrawLine(pen, center.X, rectBounds.Bottom - (penSize * 2), center.X, rectBounds.Top + (penSize * 2));
            }

            // The border is drawn inside the rotated transform, so it turns along with the arrow.
            DrawBorder(graphic, ref rectBounds, printing);

			// The transform is restored so later ports do not draw rotated.
			graphic.Restore(oldState);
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
            // Draw the symbol for the arrow in the center of the port.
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
    }
}
