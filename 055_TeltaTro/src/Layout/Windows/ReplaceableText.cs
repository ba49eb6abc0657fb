using TeltaTro.L10N;

namespace TeltaTro.Layout.Windows {

    /// <summary>
    /// An in-place editable view of text that can also participate in a layout.
    /// </summary>
    public class ReplaceableText : LayoutPort {

        private string _text;
        private InPlaceEditControl _control = null;
        private bool _editing = false;
        static private TeltaTro.Windows.Framework.PopupMenu _placeholderContextMenu;
        static private TeltaTro.Windows.Framework.PopupMenu _layoutContextMenu;
        private System.Drawing.StringAlignment _horizontalAlignment = System.Drawing.StringAlignment.Near;
        private System.Drawing.StringAlignment _verticalAlignment = System.Drawing.StringAlignment.Near;


        /// <summary>
        /// Left-click context menu to be displayed in plain placeholder edit mode.
        /// </summary>
        static public TeltaTro.Windows.Framework.PopupMenu PlaceholderContextMenu {
            get { return _placeholderContextMenu; }
            set { _placeholderContextMenu = value; }
        }


        /// <summary>
        /// Right-click context menu to be displayed in standard layout edit mode.
        /// </summary>
        static public TeltaTro.Windows.Framework.PopupMenu LayoutContextMenu {
            get { return _layoutContextMenu; }
            set { _layoutContextMenu = value; }
        }


        /// <summary>
        /// Called from LayoutControl.OnMouseUp to display the context menu.
        /// </summary>
        public override TeltaTro.Windows.Framework.PopupMenu ContextMenu {
            // Placeholder mode and standard layout mode each have their own shared menu. Both are
            // static, so every instance returns the same menu for a given mode.
            get { return PlaceholderEditingMode ? PlaceholderContextMenu : LayoutContextMenu; }
        }



        /// <summary>
        /// Constructor given the starting client position, placeholder tag, initial text, and style desired.
        /// Width and height will be auto-sized according to the sum of the text plus placeholder tag.
        /// </summary>
        public ReplaceableText(System.Drawing.Point startPoint, string placeholderTag, string text, System.Drawing.Font font, System.Drawing.Color textColor) {
            // Font, colour, tag and text must be set before the bounds are measured.
            Font = font;
            FontColor = textColor;
            PlaceholderTag = placeholderTag;
            Text = text;
            _control = new TeltaTro.Layout.Windows.InPlaceEditControl(this);
            // This must come after _control is assigned. MinimalTextBounds creates its Graphics
            // through Control, which returns _control.
            _control.Bounds = MinimalTextBounds(startPoint, PlaceholderTag, Text, font);
            _control.Multiline = true;
            // The gray border is drawn only while the placeholder tag is shown (see
            // DrawInactiveView).
            BorderStyle = new TeltaTro.Styles.SimpleLineStyle(new TeltaTro.Styles.LineWidth(1, TeltaTro.Styles.LineWidthUnit.Pixel), 6, System.Drawing.Color.Gray);
            HasActiveBorderBounds = false;
        }


        /// <summary>
        /// Construct a default replaceable text with default placeholder tag (resource value: "[Text]").
        /// Call 'AdjustTextBounds' later on to adjust the bounds to fit the text.
        /// </summary>
        public ReplaceableText(System.Drawing.Point startPoint, System.Drawing.Font font, System.Drawing.Color textColor)
            : this(startPoint, ((L10N.Resources)ResourceManager.Resources).GetString("ReplaceableText.DefaultPlaceholderTag"), "", font, textColor) {

        }


        /// <summary>
        /// Constructor given an initial rectangle for the bounds, placeholder tag, initial text, and style desired.
        /// </summary>
        public ReplaceableText(System.Drawing.Rectangle bounds, string placeholderTag, string text, System.Drawing.Font font, System.Drawing.Color textColor)
            : this(bounds.Location, placeholderTag, text, font, textColor) {

            // This overrides the size measured by the chained constructor. The caller's rectangle
            // wins, even if it is smaller than the tag or text.
            _control.Bounds = bounds;
        }


        /// <summary>
        /// Constructor for default text value and placeholder tag in the replaceable text.
        /// </summary>
        public ReplaceableText(System.Drawing.Rectangle bounds, System.Drawing.Font font, System.Drawing.Color textColor)
            : this(bounds, ((L10N.Resources)ResourceManager.Resources).GetString("ReplaceableText.DefaultPlaceholderTag"), "", font, textColor) {

        }


        /// <summary>
        /// Returns the minimum bounds of a replaceable text that would contain either
        /// the placeholder tag or text, whichever is longer. The start point will be the
        /// top-left corner of the bounds.
        /// </summary>
        private System.Drawing.Rectangle MinimalTextBounds(System.Drawing.Point startPoint, string placeholderTag, string text, System.Drawing.Font font) {
            // The Graphics comes from the edit control, so measurements use that control's device
            // context.
            using (var graphic = Control.CreateGraphics()) {
                var sizePlaceholderTag = graphic.MeasureString(placeholderTag, font);
                var sizeText = graphic.MeasureString(text, font);
                // The larger of the two sizes is taken and rounded up. For example, a tag 40.2
                // wide and an empty text 0.0 wide give a width of 41.
                var width = (int)(System.Math.Ceiling(System.Math.Max(sizePlaceholderTag.Width, sizeText.Width)));
                var height = (int)(System.Math.Ceiling(System.Math.Max(sizePlaceholderTag.Height, sizeText.Height)));
                return new System.Drawing.Rectangle(startPoint, new System.Drawing.Size(width, height));
            }
        }


        /// <summary>
        /// Specifies the horizontal alignment of the text when drawn.
        /// </summary>
        public System.Drawing.StringAlignment HorizontalAlignment {
            get { return _horizontalAlignment; }
            set { _horizontalAlignment = value; }
        }


        /// <summary>
        /// Specifies the vertical alignment of the text when drawn.
        /// </summary>
        public System.Drawing.StringAlignment VerticalAlignment {
            get { return _verticalAlignment; }
            set { _verticalAlignment = value; }
        }


        public virtual void Redraw() {

        }


        /// <summary>
        /// Accessor for the in-place edit control, which provides the edit mode view of the text.
        /// </summary>
        public override System.Windows.Forms.Control Control {
            get { return _control; }
        }


        /// <summary>
        /// Clones the entire replaceable text, including the placeholder tag and the text, constructing
        /// a new replaceable text with a distinct key and control instance. The cloned, replaceable text's
        /// text and font properties will be the same as this replaceable text.
        /// </summary>
        public override object Clone() {
            // This reads the live editor contents rather than Text, so unsaved edits made during
            // an active session are copied too.
            return new ReplaceableText(Control.Bounds, PlaceholderTag, _control.Text, Font, FontColor);
        }


        /// <summary>
        /// Gets or sets the actual text associated with the in-place edit control.
        /// </summary>
        public virtual string Text {
            get { return _text; }
            set { _text = value; }
        }


        /// <summary>
        /// Redundant with 'FontColor'.
        /// </summary>
        public System.Drawing.Color TextColor {
            get { return FontColor; }
        }


        /// <summary>
        /// Draws the text inside the replaceable text in the given graphic context.
        /// </summary>
        public virtual void DrawText(System.Drawing.Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing) {
            // The alignment comes from the two alignment properties. The font is scaled the same
            // way as in the editor set up by Activate.
            var brush = new System.Drawing.SolidBrush(FontColor);
            var strformat = new System.Drawing.StringFormat();
            strformat.Alignment = _horizontalAlignment;
            strformat.LineAlignment = _verticalAlignment;
            graphic.DrawString(DisplayText, ScaledFont(Font), brush, rectBounds, strformat);
        }


        /// <summary>
        /// Returns true if the text to display is the placeholder tag.
        /// </summary>
        private bool DisplayPlaceholderTag {
            // Empty text falls back to the tag, so an empty box is still visible and clickable.
            get { return PlaceholderEditingMode || Text.Length == 0; }
        }


        /// <summary>
        /// Returns the text that should be displayed based on whether we're in placeholder editing mode
        /// (invokeable by host application)
        /// </summary>
        public string DisplayText {
            get { return DisplayPlaceholderTag ? PlaceholderTag : Text; }
        }


        /// <summary>
        /// Displays the text (as edit box when not in simple placeholder editing mode).
        /// If in placeholder editing mode, displays a border and the placeholder tag;
        /// otherwise, lets the in-place edit control (being a first-class control, always)
        /// do its own thing... but hides itself when activated.
        /// </summary>
        public override void DrawInactiveView(System.Drawing.Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing) {
            // The border marks a box that shows its tag. A box showing real text has no border.
            if (DisplayPlaceholderTag) {
                DrawBorder(graphic, ref rectBounds, printing);
            }
            // While editing, the edit control paints the text itself. Skipping it here avoids
            // drawing the same text twice.
            if (_editing == false) {
                DrawText(graphic, ref rectBounds, printing);
            }
        }


        public override void DrawCaption(System.Drawing.Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing) {
            
        }


        /// <summary>
        /// Not used.
        /// </summary>
        public override void SetDpiX(float dpi) {
            
        }


        /// <summary>
        /// Not used.
        /// </summary>
        public override void SetDrawingAttributes(TeltaTro.Mapping.DrawingAttributes drawingAttributes) {
            
        }


        /// <summary>
        /// Handles left mouse down event, which results in activating the replaceable text.
        /// </summary>
        public override void InternalOnMouseDown(System.Windows.Forms.MouseEventArgs mea) {
            // In placeholder mode the port behaves like any layout port. Otherwise the click is
            // forwarded so the caret can be placed in the editor.
            if (PlaceholderEditingMode) {
                base.InternalOnMouseDown(mea);
            }
            else {
                _control.InternalOnMouseDown(mea);
            }
        }


        /// <summary>
        /// In edit mode, moves the replaceable text to the top of the control's drawing order, and gives
        /// it focus for editing. Also shows the hidden control, editing continues in the contained in-place edit control.
        /// Deactivates any other active layout ports.
        /// </summary>
        public override void Activate() {
            // This is set first so that any repaint during activation already skips the static
            // text.
            _editing = true;
            TeltaTro.Layout.LayoutFeature thisFeature = new LayoutFeature(Key, ParentControl.LayoutDoc);

            // The port is taken out of the document selection before editing begins.
            if (thisFeature.Selected) {
                var selection = ParentControl.LayoutDoc.SelectedFeatures;
                selection.Remove(thisFeature.Key);
            }

            if (PlaceholderEditingMode) {
                base.Activate();
            }
            else {
                // The editor is added to the parent only once. Later activations reuse it.
                if (_control.Parent == null) {
                    ParentControl.AddControl(_control);
                }
                ParentControl.BringToFront(_control);
                // Client bounds are the basis for where the editor is placed on screen.
                System.Drawing.Rectangle rc = ClientBounds;

                // Shrink bounds to avoid single point repaint problem.
                rc.Inflate(-1, -1);
                // After Inflate(-1, -1), a 100x20 box at (10,10) becomes 98x18 at (11,11).
                _control.Initialize(Text, rc, ScaledFont(Font), FontColor, _horizontalAlignment, _verticalAlignment);
                _control.Visible = true;
                SetCursorWhileActivated();
                // Only one port may be active. Any other active port is deactivated, which commits
                // its text.
                if ((_collection.ActivePort != null) && (!ReferenceEquals(_collection.ActivePort, this))) {
                    _collection.ActivePort.Deactivate();
                }
                _collection.ActivePort = this;
            }
            // This repaints immediately so the static text disappears under the editor.
            UpdateNow();
        }


        /// <summary>
        /// Gets the updated text from the in-place edit control.
        /// </summary>
        public override void Deactivate() {
            if (PlaceholderEditingMode == false) {
                Text = _control.Text;   // Retrieve the text now, in case the placeholder editing mode state changes before the next control activation!
                // The box grows if the committed text no longer fits.
                AdjustTextBounds();
            }
            // _editing is cleared only after the base deactivation, so static text reappears only
            // once the editor session has ended.
            base.Deactivate();
            _editing = false;
        }


        /// <summary>
        /// Adjust the size of the replaceable text to fit the text. Normally, this is done when deactivating.
        /// </summary>
        public void AdjustTextBounds() {
            // The top-left corner stays fixed, so growth goes right and down.
            var start = new System.Drawing.Point(ClientBounds.Left, ClientBounds.Top);
            var minSize = MinimalTextBounds(start, PlaceholderTag, Text, ScaledFont(Font));
            // Bounds only ever grow, never shrink. For example, a 120x20 box holding text that
            // needs 90x25 becomes 90x25. A 120x20 box needing 90x18 stays unchanged.
            if (minSize.Width > ClientBounds.Width || minSize.Height > ClientBounds.Height) {
                ClientBounds = minSize;
            }
        }


        /// <summary>
        /// Not used.
        /// </summary>
        public override void DrawActivationMarks() {

        }


        /// <summary>
        /// Does not accept drag sources.
        /// </summary>
        public override bool AcceptsDragSource(System.Windows.Forms.DragEventArgs dea) {
            return false;
        }
    }
}
