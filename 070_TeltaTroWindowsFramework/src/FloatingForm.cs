using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using System.Collections ;

using TeltaTro.Windows;
using Syncfusion.Windows.Forms.Tools ;
using Syncfusion.Windows.Forms ;

namespace TeltaTro.Windows.Framework 
{
	/// <summary>
	/// A form that allows controls to dock inside 
	/// </summary>
#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	public class FloatingForm : BaseForm, IFloatingForm
	{
	
		private IDockProperties _dockProperties;

		public FloatingForm()
		{
			AutoScaleBaseSize = new Size(5, 13);
			Size = new Size(300,400);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			BackColor = System.Drawing.Color.White;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		}

		public virtual Control Control
		{ 
            get { return this; }
		}

        public IDockProperties DockProperties
        {
            get { return _dockProperties; }
            set
            {
                if (_dockProperties != null)
                {
                    throw new ArgumentException("This property can only be set once.");
                }
                _dockProperties = value;
            }

        }

        /// <summary>
		/// The clean up code for the form when it is closed
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );

			if ( disposing && _dockProperties != null )
			{
				_dockProperties.Dispose();
			} // end if
		} // end Dispose

        #region Explicit interface definitions

        int IBaseForm.ID
        {
            get { return base.ID; }
        }

        Rectangle IBaseForm.ClientRectangle
        {
            get { return base.ClientRectangle; }
        }

        Size IBaseForm.ClientSize
        {
            get { return base.ClientSize; }
            set { base.ClientSize = value; }
        }

        int IBaseForm.Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        Point IBaseForm.Location
        {
            get { return base.Location; }
            set { base.Location = value; }
        }

        Control IBaseForm.Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        Size IBaseForm.Size
        {
            get { return base.Size; }
            set { base.Size = value; }
        }

        bool IBaseForm.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        int IBaseForm.Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }

        FormWindowState IBaseForm.WindowState
        {
            get { return base.WindowState; }
            set { base.WindowState = value; }
        }

        System.Drawing.Icon IBaseForm.Icon
        {
            get { return base.Icon; }
            set { base.Icon = value; }
        }

        void IBaseForm.Activate()
        {
            base.Activate();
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

        Point IBaseForm.PointToClient(Point p)
        {
            return base.PointToClient(p);
        }

        Point IBaseForm.PointToScreen(Point p)
        {
            return base.PointToScreen(p);
        }

        void IBaseForm.SetID(int id)
        {
            base.SetID(id);
        }

        void IBaseForm.Show()
        {
            base.Show();
        }

        void IBaseForm.Update()
        {
            base.Update();
        }

        event System.EventHandler IBaseForm.Activated
        {
            add { base.Activated += value; }
            remove { base.Activated -= value; }
        }

        event System.EventHandler IBaseForm.Closed
        {
            add { base.Closed += value; }
            remove { base.Closed -= value; }
        }

        event System.ComponentModel.CancelEventHandler IBaseForm.Closing
        {
            add { base.Closing += value; }
            remove { base.Closing -= value; }
        }

        event System.EventHandler IBaseForm.Deactivate
        {
            add { base.Deactivate += value; }
            remove { base.Deactivate -= value; }
        }

        event System.EventHandler IBaseForm.GotFocus
        {
            add { base.GotFocus += value; }
            remove { base.GotFocus -= value; }
        }

        event System.EventHandler IBaseForm.Load
        {
            add { base.Load += value; }
            remove { base.Load -= value; }
        }

        event System.EventHandler IBaseForm.LocationChanged
        {
            add { base.LocationChanged += value; }
            remove { base.LocationChanged -= value; }
        }

        event System.EventHandler IBaseForm.LostFocus
        {
            add { base.LostFocus += value; }
            remove { base.LostFocus -= value; }
        }

        event System.EventHandler IBaseForm.Resize
        {
            add { base.Resize += value; }
            remove { base.Resize -= value; }
        }

        event System.EventHandler IBaseForm.SizeChanged
        {
            add { base.SizeChanged += value; }
            remove { base.SizeChanged -= value; }
        }

        event System.EventHandler IBaseForm.TextChanged
        {
            add { base.TextChanged += value; }
            remove { base.TextChanged -= value; }
        }

        event System.EventHandler IBaseForm.VisibleChanged
        {
            add { base.VisibleChanged += value; }
            remove { base.VisibleChanged -= value; }
        }

        #endregion

	}

#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	internal class  FloatingFormCollection : CollectionBase, IFloatingFormCollection 
	{
        public FloatingFormCollection()
        {
        }

		/// <summary>
		/// Occurs when the list changes its count.
		/// </summary>
		public event EventHandler CountChanged;

		public new IFloatingForm this[int index]
		{
			get { return (IFloatingForm) List[index]; }
			set { List[index] = value; }
		}

        public IFloatingForm this[Control control]
        {
            get
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Control == control)
                    {
                        return this[i];
                    }
                }
                throw new ArgumentOutOfRangeException("control");
            }
        }

		public int Add(IFloatingForm baseForm)
		{
			int ret = List.Add(baseForm);
			RaiseCountChangedEvent();
			return ret;
		}

		public int IndexOf(IFloatingForm baseForm)
		{
			return List.IndexOf(baseForm);
		}

		public void Insert(int index, IFloatingForm baseForm)
		{
			List.Insert(index, baseForm);
			RaiseCountChangedEvent();
		}

		public new void Remove(IFloatingForm baseForm)
		{
			List.Remove(baseForm);
			RaiseCountChangedEvent();
		}

		public bool Contains(IFloatingForm baseForm)
		{
			return List.Contains(baseForm);
		}

        public IFloatingForm FormByID(int winID)
		{
            foreach (object w in List)
            {
                IFloatingForm fw = w as IFloatingForm;
                if (fw != null && fw.ID == winID)
                    return fw;
            }
            return null;
		}

		private void RaiseCountChangedEvent()
		{
			if (CountChanged != null)
			{
				CountChanged(this, new EventArgs());
			}
        }
    }
}
