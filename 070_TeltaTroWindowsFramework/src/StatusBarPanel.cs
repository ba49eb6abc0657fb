using System;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Encapsulation of the Syncfusion StatusBarAdvPanel object for use within the ApplicationFramework. This class 
	/// provides similar properties and events as a regular panel object.
	/// </summary>
	public class StatusBarPanel
	{
		#region Data members

		private StatusBarAdvPanel _panel = null;
		private PictureBox _picbox = null;

		#endregion Data members

		#region Constructors
		/// <summary>
		///  Constructor for the StatusBarPanel class.
		/// </summary>
		public StatusBarPanel()
		{
			// Assigning through InternalItem rather than _panel is what hooks the panel's Click
			// and DoubleClick to this wrapper, so every property below reads a panel that already
			// exists.
			InternalItem = new StatusBarAdvPanel();
			InternalItem.Border3DStyle = Border3DStyle.Sunken;

			// Alignment follows the panel's RightToLeft as it stands straight after construction:
			// Yes gives Right, Inherit gives Center, anything else gives Left.
			if (InternalItem.RightToLeft == RightToLeft.Yes)
				Alignment = HorizontalAlignment.Right;
			else if (InternalItem.RightToLeft == RightToLeft.Inherit)
				Alignment = HorizontalAlignment.Center;
			else
				Alignment = HorizontalAlignment.Left;
		}
		#endregion Constructors



		#region Public Members

		/// <summary>
		/// Get or set the text to be displayed in this object.
		/// </summary>
		public string Text
		{
			get 
			{
				// Text and ToolTip go straight to _panel; if InternalItem has been set to null
				// these throw rather than return a default.
				return _panel.Text;
			}

			set 
			{
				_panel.Text = value;
			}
		}

		/// <summary>
		/// Get or set the tip text to display when the mouse is over this object.
		/// </summary>
		public string ToolTip
		{
			get 
			{
				return _panel.ToolTip;
			}

			set 
			{
				_panel.ToolTip = value;
			}
		}

		/// <summary>
		/// Get or set the BorderStyle for this object. Sets the BorderStyle used for outside of the control
		/// </summary>
		public BorderStyle BorderStyle
		{
			get 
			{
				return InternalItem.BorderStyle;
			}
			set 
			{
				InternalItem.BorderStyle = value;
			}
		}


		/// <summary>
		/// Get or set the Border3DStyle for this object. Sets the 3D BorderStyle for the control
		/// </summary>
		public Border3DStyle Border3DStyle
		{
			get 
			{
				return InternalItem.Border3DStyle;
			}
			set 
			{
				InternalItem.Border3DStyle = value;
			}
		}
		/// <summary>
		/// Determines the font to be used when displaying the text for this object
		/// </summary>
		public Font Font    
		{
			get 
			{
				return InternalItem.Font;
			}
			set
			{
				InternalItem.Font = value;
			}
		}


		/// <summary>
		/// Determines if the panel is visible or hidden
		/// </summary>
		public bool           Visible    
		{
			get 
			{
				return ((Control)InternalItem).Visible;
			}
			set
			{
				((Control)InternalItem).Visible = value;
			}
		}


		/// <summary>
		/// Determines if the panel's width should be set to fit the text
		/// </summary>
		public bool           AutoSize    
		{
			get 
			{
				return InternalItem.SizeToContent;
			}
			set
			{
				InternalItem.SizeToContent = value;
			}
		}


		/// <summary>
		/// Determines the width of the panel
		/// </summary>
		public int           Width    
		{
			get 
			{
				return InternalItem.Size.Width;
			}
			set
			{
				// Only the width changes; the current height is carried over, so setting Width to
				// 120 on a 20-high panel gives a size of 120 by 20.
				InternalItem.Size = new Size(value, InternalItem.Size.Height);
			}
		}


		/// <summary>
		/// Determines the text alignment for this object 
		/// </summary>
		public HorizontalAlignment Alignment
		{
			get 
			{
				return InternalItem.Alignment;
			}
			set
			{
				InternalItem.Alignment = value;
			}
		}


		/// <summary>
		/// Sets or gets the background image for this object. Setting to null will clear the background
		/// </summary>
		public Image           BackgroundImage    
		{
			get 
			{
				return InternalItem.BackgroundImage;
			}
			set
			{
				InternalItem.BackgroundImage = value;
			}
		}


		/// <summary>
		/// Sets or gets the image for this object. Setting to null will clear the displayed image. 
		/// Does not scale the image - fixed to top left
		/// </summary>
		public Image           Image    
		{
			get 
			{
				if (_picbox == null)
					return null;
				else
					return _picbox.Image;
			}
			set
			{
				if (value != null)
				{
					// The picture box is created on the first non-null image and reused after
					// that, so the panel never holds more than one of them.
					if (_picbox == null)
					{
						_picbox = new PictureBox();
						InternalItem.Controls.Add(_picbox);
					}
					_picbox.Image = value;
				}
				else
				{
					// remove the picture box and its image
					if (_picbox != null)
					{
						// The image is detached before the box is taken out of the panel's
						// controls; the image object itself is left to the caller.
						_picbox.Image = null;
						InternalItem.Controls.Remove(_picbox);
						_picbox = null;
					}
				}
			}
		}

		/// <summary>
		/// Event for when a click occurs on this object
		/// </summary>
		public event EventHandler Click;

		/// <summary>
		/// Fires the Click event when a click occurs on this object
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnClick(EventArgs e) 
		{
			if (Click != null) 
				Click(this, e);
		}


		/// <summary>
		/// Event for when a double click occurs on this object
		/// </summary>
		public event EventHandler DoubleClick;

		/// <summary>
		/// Fires the DoubleClick event when a double click event occurs on this object
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnDoubleClick(EventArgs e) 
		{
			if (DoubleClick != null) 
				DoubleClick(this, e);
		}
		#endregion Public Members

		#region Private/Internal Members
		internal StatusBarAdvPanel InternalItem
		{
			get
			{
				return _panel;
			}
			set 
			{
				// The handlers are taken off the old panel before the swap, so a replaced panel
				// can no longer raise Click or DoubleClick on this wrapper.
				if (_panel != null)
				{
					_panel.Click -=new EventHandler(PanelClicked);
					_panel.DoubleClick -=new EventHandler(PanelDoubleClicked);
				}
				_panel = value;

				if (_panel != null)
				{
					_panel.Click +=new EventHandler(PanelClicked);
					_panel.DoubleClick +=new EventHandler(PanelDoubleClicked);
				}

			}
		}
		
		private void PanelClicked(object sender, EventArgs e)
		{
			this.OnClick(e);
		}


		private void PanelDoubleClicked(object sender, EventArgs e)
		{
			this.OnDoubleClick(e);
		}
		#endregion Private/Internal Members

	}


	/// <summary>
	/// Encapsulation of the Syncfusion StatusBarAdvPanel object for use within the ApplicationFramework.
	/// Creates a panel with a set width to be used as a separator
	/// </summary>
	public class StatusBarPanelSeparator : StatusBarPanel
	{

		/// <summary>
		/// StatusBarPanelSeparator constructor. Accepts the width of the panel
		/// </summary>
		/// <param name="width"></param>
		public StatusBarPanelSeparator(int width):base()
		{
			// A separator shows no border at all; only its fixed width leaves a gap between the
			// panels either side of it.
			InternalItem.Border3DStyle = Border3DStyle.Flat;
			InternalItem.BorderStyle = BorderStyle.None;
			this.Width = width;
		}
	}

}
