using System;
using System.Windows.Forms;
using System.Drawing;

namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// Summary description for ResourceManager
	/// </summary>
	internal sealed class ResourceManager : TeltaTro.Windows.Resources
	{

		private ResourceManager(System.Reflection.Assembly resourceAssembly)
			: base(resourceAssembly)
		{
		}
		public static ResourceManager Resources = new ResourceManager(System.Reflection.Assembly.GetExecutingAssembly());
            
	}

	#region InPlaceEditControl
	/// <summary>
	/// Borderless single-line rich text box placed over the layout port's parent control to edit
	/// layout text in place.
	/// </summary>
	internal class InPlaceEditControl:RichTextBox
	{
		private LayoutPort _port;
			
		public InPlaceEditControl (LayoutPort port)
		{
			_port=port;
			this.Parent=_port.ParentControl;
			this.BorderStyle=System.Windows.Forms.BorderStyle.None;
			this.ScrollBars=RichTextBoxScrollBars.None;
			this.Multiline=false;
			this.WordWrap=false;
		}

		/// <summary>
		/// Shifts the click by this control's top-left so handlers get a point in parent-control
		/// coordinates, e.g. a click at 5,3 in a box at 100,40 becomes 105,43.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mea)
		{
			// adjust location by controls, top left to forward to the parent control
			// mouse event location...
			MouseEventArgs adjustedmea=new MouseEventArgs(mea.Button,1,mea.X+Bounds.Left,mea.Y+Bounds.Top,mea.Delta);
			base.OnMouseDown(adjustedmea);
		}

		/// <summary>
		/// Escape or Return ends editing by deactivating the port; other keys skip the base
		/// handler.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs kea)
		{
            // as long as we can register at this level, "attempt" to accept input
			if ( (kea.KeyCode == Keys.Escape)||(!this.Multiline && kea.KeyCode == Keys.Return))
			{
                // if accepted, then should just update the model here.
				_port.Deactivate();
				kea.Handled=true;
			}
		}

		/// <summary>
		/// Losing focus also ends editing, so clicking elsewhere behaves like Escape.
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
            // kill the focus
			_port.Deactivate();
			base.OnLostFocus (e);
		}

		#region Internal
		/// <summary>
		/// Lets the port forward mouse-downs into the protected handler.
		/// </summary>
		internal void InternalOnMouseDown(System.Windows.Forms.MouseEventArgs mea)
		{
            //force this objects (non-public/protected events) to get called...
			OnMouseDown(mea);
		}

		public void Initialize(string text,Rectangle bounds,Font font, Color color,StringAlignment horizontalAlignment,StringAlignment verticalAlignment)
		{
			this.AutoSize=true;
			this.Font=font;
			this.ForeColor=color;
			// adjust for text justification..
			switch (horizontalAlignment)
			{
				case StringAlignment.Center:
				{
					this.SelectionAlignment=System.Windows.Forms.HorizontalAlignment.Center;
					break;
				}
				case StringAlignment.Near:
				{
					this.SelectionAlignment=System.Windows.Forms.HorizontalAlignment.Left;
					break;
				}
				case StringAlignment.Far:
				{
					this.SelectionAlignment=System.Windows.Forms.HorizontalAlignment.Right;
					break;
				}
			}

			// force the location cause of the top space point
			using (Graphics g=CreateGraphics())
			{
				// Measured height is used to center the text vertically within bounds; other
				// alignments pin it to the top.
				SizeF size=g.MeasureString(text,font);
				Point newLocation=bounds.Location;

				if (verticalAlignment == StringAlignment.Center)
				{
					newLocation.Y=bounds.Top+(bounds.Height/2)-(int)size.Height/2;
				}
				else
				{
					newLocation.Y=bounds.Top;
				}
				
				this.Location=newLocation;
			}

			// fit to bounds..
			this.Width=bounds.Width;
			this.Height=bounds.Height;
			
			// focus for selection!
			if (text.Length == 0)
			{
				this.Text= " ";
			}
			else
			{
				this.Text=text;
			}
			this.Visible=true;
			this.Focus();
			this.SelectionStart=this.TextLength;
			this.SelectionLength=0;
			// if the string was empty, reset it to empty...
			if (text.Length ==0)
			{
				this.Text=text;
			}
		}

		/// <summary>
		/// called each time the text is changed!
		/// </summary>
		/// <param name="cre">Event Args structure holding text changed parameters.</param>
		protected override void OnContentsResized(ContentsResizedEventArgs cre)
		{
            // fix the rectangle size to enclose...
			if (cre.NewRectangle.Width > this.Width)
			{
				this.Width=cre.NewRectangle.Width;
			}
            // keep to a minimum...
			if (cre.NewRectangle.Height > (this.Height))
			{
				this.Height=cre.NewRectangle.Height;
			}
			base.OnContentsResized (cre);
		}			
		#endregion

	}
	#endregion

}
