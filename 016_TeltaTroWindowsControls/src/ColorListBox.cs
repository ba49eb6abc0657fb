using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TeltaTro.Engine;

namespace TeltaTro.Windows.Controls
{
	public class ColorListBox : StyleListBox , ISupportInitialize
	{
        /// <summary>
        /// Custom slots are indexed 0 to 14, which gives 15 colours; the 16th cell of the last row
        /// holds the ellipsis that opens the dialog.
        /// </summary>
        private static int MAX_CUSTOM_COLOR_INDEX = 14;
        private static int DEFAULT_COLOR_COUNT = 271;

        private bool _bInitialized = false;
        private bool _bPendingSelection = false;
        private System.Drawing.Color _bPendingSelectedColor = System.Drawing.Color.Empty;

        private int[] _customColors;
        private int _nextCustomColorToUse;

        private int _latestSelection = -1;

        System.Drawing.Color _currentColor = System.Drawing.Color.Empty;

		private System.Collections.ArrayList _colors;
        private int _fixedColorCount;

        private System.Windows.Forms.ImageList _colorImageList;
        private System.Windows.Forms.ColorDialog _colorDialog;
        private System.Windows.Forms.Panel _colorPanel;
        private System.Drawing.Pen _borderPen = new Pen(Color.DarkGray,1);

        private bool _bIncludeCustomColors = true;
        private bool _bReplaceSelection = false;

		public ColorListBox() : base()
		{
            // The grid is 16 cells wide, and Colors pads lists to a multiple of 16 so that rows
            // stay full.
            this.Columns = 16;
            this.ColumnSpacing = 0;
            this.RowSpacing = 0;
            this.SampleSize = new System.Drawing.Size(12,12);
		}

        protected override void Dispose(bool disposing)
        {
            base.Dispose (disposing );
        }

        /// <summary>
        /// Enables or disables the inclusion of custom colors in the list.  When custom colors are
        /// included, the default  list is followed by 16 additional cells, which are used to store
        /// custom colors.
        /// </summary>
        /// <remarks>
        /// The setting of this property will be respected during a call to ShowImages, but will
        /// not affect any changes to the list of colors made explicitly via the Colors property.
        /// When the Colors property is set to null (the default), a set list of colors of size
        /// DEFAULT_COLOR_COUNT will be constructed.
        /// </remarks>
        public bool DisplayCustomColors
        {
            get { return _bIncludeCustomColors; }
            set {
                if (_bIncludeCustomColors != value)
                {
                    _bIncludeCustomColors = value;
                    RefreshList();
                }
            }
        }

        /// <summary>
        /// If the control does not have custom colors displayed, enabling this property allows a new
        /// color selection to replace the existing first one in the list, preserving its order. 
        /// </summary>
        public bool ReplaceSelectedColor
        {
            get { return _bReplaceSelection; }
            set { _bReplaceSelection = value; }
        }

        /// <summary>
        /// The color list.  This is an ArrayList of System.Drawing.Color items 
        /// representing the colors to be displayed in the control.
        /// </summary>
        /// <remarks>
        /// When this property is set, the list is extended at the end by white colors
        /// to make its length a multiple of 16 (the width of the normal display grid).  
        /// 
        /// When the property is not explicitly set, at the time the control is initialized, 
        /// a list of default colors is displayed, with an additional set of 16 spaces
        /// reserved for displaying custom colors the user might have selected.
        /// 
        /// By default, setting the property to a new array of colors will erase any
        /// customized colors, and will require the user to choose from the CMYB palatte
        /// again.
        /// </remarks>
        public ArrayList Colors
        {
            get { return _colors; }
            set 
            {
                // This list is stored without a copy, and the padding below changes the caller's
                // list.
                _colors = value;    
                if (value != null)
                {
                    // pad to make multiple of 16
                    while (_colors.Count % 16 != 0)
                    {
                        _colors.Add(System.Drawing.Color.White);
                    }
                    // With custom colours on, the last row of 16 is counted as non-fixed: it
                    // holds 15 custom slots followed by the ellipsis at _fixedColorCount + 15.
                    // With them off, every colour of the list is fixed and shown.
                    _fixedColorCount = _colors.Count - (_bIncludeCustomColors ? 16 : 0);
                }
                RefreshList();
            }
        }

        /// <summary>
        /// Sets the underlying color dialog which is used to determine new selected colors.
        /// </summary>
        public System.Windows.Forms.ColorDialog ColorDialog
        {
            get { 
                // A default dialog is made on first use if no dialog was assigned.
                if (_colorDialog == null)
                {
                    _colorDialog = new ColorDialog();
                    _colorDialog.AllowFullOpen = true;
                    _colorDialog.ShowHelp = true;
                    _colorDialog.Color = System.Drawing.Color.White;
                }
                return _colorDialog;
            }
            set { _colorDialog = value; }
        }

        /// <summary>
        /// Remembers the last color selected during initialization, or sets the last
        /// color selected after initialization. 
        /// </summary>
        public System.Drawing.Color SelectedColor
        {
            get 
            {
                return _currentColor;
            }
            set 
            {
                // regardless of whether we're pending, store this as current
                _currentColor = value;

                // special handling for initialization calls to set the properties
                if (!_bInitialized)
                {
                    _bPendingSelection = true;
                    _bPendingSelectedColor = value;
                    return;
                }

                if (value == Color.Empty)
                {
                    this.SelectedIndex = -1;
                    return;
                }

                // In this mode the selected cell is recoloured in place instead of searching the
                // list for the colour.
                if (!DisplayCustomColors && ReplaceSelectedColor)
                {
                    ReplaceColor(value);
                    return;
                }

                int index = this.GetColorIndex(value);
                if (index == -1)
                {
                    if (DisplayCustomColors)
                    {
                        // If the colour is not in the grid, it goes into the next custom slot and
                        // is selected.
                        this.StoreCustomColor (value, true);
                    }
                    else
                    {
                        this.SelectedIndex = -1;
                    }
                }
                else
                {                
                    this.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// If set, the panel will be given the current background and foreground colors.  
        /// If the panel background color is uninitialized (i.e. translucent), the text 
        /// display will be empty.
        /// </summary>
        public System.Windows.Forms.Panel ColorPanel
        {
            get { return _colorPanel; }
            set { _colorPanel = value;}
        }

		/// <summary>
		/// Ensures that the images corresponding to the displayed text are shown
		/// </summary>
		public void DisplayImages()
		{
			
            // This runs first so that the colour panel shows the current selection; it runs while
            // _bInitialized is still false.
            this.OnSelectionChanged(System.EventArgs.Empty);

            if (_colorImageList == null)
            {
                _colorImageList = new ImageList();

                // The original control prepopulated this image list with 271 custom colors
                // In an attempt not to do this, we need an ImageList that responds when its
                // size exceeds 256... the standard mechanism for this is to take the color
                // depth.  
                this._colorImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;  

            }

            if (_colorImageList.Images.Count == 0)
            {
                LoadColorImageList();
            }
            
            Images = _colorImageList;
            this.OptimizeRowCount();
            // From this point, setting SelectedColor applies at once instead of being held.
            _bInitialized = true;
		}

        /// <summary>
        /// Displays the color dialog as was constructed in the associated ColorDialog property.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowColorDialog()
        {
            ColorDialog colorDialog = this.ColorDialog;
            // The dialog gets no empty colour; white is offered in that case.
            if (SelectedColor == System.Drawing.Color.Empty)
            {
                colorDialog.Color = System.Drawing.Color.White;
            }
            else
            {
                colorDialog.Color = SelectedColor;   
            }
            if(colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Setting SelectedColor from here selects a matching cell or stores the colour in
                // a custom slot.
                SelectedColor = colorDialog.Color;
                return System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                return System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private Bitmap CreateColorBitmap (System.Drawing.Color color)
        {
            // Each image is two pixels larger than SampleSize, which matches the ImageSize set in
            // LoadColorImageList.
            Bitmap bm = new Bitmap(this.SampleSize.Width + 2, this.SampleSize.Height + 2);
            Graphics g = Graphics.FromImage (bm);
            int x = 1;
            int y = 1;
			System.Drawing.SolidBrush brush1 = new System.Drawing.SolidBrush(color);
            g.FillRectangle(brush1,x,y,SampleSize.Width-1,SampleSize.Height-1);
            g.DrawRectangle (_borderPen, x, y, SampleSize.Width - 1, SampleSize.Height - 1);
            return bm;
        }

        private void StoreCustomColor(System.Drawing.Color c, bool autoSelect)
        {
            if (_colorImageList != null)
            {
                // is it already here?
                for (int i = 0; i <= MAX_CUSTOM_COLOR_INDEX; i++)
                {
                    if (_customColors[i] == this.ColorRGB(c))
                    {
                        return; // no new color to insert
                    }
                }

                // Slots are used round-robin: after slot 14 comes 0, so the oldest custom colour
                // is overwritten first.
                _colors[_fixedColorCount + _nextCustomColorToUse] = c;
                int iReplace = _fixedColorCount + _nextCustomColorToUse;
                _colorImageList.Images[iReplace] = CreateColorBitmap (c);
                if (autoSelect)
                {
                    // The base list is given the new image so that the changed cell is repainted.
                    this.ReplaceImage (_colorImageList.Images[iReplace], iReplace);
                }
                _customColors[_nextCustomColorToUse] = ColorRGB(c);
                if (autoSelect)
                {
                    this.SelectedIndex = _fixedColorCount + _nextCustomColorToUse;
                }
                // Example: with 271 fixed colours, slot 14 is cell 285 and the next write goes
                // back to cell 271.
                if (++_nextCustomColorToUse > MAX_CUSTOM_COLOR_INDEX)
                {
                    _nextCustomColorToUse = 0;
                }
            }
        }

        private void ReplaceColor(System.Drawing.Color c)
        {
            int i = this.SelectedIndex;
            // With no selection, or before the images exist, nothing is replaced.
            if (i != -1 && _colorImageList != null)
            {
                this._colors[i] = c;
                this._colorImageList.Images[i] = CreateColorBitmap(c);
                this.ReplaceImage (this._colorImageList.Images[i], i);
                this.SelectedIndex = i;
            }
        }

        private int ColorRGB (System.Drawing.Color c)
        {
            // Empty maps to -1, a value no real colour can produce, because the packed RGB is
            // always between 0 and 0xFFFFFF.
            if (c == Color.Empty)
                return -1;

            // The bytes are packed R low and B high, so red 255 gives 0x0000FF.
            return c.R + (c.G * 0x100) + (c.B * 0x10000);
        }

        private int GetColorIndex (System.Drawing.Color c)
        {
            int colorCount = this._colors.Count;
            for (int i = 0; i < colorCount; i++)
            {
                System.Drawing.Color cur = (System.Drawing.Color) this._colors[i];
                // Alpha is ignored, and the first cell with a matching RGB wins, even if it is a
                // padding or custom cell.
                if (c.R == cur.R && c.G == cur.G && c.B == cur.B)
                    return i;
            }
            return -1;
        }

        private void  LoadColorImageList()
        {
            this._colorImageList.Images.Clear();
            this._colorImageList.ImageSize = new System.Drawing.Size(this.SampleSize.Width+2,this.SampleSize.Height+2);
            // The custom slots are reset on every reload, so earlier custom colours are lost when
            // the list is rebuilt.
            this._customColors = new int [16];

            if (_colors == null)
            {

                //Fill the collection with MapBasic colors.
                _colors = new ArrayList(DEFAULT_COLOR_COUNT);

                _colors.Add (Color.White);
                _colors.Add (Color.FromArgb( 192,192,192 ));
                _colors.Add (Color.FromArgb( 128,128,128 ));
                _colors.Add (Color.Black);

                _colors.Add (Color.Red);
                _colors.Add (Color.FromArgb(255,255,  0 ));
                _colors.Add (Color.FromArgb(  0,255,  0 ));
                _colors.Add (Color.FromArgb(  0,255,255 ));
                _colors.Add (Color.FromArgb(  0,  0,255 ));
                _colors.Add (Color.FromArgb(255,  0,255 ));
                _colors.Add (Color.FromArgb(128,  0,  0 ));
                _colors.Add (Color.FromArgb(128,128,  0 ));
                _colors.Add (Color.FromArgb(  0,128,  0 ));
                _colors.Add (Color.FromArgb(  0,128,128 ));
                _colors.Add (Color.FromArgb(  0,  0,128 ));
                _colors.Add (Color.FromArgb(128,  0,128 ));

                _colors.Add (Color.FromArgb(240,240,240));
                _colors.Add (Color.FromArgb(255, 208, 208));    
                _colors.Add (Color.FromArgb(255, 220, 208));    
                _colors.Add (Color.FromArgb(255, 232, 208));    
                _colors.Add (Color.FromArgb(255, 244, 208));    

                _colors.Add (Color.FromArgb(255, 255, 208));    
                _colors.Add (Color.FromArgb(237, 255, 208));    
                _colors.Add (Color.FromArgb(208, 255, 208));    
                _colors.Add (Color.FromArgb(208, 255, 232));    
                _colors.Add (Color.FromArgb(208, 255, 255));    

                _colors.Add (Color.FromArgb(208, 240, 255));    
                _colors.Add (Color.FromArgb(208, 224, 255));    
                _colors.Add (Color.FromArgb(208, 208, 255));    
                _colors.Add (Color.FromArgb(232, 208, 255));    
                _colors.Add (Color.FromArgb(255, 208, 255));    

                _colors.Add (Color.FromArgb(255, 208, 232));

                _colors.Add (Color.FromArgb( 224,224,224 ));
                _colors.Add (Color.FromArgb(255,176,176));      
                _colors.Add (Color.FromArgb(255,196,176));      
                _colors.Add (Color.FromArgb(255,216,176));      
                _colors.Add (Color.FromArgb(255,236,176));      

                _colors.Add (Color.FromArgb(255,255,176));      
                _colors.Add (Color.FromArgb(224,255,176));      
                _colors.Add (Color.FromArgb(176,255,176));      
                _colors.Add (Color.FromArgb(176,255,216));      
                _colors.Add (Color.FromArgb(176,255,255));      

                _colors.Add (Color.FromArgb(176,229,255));      
                _colors.Add (Color.FromArgb(192,213,255));      
                _colors.Add (Color.FromArgb(192,192,255));      
                _colors.Add (Color.FromArgb(216,176,255));      
                _colors.Add (Color.FromArgb(255,176,255));      

                _colors.Add (Color.FromArgb(255,176,216));    

                _colors.Add (Color.FromArgb(208,208,208));      
                _colors.Add (Color.FromArgb(255,160,160));      
                _colors.Add (Color.FromArgb(255,184,160));      
                _colors.Add (Color.FromArgb(255,208,160));      
                _colors.Add (Color.FromArgb(255,228,144));      

                _colors.Add (Color.FromArgb(255,255,144));      
                _colors.Add (Color.FromArgb(211,255,144));     
                _colors.Add (Color.FromArgb(160,255,160));      
                _colors.Add (Color.FromArgb(160,255,208));      
                _colors.Add (Color.FromArgb(160,255,255));      

                _colors.Add (Color.FromArgb( 160,224,255));     
                _colors.Add (Color.FromArgb( 160,192,255));     
                _colors.Add (Color.FromArgb( 160,160,255));     
                _colors.Add (Color.FromArgb( 208,160,255));     
                _colors.Add (Color.FromArgb( 255,160,255));     

                _colors.Add (Color.FromArgb( 255,160,208));     

                // Each of these 12 rows darkens 16 base colours, giving 192 cells; added to the 79
                // above, this makes 271 fixed colours.
                for (int i=0; i < 12; i++)
                {  
					_colors.Add(GetModifiedColor(Color.FromArgb(192,192,192),i));		//192 192 192
					_colors.Add(GetModifiedColor(Color.FromArgb(255,144,144),i));		//255 144 144
					_colors.Add(GetModifiedColor(Color.FromArgb(255,160,128),i));		//255 160 128
					_colors.Add(GetModifiedColor(Color.FromArgb(255,192,128),i));		//255 192 128
					_colors.Add(GetModifiedColor(Color.FromArgb(255,220,112),i));		//255 220 112
					_colors.Add(GetModifiedColor(Color.FromArgb(255,255,112),i));		//255 255 112
					_colors.Add(GetModifiedColor(Color.FromArgb(205,255,128),i));		//205 255 128
																						  
					_colors.Add(GetModifiedColor(Color.FromArgb(144,255,144),i));		//144 255 144
					_colors.Add(GetModifiedColor(Color.FromArgb(144,255,200),i));		//144 255 200
					_colors.Add(GetModifiedColor(Color.FromArgb(128,255,255),i));		//128 255 255
					_colors.Add(GetModifiedColor(Color.FromArgb(144,219,255),i));		//144 219 255
					_colors.Add(GetModifiedColor(Color.FromArgb(144,181,255),i));		//144 181 255
					_colors.Add(GetModifiedColor(Color.FromArgb(144,144,255),i));		//144 144 255
																					  
					_colors.Add(GetModifiedColor(Color.FromArgb(200,144,255),i));		//200 144 255
					_colors.Add(GetModifiedColor(Color.FromArgb(255,128,255),i));		//255 128 255
					_colors.Add(GetModifiedColor(Color.FromArgb(255,144,200),i));		//255 144 200
                }

                // With the default palette, custom slots start right after the fixed colours, at
                // cell 271.
                _fixedColorCount = _colors.Count;

                if (this._bIncludeCustomColors)
                {
                    // Fifteen placeholders are added; the ellipsis cell has no entry in _colors.
                    for (int i = 0; i <= MAX_CUSTOM_COLOR_INDEX; i++) //leave room for custom colors
                    {
                        _colors.Add(Color.White);
                    }
                }
                
            }

            // Images are added only for the fixed cells here; for a list set through Colors with
            // custom colours on, the padded last row is the custom area.
            for (int i = 0; i < _fixedColorCount; i++)
            {
                this._colorImageList.Images.Add(CreateColorBitmap((System.Drawing.Color) _colors[i]));
            }

            if (_bIncludeCustomColors)
            {
                int iWhite = ColorRGB(Color.White);
                for (int i = 0; i <= MAX_CUSTOM_COLOR_INDEX; i++) //leave room for custom colors
                {
                    _customColors[i] = iWhite;
                    if (_colors.Count <= _fixedColorCount + i) _colors.Add(Color.White);
                    this._colorImageList.Images.Add(CreateColorBitmap(Color.White));
                }

                // finally add an Ellipsis graphic
                _colorImageList.Images.Add(this.CreateEllipsisBitmap(SampleSize.Width + 2, SampleSize.Height + 2));
            }
        }

		private System.Drawing.Color GetModifiedColor(Color c,int rowNum)
		{
			// Each row darkens every channel by 12 and stops at 0; for example, 192 on row 11
			// gives 192 - 132 = 60.
			return Color.FromArgb(255,Math.Max(c.R - (12 * rowNum),0),Math.Max(c.G - (12 * rowNum),0), Math.Max(c.B - (12 * rowNum),0));
		}
        
        /// <summary>
        /// Reacts to changes in items selected.
        /// </summary>
        protected override void OnSelectionChanged(System.EventArgs e)
        {
            int iSel = SelectedIndex;

            // Choosing the ellipsis cell opens the dialog instead of selecting a colour.
            if (iSel == _fixedColorCount + 15) // user is asking to pop up the dialog...
            {
                if (ShowColorDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    int iNewSel = GetColorIndex(_colorDialog.Color);
                    if (iNewSel == -1)
                    {
                        this.StoreCustomColor(_colorDialog.Color, true);
                    }
                    else
                    {
                        this.SelectedIndex = iNewSel;
                    }
                }
                else
                {
                    // On cancel, the selection goes back to the cell that was selected before the
                    // ellipsis was picked.
                    this.SelectedIndex = this._latestSelection;
                }
            }
            else if (iSel != -1)
            {
                // The selected cell's colour becomes current; with no selection, the previous
                // colour is kept.
                _currentColor = (System.Drawing.Color) _colors[iSel];
            }
            
            base.OnSelectionChanged(e);
            // This is saved after the base handler so that a cancelled dialog can go back to it.
            _latestSelection = this.SelectedIndex;

            if (_colorPanel != null)
            {
                // An empty colour means a mixed selection, so the panel is hidden instead of shown
                // as a colour.
                if (_currentColor == Color.Empty)
                {
                    _colorPanel.Visible = false;
                }
                else
                {
                    _colorPanel.ForeColor = _currentColor;
                    _colorPanel.BackColor = _currentColor;
                    _colorPanel.Visible = true;
                }
            }

        }

        // always allow a color to be selected
        protected override bool SelectionIsNone () { return false; }

        // mixed selections are indicated by the presence of an empty color selection
        protected override bool SelectionIsMixed () { return _currentColor == Color.Empty; }

        protected override void RefreshList()
        {
            // Before the first DisplayImages, nothing is rebuilt; the new settings are used when
            // it runs.
            if (_bInitialized)
            {
                Images.Images.Clear();
                DisplayImages();
            }
        }

        #region ISupportInitialize Members

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // The images are built first so that the held colour can be found in the grid when it
            // is applied.
            this.DisplayImages();

            if (_bPendingSelection)
            {
                _bPendingSelection = false;
                this.SelectedColor = _bPendingSelectedColor;
            }
        }

        #endregion
    }
}
