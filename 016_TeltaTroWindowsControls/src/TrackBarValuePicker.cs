/*
 * Lets the user pick a byte between a minimum and a maximum on a 0 to 100 percent scale, shown on
 * a track bar and a numeric box that mirror each other. Each widget's change handler copies the
 * percent to the other widget, then maps it into the byte range. Setting Value clamps it and
 * pushes the matching percent to both widgets. Handlers are unhooked during these programmatic
 * updates so the widgets do not re-trigger each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
    internal class TrackBarValuePicker : UserControl
    {
        private byte _minimum;
        private byte _maximum;
        private byte _value;
        /// <summary>
        /// When true, percent 0 maps to the maximum and percent 100 to the minimum.
        /// </summary>
        private bool _reversed;

		public event EventHandler ValueChanged;

        private System.Windows.Forms.Label labelTranslucency;
        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.NumericUpDown numericUpDown;
        private System.Windows.Forms.Label labelPercent;

        private System.ComponentModel.Container components = null;

        public TrackBarValuePicker(byte minimum, byte maximum, bool reversedRange)
        {
            _minimum  = minimum;
            _maximum  = maximum;
            _reversed = reversedRange;
            // Both widgets start at percent 0, which maps to the minimum, or to the maximum when
            // reversed.
            _value    = _reversed ? _maximum : _minimum;

            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrackBarValuePicker));
			this.trackBar = new System.Windows.Forms.TrackBar();
			this.labelTranslucency = new System.Windows.Forms.Label();
			this.numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.labelPercent = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBar
			// 
			this.trackBar.AccessibleDescription = resources.GetString("trackBar.AccessibleDescription");
			this.trackBar.AccessibleName = resources.GetString("trackBar.AccessibleName");
			this.trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBar.Anchor")));
			this.trackBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBar.BackgroundImage")));
			this.trackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackBar.Dock")));
			this.trackBar.Enabled = ((bool)(resources.GetObject("trackBar.Enabled")));
			this.trackBar.Font = ((System.Drawing.Font)(resources.GetObject("trackBar.Font")));
			this.trackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBar.ImeMode")));
			this.trackBar.Location = ((System.Drawing.Point)(resources.GetObject("trackBar.Location")));
			this.trackBar.Name = "trackBar";
			this.trackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBar.RightToLeft")));
			this.trackBar.Size = ((System.Drawing.Size)(resources.GetObject("trackBar.Size")));
			this.trackBar.TabIndex = ((int)(resources.GetObject("trackBar.TabIndex")));
			this.trackBar.Visible = ((bool)(resources.GetObject("trackBar.Visible")));
			this.trackBar.Minimum = 0;
			this.trackBar.Maximum = 100;
			this.trackBar.SmallChange = 5;
			this.trackBar.LargeChange = 25;
			this.trackBar.TickFrequency = 25;
			this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			// 
			// labelTranslucency
			// 
			this.labelTranslucency.AccessibleDescription = resources.GetString("labelTranslucency.AccessibleDescription");
			this.labelTranslucency.AccessibleName = resources.GetString("labelTranslucency.AccessibleName");
			this.labelTranslucency.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTranslucency.Anchor")));
			this.labelTranslucency.AutoSize = ((bool)(resources.GetObject("labelTranslucency.AutoSize")));
			this.labelTranslucency.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTranslucency.Dock")));
			this.labelTranslucency.Enabled = ((bool)(resources.GetObject("labelTranslucency.Enabled")));
			this.labelTranslucency.Font = ((System.Drawing.Font)(resources.GetObject("labelTranslucency.Font")));
			this.labelTranslucency.Image = ((System.Drawing.Image)(resources.GetObject("labelTranslucency.Image")));
			this.labelTranslucency.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTranslucency.ImageAlign")));
			this.labelTranslucency.ImageIndex = ((int)(resources.GetObject("labelTranslucency.ImageIndex")));
			this.labelTranslucency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTranslucency.ImeMode")));
			this.labelTranslucency.Location = ((System.Drawing.Point)(resources.GetObject("labelTranslucency.Location")));
			this.labelTranslucency.Name = "labelTranslucency";
			this.labelTranslucency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTranslucency.RightToLeft")));
			this.labelTranslucency.Size = ((System.Drawing.Size)(resources.GetObject("labelTranslucency.Size")));
			this.labelTranslucency.TabIndex = ((int)(resources.GetObject("labelTranslucency.TabIndex")));
			this.labelTranslucency.Text = resources.GetString("labelTranslucency.Text");
			this.labelTranslucency.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTranslucency.TextAlign")));
			this.labelTranslucency.Visible = ((bool)(resources.GetObject("labelTranslucency.Visible")));
			// 
			// numericUpDown
			// 
			this.numericUpDown.AccessibleDescription = resources.GetString("numericUpDown.AccessibleDescription");
			this.numericUpDown.AccessibleName = resources.GetString("numericUpDown.AccessibleName");
			this.numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDown.Anchor")));
			this.numericUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDown.Dock")));
			this.numericUpDown.Enabled = ((bool)(resources.GetObject("numericUpDown.Enabled")));
			this.numericUpDown.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDown.Font")));
			this.numericUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDown.ImeMode")));
			this.numericUpDown.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDown.Location")));
			this.numericUpDown.Name = "numericUpDown";
			this.numericUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDown.RightToLeft")));
			this.numericUpDown.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDown.Size")));
			this.numericUpDown.TabIndex = ((int)(resources.GetObject("numericUpDown.TabIndex")));
			this.numericUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDown.TextAlign")));
			this.numericUpDown.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDown.ThousandsSeparator")));
			this.numericUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDown.UpDownAlign")));
			this.numericUpDown.Visible = ((bool)(resources.GetObject("numericUpDown.Visible")));
			this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown.Minimum = 0;
			this.numericUpDown.Maximum = 100;
			// 
			// labelPercent
			// 
			this.labelPercent.AccessibleDescription = resources.GetString("labelPercent.AccessibleDescription");
			this.labelPercent.AccessibleName = resources.GetString("labelPercent.AccessibleName");
			this.labelPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPercent.Anchor")));
			this.labelPercent.AutoSize = ((bool)(resources.GetObject("labelPercent.AutoSize")));
			this.labelPercent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPercent.Dock")));
			this.labelPercent.Enabled = ((bool)(resources.GetObject("labelPercent.Enabled")));
			this.labelPercent.Font = ((System.Drawing.Font)(resources.GetObject("labelPercent.Font")));
			this.labelPercent.Image = ((System.Drawing.Image)(resources.GetObject("labelPercent.Image")));
			this.labelPercent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPercent.ImageAlign")));
			this.labelPercent.ImageIndex = ((int)(resources.GetObject("labelPercent.ImageIndex")));
			this.labelPercent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPercent.ImeMode")));
			this.labelPercent.Location = ((System.Drawing.Point)(resources.GetObject("labelPercent.Location")));
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPercent.RightToLeft")));
			this.labelPercent.Size = ((System.Drawing.Size)(resources.GetObject("labelPercent.Size")));
			this.labelPercent.TabIndex = ((int)(resources.GetObject("labelPercent.TabIndex")));
			this.labelPercent.Text = resources.GetString("labelPercent.Text");
			this.labelPercent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPercent.TextAlign")));
			this.labelPercent.Visible = ((bool)(resources.GetObject("labelPercent.Visible")));
			// 
			// TrackBarValuePicker
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.labelTranslucency);
			this.Controls.Add(this.trackBar);
			this.Controls.Add(this.numericUpDown);
			this.Controls.Add(this.labelPercent);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TrackBarValuePicker";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion

        #region Event handlers
        private void numericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateTrackBar((int)numericUpDown.Value);
            // The box is limited to 0..100, so the byte cast keeps the percent intact.
            UpdateValue((byte)numericUpDown.Value);
        }

        private void trackBar_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateNumericUpDown(trackBar.Value);
            UpdateValue((byte)trackBar.Value);
        }
        #endregion

        #region Updaters (of the other widgets and of the Value property)
        private void UpdateTrackBar(int value)
        {
            // Unhooking stops the assignment from calling trackBar_ValueChanged and updating the
            // other widget and Value again; finally re-hooks it even if the assignment throws.
            trackBar.ValueChanged -= new EventHandler(this.trackBar_ValueChanged);
            try
            {
                trackBar.Value = value;
            }
            finally
            {
                trackBar.ValueChanged += new EventHandler(this.trackBar_ValueChanged);
            }
        }

        private void UpdateNumericUpDown(int value)
        {
            numericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
            try
            {
                numericUpDown.Value = value;
            }
            finally
            {
                numericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
            }
        }

        /// <summary>
        /// Because conversion truncates, neighbouring percents can yield the same byte, and then no
        /// event is raised.
        /// </summary>
        private void UpdateValue(byte percentValue)
        {
            byte newValue = FromPercentToValue(percentValue);

            if( _value != newValue )
            {
                _value = newValue;
                OnValueChanged();
            }
        }

        private void OnValueChanged()
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // handler is removed in between.
            EventHandler o = ValueChanged;
            if( o != null )
            {
                o( this, EventArgs.Empty );
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            labelTranslucency.Text = Text;
        }
        #endregion

        #region Percent-value translations
        private byte FromPercentToValue(byte percentValue)
        {
            // Example: minimum 50, maximum 250, percent 40 gives 50 + 200 * 0.4 = 130; reversed it
            // becomes 50 + 250 - 130 = 170.
            byte newValue = (byte)( _minimum + (_maximum - _minimum) * (percentValue/100.0) );
            return _reversed ? (byte)(_minimum + _maximum - newValue) : newValue;
        }

        private byte FromValueToPercent(byte value)
        {
            // Inverse mapping: value 130 in 50..250 gives 100 * 80 / 200 = 40, or 60 when
            // reversed.
            byte newPercent = (byte)( (double)(100 * (value-_minimum))/(_maximum - _minimum) );
            return _reversed ? (byte)(100 - newPercent) : newPercent;
        }
        #endregion

        #region "Public" properties
        public byte Value
        {
            get 
            {
                return _value; 
            }
            set
            {
                // Out-of-range input is clamped, not rejected: 255 with maximum 200 becomes 200.
                if( value > _maximum )
                {
                    value = _maximum;
                }
                if( value < _minimum )
                {
                    value = _minimum;
                }

                if( _value != value )
                {
                    byte newPercent = FromValueToPercent(value);
                    // Widgets are updated with handlers unhooked, so UpdateValue does not run; the
                    // field is set and the event raised here instead.
                    UpdateTrackBar(newPercent);
                    UpdateNumericUpDown(newPercent);
                    _value = value;

                    OnValueChanged();
                }
            }
        }
        #endregion

        #region Members for UI Spec Testing
        string Label
        {
            get { return labelTranslucency.Text; }
        }
        
        void PressNumericUpArrow(int times)
        {
            for( int i=0; i<times; i++ )
            {
                numericUpDown.UpButton();
            }
        }
        void PressNumericDownArrow(int times)
        {
            for( int i=0; i<times; i++ )
            {
                numericUpDown.DownButton();
            }
        }

        int TextBoxValue
        {
            get { return (int)numericUpDown.Value; }
        }
        void MoveTrackBarLeft(int times)
        {
            // Stops at the track bar's limits; each step fires trackBar_ValueChanged as a user
            // move would.
            for( int i=0; i<times && trackBar.Value > 0; i++ )
            {
                trackBar.Value--;
            }
        }
        void MoveTrackBarRight(int times)
        {
            for( int i=0; i<times && trackBar.Value < 100; i++ )
            {
                trackBar.Value++;
            }
        }
        int TrackBarValue
        {
            get { return trackBar.Value; }
        }
        #endregion
    }
}
