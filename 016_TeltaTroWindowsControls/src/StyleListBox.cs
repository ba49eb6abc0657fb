using System;
using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Tools;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Style Listbox
	/// </summary>
	public class StyleListBox : CustomListBox
	{
		System.Windows.Forms.Label _label;
		Size _sampleSize = Size.Empty;

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public StyleListBox() 
		{
			this.BackColor = Color.White;
		}

		/// <summary>
		/// Gets or sets a label that shows "None" or "Mixed" depending on the value of the selection.
		/// </summary>
		public System.Windows.Forms.Label Label			
		{
			get {return _label;}
			set {	_label = value;	}
		}


		/// <summary>
		/// Gets or sets the size of the sample images and refreshes the list.
		/// </summary>
		public Size SampleSize
		{
			get	{return _sampleSize;	}
			set
			{
				_sampleSize = value;
				// RefreshList runs on every assignment, even when the size is unchanged. The base
				// implementation does nothing; subclasses override it to rebuild their images.
				RefreshList();
			}
		}

		/// <summary>
		/// Sizes the style listbox so that all rows are visible with a vertical scroll
		/// </summary>
		public void OptimizeRowCount()
		{
			// optimize the rows
			if (Images != null && Columns > 0)
			{
				// Rounds up. For example, 17 images in 8 columns gives 2 full rows plus one row
				// for the remainder, so Rows becomes 3. The whole step is skipped when Columns is
				// 0, which avoids dividing by zero.
				int numRows = Images.Images.Count/Columns;
				if (numRows*Columns < Images.Images.Count)
					numRows++;
				Rows = numRows;
			}
		}

			/// <summary>
		/// A static method that constructs a bitmap with a "N" in the center
		/// </summary>
		/// <param name="width">the dim of the bitmap</param>
		/// <param name="height">the dim of the bitmap</param>
		/// <returns>a bitmap with a "N" in the center</returns>
		public static Bitmap CreateNoneBitmap(int width, int height)
		{
			// Draws the localized "StyleDialog.N" string at font size 8.
			return CreateTextBitmap(GetResources().GetString("StyleDialog.N"), 8, width, height); 
		}

		/// <summary>
		/// A method that constructs a bitmap with a "..." in the center
		/// </summary>
		/// <param name="width">the dim of the bitmap</param>
		/// <param name="height">the dim of the bitmap</param>
		/// <returns>"..." in the center</returns>
		public Bitmap CreateEllipsisBitmap(int width, int height)
		{
			return StyleListBox.CreateTextBitmap("...", 8, width, height);
		}

		// a static method that returns the resources
		static TeltaTro.Windows.Resources GetResources()
		{
			return TeltaTro.Windows.Resources.GetResources();
		}

		// a static method that constructs a bitmap
		// parameters: the string drawn on the bitmap, the fontsize, width and height of the bitmap
		// return: bitmap with string at centre
		static Bitmap CreateTextBitmap(string s, int fontsize, int width, int height)
		{
			Bitmap bmp = new Bitmap(width,height);
			System.Drawing.Font f = new System.Drawing.Font(FontFamily.GenericSansSerif, fontsize, FontStyle.Bold);
			SolidBrush sb = new SolidBrush(Color.Black);
			
			// x, y - center position: horizontal and vertical
			float x = width/2 - 8;
			// Both offsets subtract 8 from half the size, so on a 28 by 28 sample the text starts
			// at (6, 6).
			float y = height/2 - 8;

			StringFormat sf = new StringFormat();
			System.Drawing.Graphics.FromImage(bmp).DrawString(s, f, sb, x, y, sf);
			return bmp;
		}


		/// <summary>
		/// Updates the listbox label
		/// </summary>
		/// <param name="e">event arguments</param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			if (_label != null)
			{
				// None is tested before Mixed, so index 0 shows the None text and only a negative
				// index shows Mixed. Any other selection clears and hides the label.
				if (SelectionIsNone())
				{
					_label.Text = GetResources().GetString("StyleDialog.None");
					_label.Visible = true;
				}
				else if (SelectionIsMixed())
				{
					_label.Text = GetResources().GetString("StyleDialog.Mixed");
					_label.Visible = true;
				}
				else
				{
					_label.Text = "";
					_label.Visible = false;
				}
			}
			// The label is updated before the base call, so it already reflects the new selection
			// when the base handling runs.
			base.OnSelectionChanged (e);
		}

            /// <summary>
		/// Gets whether the currently selected list box item represents a "none" style value.
		/// </summary>
		protected virtual bool SelectionIsNone()
		{
			// The first item of the list should represent "none".
			return (SelectedIndex == 0);
		}

		/// <summary>
		/// Gets whether the currently selected list box item represents a mixed style value.
		/// </summary>
		protected virtual bool SelectionIsMixed()
		{
			// By default, if nothing is selected, style is mixed.
			return (SelectedIndex < 0);
		}

		/// <summary>
		/// sets the list box image list
		/// </summary>
		protected virtual void	RefreshList()
		{
		}
	}
}
