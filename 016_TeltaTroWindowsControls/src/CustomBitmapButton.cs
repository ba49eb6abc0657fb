/*
 * Owner-drawn button showing a centred image, with a raised or sunken 3D border depending on
 * whether it is pushed. Mouse presses and the Space key flip m_State between Normal and Pushed.
 * The matching release returns it to Normal unless the button is a ToggleButton left pushed, and
 * m_Toggled follows these changes. OnPaint reads m_State, FlatMode, Enabled and the focus flag.
 * ComputeImageLocation keeps the image origin current whenever the image or the size changes. A
 * Space release raises Click itself; mouse clicks go through the base control's Click handling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Button that displays an image and can act as a normal or toggle button.
    /// </summary>
    public class CustomBitmapButton : System.Windows.Forms.UserControl
    {
        #region member variables
        /// <summary>
        /// Set and cleared by the focus overrides; the focus rectangle is drawn only while it is
        /// true.
        /// </summary>
        private bool m_HasFocus;
        internal System.Drawing.Image m_Image;
        /// <summary>
        /// Drives the border and the image offset in OnPaint; only a ToggleButton keeps Pushed
        /// after a release.
        /// </summary>
        private CustomBitmapButton.State m_State;
        private CustomBitmapButton.Types m_Type;
        /// <summary>
        /// Top-left of the image, recomputed only when Image is set or the size changes.
        /// </summary>
        private int m_XStart;
        private int m_YStart;
        private bool m_Toggled;
        private bool m_DrawFocusRect = true;
        private bool _bDrawFlat = false;
        /// <summary>
        /// Made dotted in the constructor; it outlines the focus in flat mode instead of solid
        /// black.
        /// </summary>
        private System.Drawing.Pen _penForFlatButtons = new Pen(Color.Black);
        /// <summary>
        /// Stops a held Space key from re-toggling on auto-repeat and pairs each key-up with its
        /// own key-down.
        /// </summary>
        private bool m_SpaceKeyDown;
        #endregion 

        public enum State
        {
            /// <summary>
            /// Normal Button State
            /// </summary>
            Normal,
            /// <summary>
            /// Button Pushed State
            /// </summary>
            Pushed
        }

        public enum Types
        {
            /// <summary>
            /// Normal Button
            /// </summary>
            Normal,
            /// <summary>
            /// Toggle Button
            /// </summary>
            ToggleButton,
            /// <summary>
            /// Normal button that shows a fill style sample
            /// </summary>
            FillStyle,
            /// <summary>
            /// Normal button that shows a symbol sample
            /// </summary>
            Symbol,
            /// <summary>
            /// Normal button (the name the map editing page uses)
            /// </summary>
            Push = Normal,
            /// <summary>
            /// Push and PushButton share Normal's value, so comparisons treat them as Normal.
            /// </summary>
            PushButton = Normal,
            /// <summary>
            /// Normal buttons that show an image, an ellipse sample or a small drawer tab
            /// </summary>
            Image,
            Ellipse,
            DrawerTabSmall
        }
        #region constructors
        /// <summary>
        /// a constructor
        /// </summary>
        public CustomBitmapButton()
        {
            InitializeComponent();
            _penForFlatButtons.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }
        #endregion 

        #region Properties
        /// <summary>
        /// Get/Set Image to be displayed
        /// </summary>
        public System.Drawing.Image Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                ComputeImageLocation();
                Invalidate();
            }
        }

        /// <summary>
        /// Get/Set type of Button
        /// </summary>
        public Types ButtonType
        {
            get { return m_Type; }
            // Changing the type does not reset m_State or repaint.
            set { m_Type = value; }
        }

        /// <summary>
        /// Get/Set whether the Toggle Button is toggle or not.
        /// For a normal button, the toggled property reflects button state
        /// </summary>
        public bool Toggled
        {
            get { return m_Toggled; }
            set
            {
                m_Toggled = value;

                // Only a ToggleButton shows the pushed state; for other types m_Toggled is stored
                // but the button is drawn normal.
                if (m_Toggled && m_Type == Types.ToggleButton)
                    m_State = State.Pushed;
                else
                    m_State = State.Normal;

                Invalidate();
            }
        }
        /// <summary>
        /// Gets or Sets whether the focus rectangle is painted around the buttons when the buttons gains focus.
        /// By default paint focus rectangle is on
       /// </summary>

        public bool PaintFocusRectangle
        {
            get { return m_DrawFocusRect; }
            set { m_DrawFocusRect = value; }
        }

        /// <summary>
        /// If true, 3d effects are not drawn for the button
        /// </summary>
        /// <value></value>
        public bool FlatMode
        {
            // Takes effect at the next paint; the setter does not invalidate.
            set { _bDrawFlat = value; }
            get { return _bDrawFlat; }
        }
        #endregion 

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Sets the default size to 56 by 56 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "CustomBitmapButton";
            Size = new Size( 56, 56 );	    
        }
        #endregion

        #region Overidden Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Enabled)
            {
                // Disabled: a raised or flat border regardless of m_State, with the image grayed
                // against BackColor.
                ControlPaint.DrawBorder3D(
                    e.Graphics,
                    0, 0,
                    Width, Height,
                    FlatMode ? Border3DStyle.Flat : Border3DStyle.Raised,
                    Border3DSide.All);

                if (m_Image != null)
                    ControlPaint.DrawImageDisabled(
                        e.Graphics,
                        m_Image,
                        m_XStart, m_YStart,
                        BackColor);
            }

            else
            {
                switch (m_State)
                {
                    case State.Normal:

                        ControlPaint.DrawBorder3D(
                            e.Graphics,
                            0, 0,
                            Width, Height,
                            FlatMode ? Border3DStyle.Flat : Border3DStyle.Raised,
                            Border3DSide.All);

                        if (m_Image != null)
                            e.Graphics.DrawImage(m_Image, m_XStart, m_YStart);

                        break;

                    case State.Pushed:

                        ControlPaint.DrawBorder3D(
                            e.Graphics,
                            0, 0,
                            Width, Height,
                            FlatMode ? Border3DStyle.Flat : Border3DStyle.Sunken,
                            Border3DSide.All);

                        // The pushed image moves one pixel right and down to look pressed in.
                        if (m_Image != null)
                            e.Graphics.DrawImage(m_Image, m_XStart + 1, m_YStart + 1);

                        break;

                }
            }

            // The outline ends at Width-2 and Height-2, two pixels inside each edge: for 56 by 56
            // it spans 2..54.
            if (m_HasFocus && m_DrawFocusRect)
                e.Graphics.DrawRectangle(
                    FlatMode? _penForFlatButtons : Pens.Black,
                    2, 2,
                    Width - 4, Height - 4);

            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only presses inside DisplayRectangle change state; each such press flips Normal and
            // Pushed.
            if (DisplayRectangle.Contains(e.X, e.Y))
            {
                Focus();
                // Trace for a ToggleButton: the first press sets Pushed and Toggled true, and its
                // release keeps them. The second press goes back to Normal, and its release clears
                // Toggled.
                if (m_State == State.Pushed)
                    m_State = State.Normal;
                else
                {
                    m_State = State.Pushed;
                    m_Toggled = true;
                }
                Invalidate();
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A non-toggle button always returns to Normal here; a ToggleButton stays down only if
            // the press left it Pushed.
            if (!((m_Type == Types.ToggleButton) & (m_State == State.Pushed)))
            {
                m_State = State.Normal;
                m_Toggled = false;
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            m_HasFocus = true;
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only the first Space press is handled and passed to base; other keys and repeats do
            // not reach base.OnKeyDown.
            if ((e.KeyCode == Keys.Space) && (!m_SpaceKeyDown))
            {
                m_SpaceKeyDown = true;
                if (m_State == State.Pushed)
                    m_State = State.Normal;
                else
                {
                    m_State = State.Pushed;
                    m_Toggled = true;
                }
                Invalidate();
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Space && m_SpaceKeyDown)
            {
                if (!((m_Type == Types.ToggleButton) & (m_State == State.Pushed)))
                {
                    m_State = State.Normal;
                    m_Toggled = false;
                }

                m_SpaceKeyDown = false;
                // Refresh repaints at once, so the released look is shown before Click handlers
                // run.
                Refresh();
                base.OnKeyUp(e);
                // Raises Click for keyboard activation, after the state has been settled.
                OnClick(new System.EventArgs());
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            m_HasFocus = false;
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            ComputeImageLocation();
            Invalidate();
            base.OnSizeChanged(e);
        }
        #endregion


        private void ComputeImageLocation()
        {
            if (m_Image != null)
            {
                int bitmapWidth = m_Image.Width;
                int bitmapHeight = m_Image.Height;

                // Centres by integer halves, or pins to 0 when the image is larger: width 56 with
                // a 33-pixel image gives 28 - 16 = 12.
                m_XStart = bitmapWidth > Width ? 0 : Size.Width / 2 - bitmapWidth / 2;
                m_YStart = bitmapHeight > Height ? 0 : Size.Height / 2 - bitmapHeight / 2;
            }
        }
    }
}
