/*
 * Wraps a StatusBarAdv so that it shows either a single text panel or the list in Panels. Setting
 * Text to a non-null value clears the bar's child controls and adds only the main panel. Setting
 * Text to null, or assigning Panels, clears them and rebuilds from the panel list. Size, borders
 * and visibility pass straight through to the StatusBarAdv, and its VisibleChanged is raised again
 * with this wrapper as the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// This class should wrap windows status bar stuff
	/// </summary>
	public class StatusBarBase : IStatusBar
	{
		#region Constructor

        public StatusBarBase() : this(null, true) { }

		public StatusBarBase(Form form) : this(form, true) { }

		public StatusBarBase(Form form, bool visible)
		{
			this._statusbar	= new StatusBarAdv();
			_mainPanel		= new StatusBarAdvPanel();
			_mainPanel.BorderStyle = BorderStyle.None;
			_mainPanel.SizeToContent = true;
			Font font = _mainPanel.Font;
			// The Height setter keeps the bar's current width and replaces only the height, so
			// this makes the bar 24 pixels high.
			this.Height = 24;

			this.Border3DStyle = Border3DStyle.Flat; 
			this.BorderStyle = BorderStyle.None;
			this.Visible = visible;
            if (form != null)
                form.Controls.Add(_statusbar);

			// The handler is attached after Visible has been set, so the constructor's own
			// visibility change does not reach OnVisibleChanged.
			this._statusbar.VisibleChanged += new EventHandler(VisibleChangedHandler);
		}


		#endregion

		#region Public Methods
		public bool Visible
		{
			get
			{
				return this.InternalItem.Visible;
			}
			set
			{
				this.InternalItem.Visible = value;
			}
		}

        private void VisibleChangedHandler(object sender, EventArgs e)
        {
            OnVisibleChanged(e);
        }
		//event to indicate visibility of the statusbar changed
		public event EventHandler VisibleChanged;
		protected void OnVisibleChanged(EventArgs e)
		{
			if (this.VisibleChanged != null)
			{
				this.VisibleChanged (this, e);
			}
		}
		public int Height
		{
			get
			{
				return this.InternalItem.Size.Height;
			}
            set
            {
                InternalItem.Size = new System.Drawing.Size(InternalItem.Size.Width, value);
            }
		}

		public BorderStyle BorderStyle
		{
			get
			{
				return this.InternalItem.BorderStyle;
			}
			set
			{
				this.InternalItem.BorderStyle = value;
			}
		}
		
		public Border3DStyle Border3DStyle
		{
			get
			{
				return this.InternalItem.Border3DStyle;
			}
			set
			{
				this.InternalItem.Border3DStyle = value;
			}
		}

		public Font Font
		{
			get
			{
				return _mainPanel.Font;
			}
			set
			{
                _mainPanel.Font = value;
			}
		}

		public string Text
		{
			get
			{
				return this._mainPanel.Text;
			}
			set
			{
				this._mainPanel.Text = value;
				// Null means no message, as MenuManager sets when a menu item is unselected, and
				// it brings back the panel list. Any other value, including an empty string, hides
				// the panels and shows the main panel alone.
				if (value == null)
				{
					this.Populate();
				}
				else
				{
					this.Clear();
					this.InternalItem.Controls.Add (this._mainPanel);
				}
			}
		}

		public System.Collections.IList Panels
		{
			get
			{
				return this._panels;
			}
			set
			{
				this._panels = value;
				// The rebuild happens at once, so assigning Panels while text is shown removes the
				// text panel.
				this.Populate();
			}
		}


		#endregion
		#region Private Methods
		private void Populate()
		{			
			this.Clear();
						
			if (this.Panels != null)
			{				
				foreach (object o in (System.Collections.IEnumerable) this.Panels)
				{
					// Entries that are not StatusBarPanel are skipped, and a null list leaves the
					// bar empty.
					StatusBarPanel panel = o as StatusBarPanel;
					if (panel != null)
					{
                        InternalItem.Controls.Add(panel.InternalItem);
					}
				}
			
			}
		}
		private void Clear()
		{
			this.InternalItem.Controls.Clear();
		}

		#endregion

		#region Internal Items		
		internal StatusBarAdv InternalItem
		{
			get
			{
				return this._statusbar;
			}
			set
			{
				this._statusbar = value;
			}
		}
		#endregion
		#region Variables
		private StatusBarAdv _statusbar			= null;
		private StatusBarAdvPanel _mainPanel	= null;
		private System.Collections.IList _panels = null;
		#endregion
	}
}
