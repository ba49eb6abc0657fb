/*
 * A grid image picker: a scrolling panel of picture boxes built from an ImageList, with arrow-key,
 * click and drag selection. A picture-box subclass remembers each cell's grid position and index
 * and hands its mouse events to the owning list. Layout setters only set m_Repaint and invalidate,
 * and the grid is rebuilt in OnPaint or OnLoad. A selection or image replacement asked for before
 * the grid exists is stored as pending and applied after the rebuild. Each selection change raises
 * SelectionChanged, and the selected cell draws its border in its own Paint handler. A combo box
 * maps localized distance-unit names back to the DistanceUnit values.
 */
namespace TeltaTro.Windows.Controls
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// List box control that shows images in a grid and allows selecting one of them
	/// </summary>
	[DesignerAttribute("TeltaTro.Design.Windows.CustomListBoxDesigner, TeltaTro.Design, Version=9.3.0.93, Culture=neutral,\tPublicKeyToken=93e298a0f6b95eb1")]
	public class CustomListBox : System.Windows.Forms.UserControl
	{
		#region Membervariables
		private System.Windows.Forms.ImageList m_Images;
		private int m_ColSpacing = 5;
		private int m_RowSpacing = 5;
		/// <summary>
		/// Row and column counts start at 1 and are not range-checked, so a negative value would
		/// make the array creation in AddImagesToControl throw.
		/// </summary>
		private int m_Rows = 1;
		private int m_Cols = 1;
		/// <summary>
		/// Set by every layout setter, so the next OnPaint calls AddImagesToControl; cleared at the
		/// end of that rebuild.
		/// </summary>
		private bool m_Repaint;
		private System.Drawing.Image m_SelectedImage;
		private System.Drawing.Color m_SelectedBorderColor = Color.Blue;
		private short m_SelectedBorderSize = 2;
		private Control m_SelectedControl;
		private Pen m_SelectedPen;
		/// <summary>
		/// Indexed [column, row], not [row, column]; sized to the counts at the last rebuild, and
		/// cells past the last image stay null.
		/// </summary>
		private CustomPictureBox[,] m_Items;
		/// <summary>
		/// -1 in either coordinate means nothing is selected.
		/// </summary>
		private int m_SelectedRow;
		private int m_SelectedCol;
		private System.Windows.Forms.Panel panelImg;
		private bool _firstLoad = true;
		/// <summary>
		/// Holds a selection requested while m_Items is missing or too small; AddImagesToControl
		/// and OnLoad apply it once the boxes exist.
		/// </summary>
		private bool _bPendingSelection;
		/// <summary>
		/// Replacement state stored when ReplaceImage runs before the panel has enough children,
		/// and replayed after the next rebuild.
		/// </summary>
		private bool _bPendingReplace;
		private int _pendingRow = -1;
		private int _pendingCol = -1;
		private System.Drawing.Image _pendingImage;
		private int _pendingImageIndex = -1;
		#endregion

		public CustomListBox()
		{
			InitializeComponent();
			// The pen keeps the default border size; only its colour can be changed later, through
			// SelectedBorderColor.
			m_SelectedPen = new Pen( m_SelectedBorderColor, m_SelectedBorderSize );
			m_SelectedRow = -1;
			m_SelectedCol = -1;
		}

		#region Properties

		/// <summary>
		/// Get/Set the Column space
		/// </summary>
		public int ColumnSpacing
		{
			get { return m_ColSpacing; }
			set
			{
				m_ColSpacing = value;
				m_Repaint = true;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets/Sets Row Spaving
		/// </summary>
		public int RowSpacing
		{
			get { return m_RowSpacing; }
			set
			{
				m_RowSpacing = value;
				m_Repaint = true;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets/sets images linked to the list box control
		/// </summary>
		public System.Windows.Forms.ImageList Images
		{
			get { return m_Images; }
            set
            {
                m_Images = value;
                // Assigning null neither repaints nor clears the existing boxes;
                // AddImagesToControl would return early for null anyway.
                if (m_Images != null)
                {
                    m_Repaint = true;
                    Invalidate();
                }
            }
		}

		/// <summary>
		/// Gets the selected item control
		/// </summary>
		/// <returns></returns>
		public Control SelectedItem()
		{
			return m_SelectedControl;
		}

		/// <summary>
		/// Get/sets number of rows
		/// </summary>
		public int Rows
		{
			get { return m_Rows; }
			set
			{
				m_Rows = value;
				m_Repaint = true;
				Invalidate();
			}
		}

		/// <summary>
		/// Get/sets number of columns
		/// </summary>
		public int Columns
		{
			get
			{
				return m_Cols;
			}
			set
			{
				m_Cols = value;
				m_Repaint = true;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets/sets border color for selected item
		/// </summary>
		public Color SelectedBorderColor
		{
			get { return m_SelectedBorderColor; }
			set
			{
				m_SelectedBorderColor = value;
				m_SelectedPen.Color = value;
			}
		}

		/// <summary>
		/// Gets the selected image
		/// </summary>
		/// <returns></returns>
		public System.Drawing.Image SelectedImage()
		{
			if( m_SelectedControl == null )
				return null;

			// Only CustomPictureBox instances are ever stored as the selected control, so this
			// cast matches how selection is set.
			return ((TeltaTro.Windows.Controls.CustomPictureBox)m_SelectedControl).Image;
		}

		/// <summary>
		/// Gets/sets the selected index
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				return GetSelectedIndex();
			}
			set
			{
				int nCol = 0;
				int nIndex = value;

				// Any negative index clears the selection, because SetSelectedImage treats -1 as
				// out of range.
				if( nIndex < 0 )
				{
					SetSelectedImage( -1, -1 );
					return;
				}

				if( m_Images != null && m_Images.Images != null && ( nIndex >= m_Images.Images.Count ) )
					throw new ArgumentOutOfRangeException();

				// Splits a flat row-major index into column and row by repeated subtraction, with
				// nIndex ending as the column and nCol as the row. With Columns = 3 and value 7:
				// 7→4 (row 1), 4→1 (row 2), giving column 1, row 2.
				while( nIndex >= Columns )
				{
					nIndex -= Columns;
					++nCol;
				}

				SetSelectedImage( nIndex, nCol );
			}
		}
		#endregion

		/// <summary>
		/// Gets the selected index
		/// </summary>
		/// <returns></returns>
		private int GetSelectedIndex()
		{
			if ( _bPendingSelection )
			{
				// While pending, the index is rebuilt from the stored coordinates, e.g. row 2, col
				// 1 with 3 columns gives 7.
				if ( _pendingRow < 0 || _pendingCol < 0 )
					return -1;

				return _pendingRow * m_Cols + _pendingCol;
			}
			else
			{
				if ( m_SelectedControl == null )
					return -1;

				return ( (TeltaTro.Windows.Controls.CustomPictureBox) m_SelectedControl ).Index;
			}
		}

		/// <summary>
		/// Sets the selected image index
		/// </summary>
		/// <param name="col"></param>
		/// <param name="row"></param>
		public void SetSelectedImage( int col, int row )
		{
			// The request is recorded first, so it can be replayed later if the grid turns out not
			// to be built yet.
			_pendingRow = row;
			_pendingCol = col;
			_bPendingSelection = false;
			
			m_SelectedRow = row;
			m_SelectedCol =  col;
			// Invalidating the old box repaints it without the border.
			if( m_SelectedControl != null )
				m_SelectedControl.Invalidate( );
			
			// The bound check uses the current Rows and Columns, while m_Items may still have the
			// sizes of an earlier rebuild.
			if( row < 0 | col < 0 | row > m_Rows - 1 | col > m_Cols -1 )
			{
				m_SelectedControl = null;
				OnSelectionChanged( EventArgs.Empty );	
				return;
			}
			
			if ( m_Items != null )
			{
				try
				{
					// If Rows or Columns grew since the last rebuild, this indexing throws, and
					// the request is kept as pending instead.
					this.m_SelectedControl = this.m_Items[ col, row ];
					if( m_SelectedControl != null )
						m_SelectedControl.Invalidate( );
					ScrollSelectionIntoView();
				}
				catch( IndexOutOfRangeException )
				{
					_bPendingSelection = true;
				}
				OnSelectionChanged( EventArgs.Empty );	
			}
			else
			{
				_bPendingSelection = true;
				OnSelectionChanged( EventArgs.Empty );	
			}
		}

		/// <summary>
		/// Adds images to the panel
		/// </summary>
		private void AddImagesToControl()
		{
			if( m_Images == null )
				return;

			if ( m_Images.Images.Count == 0 )
				return;

			// The whole grid is recreated, so earlier boxes and their handlers are removed by
			// clearing the panel below.
			m_Items = new CustomPictureBox[m_Cols, m_Rows];

			panelImg.SuspendLayout();
			
			int n = 0;

			panelImg.Controls.Clear();
			
			// Fills row by row, so image n lands at row n / columns, column n % columns, the same
			// mapping SelectedIndex and ReplaceImage use.
			for( int i = 0; i < m_Rows; ++i )
			{
				for( int j = 0; j < m_Cols; ++j )
				{
					if( n < m_Images.Images.Count )
					{
						Image image = m_Images.Images[n];
						// Each position comes from the current image's own size plus spacing: with
						// 32-pixel images and spacing 5, column 2 starts at x = 74.
						System.Drawing.Point loc = new Point( j*image.Width + j*m_ColSpacing,
							i*image.Height + i*m_RowSpacing );

						CustomPictureBox pb = new CustomPictureBox( );
						pb.Index = n;
						pb.Image = image;
						pb.Width = image.Width;
						pb.Height = image.Height;
						pb.Location = loc;
						pb.ColumnAt = j;
						pb.RowAt = i;
						pb.Click += new System.EventHandler(this.PictureBoxClick);
                        pb.Paint += new PaintEventHandler(this.PictureBoxPaint);
						panelImg.Controls.Add( pb );
						m_Items[j,i] = pb;

						// Restores the selection by coordinates onto the newly created box.
						if( j == m_SelectedCol & i == m_SelectedRow )
							m_SelectedControl = pb;

					}
					// n advances even past the last image, which leaves the remaining cells null.
					++n;
				}
			}
			
			if (_bPendingReplace)
			{
				// Replayed after the boxes exist, so panelImg.Controls[index] can now resolve.
				ReplaceImage( _pendingImage, _pendingImageIndex );
				_pendingImage = null;
				_bPendingReplace = false;
			}

			if(_bPendingSelection)
			{
				SetSelectedImage( _pendingCol, _pendingRow );
				_bPendingSelection = false;
			}

			panelImg.ResumeLayout( );

			if ( m_SelectedControl != null )
				panelImg.ScrollControlIntoView( m_SelectedControl );

			m_Repaint = false;
		}

		#region Event routines

		private void PictureBoxPaint ( object sender, PaintEventArgs e )
		{
			if( sender is CustomPictureBox )
			{
				CustomPictureBox pb = (TeltaTro.Windows.Controls.CustomPictureBox)sender ;
				// Equals compares grid position, not reference, so the border follows whichever
				// box sits at the selected cell.
				if( pb.Equals( m_SelectedControl ) )
				{
					// Drawn at the box's own origin, so the rectangle outlines the box edge.
					e.Graphics.DrawRectangle( m_SelectedPen, 0, 0,
						m_SelectedControl.Width, m_SelectedControl.Height );
				}
			}
		}

		private void PictureBoxClick( System.Object sender, System.EventArgs e )
		{
			if( m_SelectedControl != null )
				m_SelectedControl.Invalidate( );
			
			m_SelectedControl = (Control)sender;
			if ( m_SelectedControl is TeltaTro.Windows.Controls.CustomPictureBox )
			{
				m_SelectedImage = ( (TeltaTro.Windows.Controls.CustomPictureBox) m_SelectedControl ).Image;
				
				// Finds the clicked box's cell with the position-based == operator; null cells
				// compare unequal without throwing.
				for(int nCol = 0; nCol < m_Cols; ++nCol )
				{
					for(int nRow = 0; nRow < m_Rows; ++nRow )
					{
						try
						{
							if( m_Items[ nCol, nRow ] == (TeltaTro.Windows.Controls.CustomPictureBox) m_SelectedControl )
							{
								m_SelectedRow = nRow;
								m_SelectedCol = nCol;
								OnSelectionChanged( EventArgs.Empty );	
							}
						}
						catch( IndexOutOfRangeException )
						{
						}
					}
				}
			}

			// Focus is taken so that the following arrow keys reach OnKeyDown.
			if ( !this.Focused )
				this.Focus ();
			
			if( m_SelectedControl != null )
				m_SelectedControl.Invalidate( );
			ScrollSelectionIntoView();
		}
		#endregion

		/// <summary>
		/// Scrolls the selection into the view.
		/// </summary>
		protected void ScrollSelectionIntoView()
		{
			if (panelImg != null && m_SelectedControl != null)
				panelImg.ScrollControlIntoView(m_SelectedControl);
		}

		/// <summary>
		/// Replaces the image at the given index
		/// </summary>
		/// <param name="img"></param>
		/// <param name="index"></param>
		protected void ReplaceImage( System.Drawing.Image img, int index )
		{
			try
			{
				// The panel's children were added in image order, so a child index matches an
				// image index for populated cells. Before the rebuild this throws
				// ArgumentOutOfRangeException, and the request is kept as pending.
				CustomPictureBox pb = (CustomPictureBox) panelImg.Controls[ index ];
				pb.Image = img;
				int nRow = 0;
				int tempIndex = index;
				// Converts the index to column and row, e.g. Columns 4 and index 9 give column 1,
				// row 2.
				while( tempIndex >= Columns )
				{
					tempIndex -= Columns;
					++nRow;
				}

				m_Items[ tempIndex, nRow ] = pb;
			}
			catch ( ArgumentOutOfRangeException )
			{
				_bPendingReplace = true;
				_pendingImage = img;
				_pendingImageIndex = index;
			}
		}

		/// <summary>
		/// Event routine for On Paint
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint( System.Windows.Forms.PaintEventArgs e )
		{
			// The grid is rebuilt lazily here, so several property changes in a row cause only one
			// rebuild.
			if( m_Repaint )
				AddImagesToControl();

			base.OnPaint( e );
		}

		#region Event routines

		/// <summary>
		/// Event rouitne to indicate a specific key is input key
		/// </summary>
		/// <param name="KeyData"></param>
		/// <returns></returns>
		protected override bool IsInputKey(Keys KeyData)
		{
			// Returning true keeps the arrow keys from being used for form navigation and delivers
			// them to OnKeyDown; other keys keep their default handling.
			switch( KeyData )
			{
				case System.Windows.Forms.Keys.Left:
				case System.Windows.Forms.Keys.Right:
				case System.Windows.Forms.Keys.Up:
				case System.Windows.Forms.Keys.Down:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Event routine for OnKeyDown
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			// Navigation starts from the selected box; with no selection the sender is null and
			// nothing moves.
			_KeyDown( m_SelectedControl, e );
		}

		internal void _KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if ( sender is TeltaTro.Windows.Controls.CustomPictureBox )
			{
				TeltaTro.Windows.Controls.CustomPictureBox pb_in = (TeltaTro.Windows.Controls.CustomPictureBox) sender;

				int row = pb_in.RowAt;
				int col = pb_in.ColumnAt;

				// KeyData includes modifiers, so Shift+Right and similar combinations match none
				// of these checks.
				if( e.KeyData == System.Windows.Forms.Keys.Right )
					col++;
				if( e.KeyData == System.Windows.Forms.Keys.Left )
					col--;
				if( e.KeyData == System.Windows.Forms.Keys.Up )
					row--;
				if( e.KeyData ==  System.Windows.Forms.Keys.Down )
					row++;

				// Moves that leave the array bounds, or land on an empty cell past the last image,
				// are ignored.
				if ( m_Items != null &&
					( col >= m_Items.GetLowerBound( 0 ) & col <= m_Items.GetUpperBound( 0 ) ) &&
					( row >= m_Items.GetLowerBound( 1 ) & row <= m_Items.GetUpperBound( 1 ) ) )
				{
					TeltaTro.Windows.Controls.CustomPictureBox pb = m_Items[col, row];
					if ( pb != (TeltaTro.Windows.Controls.CustomPictureBox)null )
					{
						// The sender was the selected control, so pb_out is the box losing the
						// border.
						TeltaTro.Windows.Controls.CustomPictureBox pb_out = (TeltaTro.Windows.Controls.CustomPictureBox) m_SelectedControl;
						
						m_SelectedControl = pb;
						m_SelectedControl.Invalidate( );
						pb_out.Invalidate( );

						panelImg.ScrollControlIntoView( pb ); 

						m_SelectedRow = row;
						m_SelectedCol = col;

						OnSelectionChanged( EventArgs.Empty );
					}    
				}    
			}

			base.OnKeyDown (e);
		}
		#endregion

		#region Event Stuff

		/// <summary>
		/// Selection Changed Event Declaration
		/// </summary>
		public event System.EventHandler SelectionChanged;

		/// <summary>
		/// Event routine to handle selectionchanged
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSelectionChanged( EventArgs e )
		{
			// Raised with this control as sender; handlers read the new state through
			// SelectedIndex or SelectedImage.
			if( SelectionChanged != null )
				SelectionChanged( this, e );
		}

		#endregion

		#region Event routines

		/// <summary>
		/// Event routine for onBackChangeEvent
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBackColorChanged( System.EventArgs e )
		{
			// Forwards the colour to the panel, since the panel covers the whole control.
			panelImg.BackColor = BackColor;
		}

		#endregion

		internal void _MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				CustomPictureBox c = (CustomPictureBox) sender;

				// Mouse coordinates are relative to the box where the drag started, so they are
				// shifted into panel coordinates. DisplayRectangle.X/Y is the scroll origin,
				// negative when scrolled. Example: column 2, width 32, spacing 5, unscrolled gives
				// offset 74; e.X = 40 becomes 114, inside column 3 (111–143).
				int ctrlXOffset = c.ColumnAt * c.Image.Width + c.ColumnAt * m_ColSpacing + panelImg.DisplayRectangle.X;
				int ctrlYOffset = c.RowAt * c.Image.Height + c.RowAt * m_RowSpacing + panelImg.DisplayRectangle.Y;

				int p_x = e.X + ctrlXOffset;
				int p_y = e.Y + ctrlYOffset;

				Control current = panelImg.GetChildAtPoint( new Point( p_x, p_y ) );

				// Only a box under the pointer changes the selection; points over spacing or empty
				// panel area leave it as is.
				if( current is CustomPictureBox )
				{
					CustomPictureBox pb = (CustomPictureBox)current;
					if( m_SelectedControl != null )
						m_SelectedControl.Invalidate( );
					m_SelectedControl = pb;
					pb.Invalidate( );
					panelImg.ScrollControlIntoView( pb );
					OnSelectionChanged( EventArgs.Empty );	
				}
			}	

			if ( !this.Focused )
				this.Focus ();
			
			base.OnMouseMove( e );
		}

		internal void _MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Reuses the click path, so a press selects at once and updates the stored row and
			// column.
			PictureBoxClick ( sender, System.EventArgs.Empty );

			base.OnMouseDown (e);
		}

		/// <summary>
		/// Event routine to handle Onload
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad( System.EventArgs e )
		{
			base.OnLoad (e);

			//Start at the top
			panelImg.AutoScrollPosition = new Point( 0, 0 );
			
			// The first load builds the grid even if no property has set m_Repaint yet.
			if ( _firstLoad || m_Repaint )
			{
				_firstLoad = false;
				AddImagesToControl( );
			}

			if( _bPendingSelection )
			{
				SetSelectedImage( _pendingCol, _pendingRow );
				_bPendingSelection = false;
			}
			
			if ( m_SelectedControl != null )
				panelImg.ScrollControlIntoView( m_SelectedControl );
		}

		/// <summary>
		/// Creates a scrolling, bordered panel anchored on all four sides that hosts the picture
		/// boxes and resizes with the control.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelImg = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelImg
            // 
            this.panelImg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImg.AutoScroll = true;
            this.panelImg.BackColor = System.Drawing.SystemColors.Control;
            this.panelImg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelImg.Location = new System.Drawing.Point(0, 0);
            this.panelImg.Name = "panelImg";
            this.panelImg.Size = new System.Drawing.Size(192, 160);
            this.panelImg.TabIndex = 0;
            this.panelImg.TabStop = true;
            // 
            // CustomListBox
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelImg);
            this.Name = "CustomListBox";
            this.Size = new System.Drawing.Size(192, 160);
            this.ResumeLayout(false);

		}
	}

	/// <summary>
	/// A picture box that records its grid cell and image index and passes left-button presses and
	/// drags to the CustomListBox two parents up (box → panel → list).
	/// </summary>
	internal class CustomPictureBox : System.Windows.Forms.PictureBox
	{
		int m_RowAt;
		int m_ColAt;
		/// <summary>
		/// -1 until AddImagesToControl assigns the image's position in the ImageList.
		/// </summary>
		int m_Index = -1;

		bool m_Selected;

		public CustomPictureBox() : base() {}
		
		#region Properties

		public int ColumnAt
		{
			get
			{
				return m_ColAt;
			}
			set
			{
				m_ColAt = value;
			}
		}

		public int RowAt
		{
			get
			{
				return m_RowAt;
			}
			set
			{
				m_RowAt = value;
			}
		}

		public int Index
		{
			get
			{
				return m_Index;
			}
			set
			{
				m_Index = value;
			}
		}

		public bool Selected
		{
			get
			{
				return m_Selected;
			}
			set
			{
				m_Selected = value;
			}
		}

		#endregion
		#region Operators
		static bool IsNull(object obj)
		{
			return ( obj == null );
		}

		/// <summary>
		/// Two boxes are equal when they have the same ColumnAt and RowAt, whatever their image or
		/// identity; two nulls are equal and null never equals a box.
		/// </summary>
		public static bool operator == ( CustomPictureBox b1, CustomPictureBox b2 )
		{
			if( IsNull(b1) & IsNull(b2) )
				return true;

			if( IsNull(b1) & !IsNull(b2) )
				return false;

			if( !IsNull(b1) & IsNull(b2) )
				return false;

			return ( b1.ColumnAt == b2.ColumnAt ) & ( b1.RowAt == b2.RowAt );
		}

		public static bool operator != ( CustomPictureBox b1, CustomPictureBox b2 )
		{
			if( IsNull(b1) & IsNull(b2) )
				return false;

			if( IsNull(b1) & !IsNull(b2) )
				return true;

			if( !IsNull(b1) & IsNull(b2) )
				return true;

			return !( b1.ColumnAt == b2.ColumnAt ) | !( b1.RowAt == b2.RowAt );
		}

		public override bool Equals(object o)
		{
			// Delegates to the position-based == operator.
			return this == (CustomPictureBox) o;
		}

		public override int GetHashCode()
		{
			// A constant hash keeps equal boxes on equal hash codes, which position-based equality
			// needs, but it puts every box in one bucket of a hashed collection.
			return 1;
		}
		#endregion

		public override string ToString()
		{
			// The localized format string receives row, column and index as arguments 0, 1 and 2.
			return String.Format(L10NUtils.Resources.GetString("CustomListBox.ToString"), 					     this.m_RowAt, this.m_ColAt, this.m_Index);
		}

		#region Event Routines
		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseDown( e );

			if ( e.Button == MouseButtons.Left )
				( (CustomListBox)( this.Parent.Parent ) )._MouseDown( this, e );	
		}

		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			try
			{
				base.OnMouseMove( e );
				
				if ( e.Button == MouseButtons.Left )
					( (TeltaTro.Windows.Controls.CustomListBox)( this.Parent.Parent ) )._MouseMove( this, e );
			}
			catch ( System.NullReferenceException )
			{
			}
		}
		#endregion
	}

    /// <summary>
    /// Supports ComboBox capable of handling all DistanceUnits
    /// </summary>
    public class DistanceUnitsComboBox : ComboBox
    {
        /// <summary>
        /// Maps each DistanceUnit to the localized name shown in the list, so a selected item can
        /// be turned back into a unit.
        /// </summary>
        private Hashtable _distanceUnitNames;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DistanceUnitsComboBox()
        {
        }

        /// <summary>
        /// Setup the combobox to contain all DistanceUnit values
        /// </summary>
        public void Setup()
        {
            // At design time the list stays empty and nothing is looked up.
            if (this.DesignMode)
                return;

            DropDownStyle = ComboBoxStyle.DropDownList;
            // Sorting puts items in name order instead of enum order, so item indexes cannot be
            // cast to DistanceUnit.
            Sorted = true;

            // we build our own hashtable here since the CoordSys utility cannot
            // return the enum value corresponding to a localized unit name
            _distanceUnitNames = new Hashtable(14);

            // Initialize
            TeltaTro.Geometry.DistanceUnit[] units = (TeltaTro.Geometry.DistanceUnit[]) Enum.GetValues(typeof(TeltaTro.Geometry.DistanceUnit));
            Items.Clear();
            foreach (TeltaTro.Geometry.DistanceUnit dUnit in units)
            {
                // Degree is the only unit left out of the full list.
                if (dUnit != TeltaTro.Geometry.DistanceUnit.Degree)
                {
                    Items.Add(TeltaTro.Geometry.CoordSys.DistanceUnitName(dUnit));
                    _distanceUnitNames.Add(dUnit, TeltaTro.Geometry.CoordSys.DistanceUnitName(dUnit));
                }

            }

        }

        /// <summary>
        /// Setup the combobox with only the requested units
        /// </summary>
        public void Setup(params TeltaTro.Geometry.DistanceUnit[] units)
        {
            if (this.DesignMode)
                return;

            DropDownStyle = ComboBoxStyle.DropDownList;
            Sorted = true;

            // we build our own hashtable here since the CoordSys utility cannot
            // return the enum value corresponding to a localized unit name
            _distanceUnitNames = new Hashtable();

            // Initialize
            Items.Clear();
            foreach (TeltaTro.Geometry.DistanceUnit dUnit in units)
            {
                Items.Add(TeltaTro.Geometry.CoordSys.DistanceUnitName(dUnit));
                // Hashtable.Add throws on a duplicate key, so passing the same unit twice fails
                // here.
                _distanceUnitNames.Add(dUnit, TeltaTro.Geometry.CoordSys.DistanceUnitName(dUnit));
            }
        }


        /// <summary>
        /// Property for getting and setting the DistanceUnit exposed by this Combobox.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TeltaTro.Geometry.DistanceUnit DistanceUnit
        {
            get
            {
                // If running in designer, return a default
                if ( this.DesignMode )
                    return TeltaTro.Geometry.DistanceUnit.Meter;

                // TeltaTro.Geometry.CoordSys.DistanceUnitName returns localized values,
                // but GetUnitFromName required non-localized name. 
                // So we build a hashtable to get around this problem.
                TeltaTro.Geometry.DistanceUnit unit= TeltaTro.Geometry.DistanceUnit.Meter;
                // Meter is returned when nothing is selected or when the selected name matches no
                // table entry.
                if (SelectedIndex != -1)
                {
                    String name = (String)Items[SelectedIndex];

                    if (name != null)
                    {
                        // Reverse lookup by a linear scan over the values, as the table is keyed
                        // by unit.
                        IDictionaryEnumerator enumer = _distanceUnitNames.GetEnumerator();
                        while (enumer.MoveNext())
                        {
                            if (name.Equals((String)enumer.Value))
                            {
                                unit = (TeltaTro.Geometry.DistanceUnit)enumer.Key;
                                break;
                            }
                        }
                    }

                 }

                return unit;
            }
            set
            {

                if ( !this.DesignMode )
                {
                    String name = TeltaTro.Geometry.CoordSys.DistanceUnitName(value);
                    // A unit not currently listed leaves the selection unchanged.
                    int itemIndex = FindStringExact(name);
                    if (itemIndex != -1)
                        SelectedIndex = itemIndex;
                }
            }
        }


    }

    /// <summary>
    /// UpDown control for choosing between discrete values
    /// </summary>
    public class DomainUpDown : System.Windows.Forms.DomainUpDown
    {
        /// <summary>
        /// Domain UpDown
        /// </summary>
        public DomainUpDown()
            :
            base()
        {
        }
    }
}
