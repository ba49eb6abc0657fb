/*
 * The application's main window: an MDI container form that hosts the document child windows and
 * exposes them through IApplicationForm and IBaseForm. Almost all of the interface members are
 * explicit implementations that forward to the matching Form or BaseForm member, so callers
 * holding only the interfaces get plain Windows Forms behaviour. The form adds two members of its
 * own, a settable status bar reference and a lookup of its MDI client area; it also changes two
 * behaviours, ToString returning the caption and closing always starting uncancelled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Summary description for ApplicationForm.
	/// </summary>
	[DesignerCategory("")]
	public class ApplicationForm : BaseForm, IApplicationForm
	{
		/// <summary>
		/// Holds whatever status bar is assigned; it stays null until the StatusBar setter is
		/// called.
		/// </summary>
		IStatusBar _statusBar = null;
		public ApplicationForm()
		{
			// Turning on MDI mode makes Windows Forms add an MdiClient control to Controls, which
			// the MdiClient property below depends on.
			IsMdiContainer = true;
			Name = "MainForm";
			// Initial size in pixels; WindowsDefaultLocation lets the OS choose the position but
			// keeps this size.
			Size = new Size(500, 400);
			StartPosition = FormStartPosition.WindowsDefaultLocation;
		}

		#region IApplicationForm Members


		/// <summary>
		/// Gets the MDI client area by scanning Controls for the first MdiClient; returns null if
		/// none is found, for example when IsMdiContainer has been turned off.
		/// </summary>
		public MdiClient MdiClient
		{
			get 
			{
				foreach (Control control in Controls)
				{
					MdiClient mdiclient = control as MdiClient;
					if (mdiclient != null)
					{
						return mdiclient;
					}
				}
				return null;
			}
		}

		Form IApplicationForm.ActiveMdiChild
		{
			get
			{
				return base.ActiveMdiChild;
			}
		}

		Form[] IApplicationForm.OwnedForms
		{
			get	
			{
				return base.OwnedForms;
			}
		}

		Form[] IApplicationForm.MdiChildren
		{
			get
			{
				return base.MdiChildren;
			}
		}

		/// <summary>
		/// Read and written through the interface so callers can choose the placement before the
		/// form is first shown.
		/// </summary>
		FormStartPosition IApplicationForm.StartPosition
		{
			get
			{
				return StartPosition;
			}
			set
			{
				StartPosition = value;
			}
		}

		void IApplicationForm.LayoutMdi(MdiLayout mdiLayout)
		{
			base.LayoutMdi(mdiLayout);
		}

		/// <summary>
		/// Hides any inherited StatusBar member with a field-backed property, so code using this
		/// class sees the IStatusBar assigned here.
		/// </summary>
		public new IStatusBar StatusBar
		{
			get
			{
				return _statusBar;
			}
			set
			{
				_statusBar = value;
			}
		}

		/// <summary>
		/// Returns the caption so the form shows its title wherever it is converted to a string.
		/// </summary>
		public override string ToString()
		{
			return base.Text;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Clears any cancel flag set before this override runs; handlers of the Closing event
			// raised by the base call can still set it again.
			e.Cancel = false;
			base.OnClosing (e);
		}

		/// <summary>
		/// Lets holders of IApplicationForm subscribe to child-window activation without a
		/// reference to the concrete Form.
		/// </summary>
		event EventHandler IApplicationForm.MdiChildActivate
		{
			add
			{
				base.MdiChildActivate += value;
			}
			remove
			{
				base.MdiChildActivate-=value;
			}
		}

		#endregion

		#region IBaseForm members
		
		/// <summary>
		/// Exposes the numeric ID kept by BaseForm; SetID below is the way to change it.
		/// </summary>
		int IBaseForm.ID
		{
			get
			{
				return base.ID;
			}
		}

		void IBaseForm.Activate()
		{
			base.Activate();
		}

		Rectangle IBaseForm.ClientRectangle
		{
			get
			{
				return base.ClientRectangle;
			}
		}

		Size IBaseForm.ClientSize
		{
			get
			{
				return base.ClientSize;
			}
			set
			{
				base.ClientSize = value;
			}
		}

		void IBaseForm.Close()
		{
			base.Close();
		}

		void IBaseForm.Invalidate()
		{
			base.Invalidate();
		}

		void IBaseForm.Invalidate(bool invalidateChildren)
		{
			base.Invalidate(invalidateChildren);
		}

		void IBaseForm.Invalidate(Rectangle rc)
		{
			base.Invalidate(rc);
		}

		void IBaseForm.Invalidate(Region region)
		{
			base.Invalidate(region);
		}

		void IBaseForm.Invalidate(Rectangle rc, bool invalidateChildren)
		{
			base.Invalidate(rc, invalidateChildren);
		}

		void IBaseForm.Invalidate(Region region, bool invalidateChildren)
		{
			base.Invalidate(region, invalidateChildren);
		}

		int IBaseForm.Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}

		Point IBaseForm.Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				base.Location = value;
			}
		}

		Point IBaseForm.PointToClient(Point point)
		{
			return base.PointToClient(point);
		}

		Point IBaseForm.PointToScreen(Point point)
		{
			return base.PointToScreen(point);
		}

		Control IBaseForm.Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		void IBaseForm.SetID(int id)
		{
			base.SetID(id);
		}

		void IBaseForm.Show()
		{
			base.Show();
		}

		Size IBaseForm.Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}

		void IBaseForm.Update()
		{
			base.Update();
		}

		bool IBaseForm.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		int IBaseForm.Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		FormWindowState IBaseForm.WindowState
		{
			get
			{
				return base.WindowState;
			}
			set
			{
				base.WindowState = value;
			}
		}

		event EventHandler IBaseForm.Activated
		{
			add
			{
				base.Activated += value;
			}
			remove
			{
				base.Activated-=value;
			}
		}

		event EventHandler IBaseForm.Closed
		{
			add
			{
				base.Closed += value;
			}
			remove
			{
				base.Closed-=value;
			}
		}

		event CancelEventHandler IBaseForm.Closing
		{
			add
			{
				base.Closing += value;
			}
			remove
			{
				base.Closing-=value;
			}
		}

		event EventHandler IBaseForm.Deactivate
		{
			add
			{
				base.Deactivate += value;
			}
			remove
			{
				base.Deactivate-=value;
			}
		}

		event EventHandler IBaseForm.GotFocus
		{
			add
			{
				base.GotFocus += value;
			}
			remove
			{
				base.GotFocus-=value;
			}
		}

		event EventHandler IBaseForm.Load
		{
			add
			{
				base.Load += value;
			}
			remove
			{
				base.Load-=value;
			}
		}

		event EventHandler IBaseForm.LocationChanged
		{
			add
			{
				base.LocationChanged += value;
			}
			remove
			{
				base.LocationChanged-=value;
			}
		}

		event EventHandler IBaseForm.LostFocus
		{
			add
			{
				base.LostFocus += value;
			}
			remove
			{
				base.LostFocus-=value;
			}
		}

		event EventHandler IBaseForm.Resize
		{
			add
			{
				base.Resize += value;
			}
			remove
			{
				base.Resize-=value;
			}
		}

		event EventHandler IBaseForm.SizeChanged
		{
			add
			{
				base.SizeChanged += value;
			}
			remove
			{
				base.SizeChanged-=value;
			}
		}

		event EventHandler IBaseForm.TextChanged
		{
			add
			{
				base.TextChanged += value;
			}
			remove
			{
				base.TextChanged-=value;
			}
		}

		event EventHandler IBaseForm.VisibleChanged
		{
			add
			{
				base.VisibleChanged += value;
			}
			remove
			{
				base.VisibleChanged-=value;
			}
		}

		Icon IBaseForm.Icon
		{
			get
			{
				return base.Icon;
			}
			set
			{
				base.Icon = value;
			}
		}
		#endregion
	}
}
