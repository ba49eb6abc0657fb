/*
 * Provides a user control with two list boxes, an available list and a selected list, whose items
 * move between them through buttons, double-clicks or drag-and-drop, while the selected list can
 * also be reordered with up and down buttons. Every move goes through AddItems on the target list
 * and then RemoveItems on the source list, both of which obey the IAddRemoveItem rules.
 * UpdateControls then enables or disables the buttons from each list's item count and selection.
 * After each move or load of the selected list, SelectedListChanged is raised so the host can read
 * the lists through GetSelectedItems and GetAvailableItems.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for AddRemove.
	/// </summary>
	public class AddRemove : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListBox listboxAvailList;
		private System.Windows.Forms.ListBox listboxSelected;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button buttonAddAll;
		private System.Windows.Forms.Button buttonRemoveAll;
		private System.Windows.Forms.Button buttonAddSelected;
		private System.Windows.Forms.Button buttonRemoveSelected;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Event raised when there is a change to the Selected list
		/// </summary>
		public event EventHandler SelectedListChanged;

		/// <summary>
		/// Raised after a drag that starts on the available list finishes, provided the dragged
		/// item's index is still within the list.
		/// </summary>
		public event ItemSelectedEventHandler AvailableItemSelected;

		/// <summary>
		/// Raised before the move, only when exactly one available item is selected, whether the
		/// add button was clicked or the available list was double-clicked.
		/// </summary>
		public event AddRemoveButtonClickedEventHandler AddSelectedButtonClicked;

		public AddRemove()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Standard dispose pattern: the designer container is released only on an explicit
		/// dispose, and the base class is always called.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddRemove));
            this.listboxAvailList = new System.Windows.Forms.ListBox();
            this.listboxSelected = new System.Windows.Forms.ListBox();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonAddAll = new System.Windows.Forms.Button();
            this.buttonRemoveAll = new System.Windows.Forms.Button();
            this.buttonAddSelected = new System.Windows.Forms.Button();
            this.buttonRemoveSelected = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listboxAvailList
            // 
            this.listboxAvailList.AccessibleDescription = resources.GetString("listboxAvailList.AccessibleDescription");
            this.listboxAvailList.AccessibleName = resources.GetString("listboxAvailList.AccessibleName");
            this.listboxAvailList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listboxAvailList.Anchor")));
            this.listboxAvailList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listboxAvailList.BackgroundImage")));
            this.listboxAvailList.ColumnWidth = ((int)(resources.GetObject("listboxAvailList.ColumnWidth")));
            this.listboxAvailList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listboxAvailList.Dock")));
            this.listboxAvailList.Enabled = ((bool)(resources.GetObject("listboxAvailList.Enabled")));
            this.listboxAvailList.Font = ((System.Drawing.Font)(resources.GetObject("listboxAvailList.Font")));
            this.listboxAvailList.HorizontalExtent = ((int)(resources.GetObject("listboxAvailList.HorizontalExtent")));
            this.listboxAvailList.HorizontalScrollbar = ((bool)(resources.GetObject("listboxAvailList.HorizontalScrollbar")));
            this.listboxAvailList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listboxAvailList.ImeMode")));
            this.listboxAvailList.IntegralHeight = ((bool)(resources.GetObject("listboxAvailList.IntegralHeight")));
            this.listboxAvailList.ItemHeight = ((int)(resources.GetObject("listboxAvailList.ItemHeight")));
            this.listboxAvailList.Location = ((System.Drawing.Point)(resources.GetObject("listboxAvailList.Location")));
            this.listboxAvailList.Name = "listboxAvailList";
            this.listboxAvailList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listboxAvailList.RightToLeft")));
            this.listboxAvailList.ScrollAlwaysVisible = ((bool)(resources.GetObject("listboxAvailList.ScrollAlwaysVisible")));
            this.listboxAvailList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listboxAvailList.Size = ((System.Drawing.Size)(resources.GetObject("listboxAvailList.Size")));
            this.listboxAvailList.Sorted = true;
            this.listboxAvailList.TabIndex = ((int)(resources.GetObject("listboxAvailList.TabIndex")));
            this.listboxAvailList.Visible = ((bool)(resources.GetObject("listboxAvailList.Visible")));
            this.listboxAvailList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listboxAvailList_MouseDown);
            this.listboxAvailList.DoubleClick += new System.EventHandler(this.buttonAddSelected_Click);
            this.listboxAvailList.DragDrop += new System.Windows.Forms.DragEventHandler(this.listboxAvailList_DragDrop);
            this.listboxAvailList.DragEnter += new System.Windows.Forms.DragEventHandler(this.listboxAvailList_DragEnter);
            // 
            // listboxSelected
            // 
            this.listboxSelected.AccessibleDescription = resources.GetString("listboxSelected.AccessibleDescription");
            this.listboxSelected.AccessibleName = resources.GetString("listboxSelected.AccessibleName");
            this.listboxSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listboxSelected.Anchor")));
            this.listboxSelected.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listboxSelected.BackgroundImage")));
            this.listboxSelected.ColumnWidth = ((int)(resources.GetObject("listboxSelected.ColumnWidth")));
            this.listboxSelected.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listboxSelected.Dock")));
            this.listboxSelected.Enabled = ((bool)(resources.GetObject("listboxSelected.Enabled")));
            this.listboxSelected.Font = ((System.Drawing.Font)(resources.GetObject("listboxSelected.Font")));
            this.listboxSelected.HorizontalExtent = ((int)(resources.GetObject("listboxSelected.HorizontalExtent")));
            this.listboxSelected.HorizontalScrollbar = ((bool)(resources.GetObject("listboxSelected.HorizontalScrollbar")));
            this.listboxSelected.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listboxSelected.ImeMode")));
            this.listboxSelected.IntegralHeight = ((bool)(resources.GetObject("listboxSelected.IntegralHeight")));
            this.listboxSelected.ItemHeight = ((int)(resources.GetObject("listboxSelected.ItemHeight")));
            this.listboxSelected.Location = ((System.Drawing.Point)(resources.GetObject("listboxSelected.Location")));
            this.listboxSelected.Name = "listboxSelected";
            this.listboxSelected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listboxSelected.RightToLeft")));
            this.listboxSelected.ScrollAlwaysVisible = ((bool)(resources.GetObject("listboxSelected.ScrollAlwaysVisible")));
            this.listboxSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listboxSelected.Size = ((System.Drawing.Size)(resources.GetObject("listboxSelected.Size")));
            this.listboxSelected.TabIndex = ((int)(resources.GetObject("listboxSelected.TabIndex")));
            this.listboxSelected.Visible = ((bool)(resources.GetObject("listboxSelected.Visible")));
            this.listboxSelected.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listboxSelected_MouseDown);
            this.listboxSelected.DoubleClick += new System.EventHandler(this.buttonRemoveSelected_Click);
            this.listboxSelected.DragDrop += new System.Windows.Forms.DragEventHandler(this.listboxSelected_DragDrop);
            this.listboxSelected.SelectedIndexChanged += new System.EventHandler(this.listboxSelected_SelectedIndexChanged);
            this.listboxSelected.DragEnter += new System.Windows.Forms.DragEventHandler(this.listboxSelected_DragEnter);
            // 
            // buttonUp
            // 
            this.buttonUp.AccessibleDescription = resources.GetString("buttonUp.AccessibleDescription");
            this.buttonUp.AccessibleName = resources.GetString("buttonUp.AccessibleName");
            this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonUp.Anchor")));
            this.buttonUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUp.BackgroundImage")));
            this.buttonUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonUp.Dock")));
            this.buttonUp.Enabled = ((bool)(resources.GetObject("buttonUp.Enabled")));
            this.buttonUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonUp.FlatStyle")));
            this.buttonUp.Font = ((System.Drawing.Font)(resources.GetObject("buttonUp.Font")));
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonUp.ImageAlign")));
            this.buttonUp.ImageIndex = ((int)(resources.GetObject("buttonUp.ImageIndex")));
            this.buttonUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonUp.ImeMode")));
            this.buttonUp.Location = ((System.Drawing.Point)(resources.GetObject("buttonUp.Location")));
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonUp.RightToLeft")));
            this.buttonUp.Size = ((System.Drawing.Size)(resources.GetObject("buttonUp.Size")));
            this.buttonUp.TabIndex = ((int)(resources.GetObject("buttonUp.TabIndex")));
            this.buttonUp.Text = resources.GetString("buttonUp.Text");
            this.buttonUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonUp.TextAlign")));
            this.buttonUp.Visible = ((bool)(resources.GetObject("buttonUp.Visible")));
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.AccessibleDescription = resources.GetString("buttonDown.AccessibleDescription");
            this.buttonDown.AccessibleName = resources.GetString("buttonDown.AccessibleName");
            this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonDown.Anchor")));
            this.buttonDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDown.BackgroundImage")));
            this.buttonDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonDown.Dock")));
            this.buttonDown.Enabled = ((bool)(resources.GetObject("buttonDown.Enabled")));
            this.buttonDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonDown.FlatStyle")));
            this.buttonDown.Font = ((System.Drawing.Font)(resources.GetObject("buttonDown.Font")));
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDown.ImageAlign")));
            this.buttonDown.ImageIndex = ((int)(resources.GetObject("buttonDown.ImageIndex")));
            this.buttonDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonDown.ImeMode")));
            this.buttonDown.Location = ((System.Drawing.Point)(resources.GetObject("buttonDown.Location")));
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonDown.RightToLeft")));
            this.buttonDown.Size = ((System.Drawing.Size)(resources.GetObject("buttonDown.Size")));
            this.buttonDown.TabIndex = ((int)(resources.GetObject("buttonDown.TabIndex")));
            this.buttonDown.Text = resources.GetString("buttonDown.Text");
            this.buttonDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDown.TextAlign")));
            this.buttonDown.Visible = ((bool)(resources.GetObject("buttonDown.Visible")));
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonAddAll
            // 
            this.buttonAddAll.AccessibleDescription = resources.GetString("buttonAddAll.AccessibleDescription");
            this.buttonAddAll.AccessibleName = resources.GetString("buttonAddAll.AccessibleName");
            this.buttonAddAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAddAll.Anchor")));
            this.buttonAddAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAddAll.BackgroundImage")));
            this.buttonAddAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAddAll.Dock")));
            this.buttonAddAll.Enabled = ((bool)(resources.GetObject("buttonAddAll.Enabled")));
            this.buttonAddAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAddAll.FlatStyle")));
            this.buttonAddAll.Font = ((System.Drawing.Font)(resources.GetObject("buttonAddAll.Font")));
            this.buttonAddAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddAll.Image")));
            this.buttonAddAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddAll.ImageAlign")));
            this.buttonAddAll.ImageIndex = ((int)(resources.GetObject("buttonAddAll.ImageIndex")));
            this.buttonAddAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAddAll.ImeMode")));
            this.buttonAddAll.Location = ((System.Drawing.Point)(resources.GetObject("buttonAddAll.Location")));
            this.buttonAddAll.Name = "buttonAddAll";
            this.buttonAddAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAddAll.RightToLeft")));
            this.buttonAddAll.Size = ((System.Drawing.Size)(resources.GetObject("buttonAddAll.Size")));
            this.buttonAddAll.TabIndex = ((int)(resources.GetObject("buttonAddAll.TabIndex")));
            this.buttonAddAll.Text = resources.GetString("buttonAddAll.Text");
            this.buttonAddAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddAll.TextAlign")));
            this.buttonAddAll.Visible = ((bool)(resources.GetObject("buttonAddAll.Visible")));
            this.buttonAddAll.Click += new System.EventHandler(this.buttonAddAll_Click);
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.AccessibleDescription = resources.GetString("buttonRemoveAll.AccessibleDescription");
            this.buttonRemoveAll.AccessibleName = resources.GetString("buttonRemoveAll.AccessibleName");
            this.buttonRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonRemoveAll.Anchor")));
            this.buttonRemoveAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonRemoveAll.BackgroundImage")));
            this.buttonRemoveAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonRemoveAll.Dock")));
            this.buttonRemoveAll.Enabled = ((bool)(resources.GetObject("buttonRemoveAll.Enabled")));
            this.buttonRemoveAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonRemoveAll.FlatStyle")));
            this.buttonRemoveAll.Font = ((System.Drawing.Font)(resources.GetObject("buttonRemoveAll.Font")));
            this.buttonRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemoveAll.Image")));
            this.buttonRemoveAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRemoveAll.ImageAlign")));
            this.buttonRemoveAll.ImageIndex = ((int)(resources.GetObject("buttonRemoveAll.ImageIndex")));
            this.buttonRemoveAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonRemoveAll.ImeMode")));
            this.buttonRemoveAll.Location = ((System.Drawing.Point)(resources.GetObject("buttonRemoveAll.Location")));
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonRemoveAll.RightToLeft")));
            this.buttonRemoveAll.Size = ((System.Drawing.Size)(resources.GetObject("buttonRemoveAll.Size")));
            this.buttonRemoveAll.TabIndex = ((int)(resources.GetObject("buttonRemoveAll.TabIndex")));
            this.buttonRemoveAll.Text = resources.GetString("buttonRemoveAll.Text");
            this.buttonRemoveAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRemoveAll.TextAlign")));
            this.buttonRemoveAll.Visible = ((bool)(resources.GetObject("buttonRemoveAll.Visible")));
            this.buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
            // 
            // buttonAddSelected
            // 
            this.buttonAddSelected.AccessibleDescription = resources.GetString("buttonAddSelected.AccessibleDescription");
            this.buttonAddSelected.AccessibleName = resources.GetString("buttonAddSelected.AccessibleName");
            this.buttonAddSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAddSelected.Anchor")));
            this.buttonAddSelected.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAddSelected.BackgroundImage")));
            this.buttonAddSelected.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAddSelected.Dock")));
            this.buttonAddSelected.Enabled = ((bool)(resources.GetObject("buttonAddSelected.Enabled")));
            this.buttonAddSelected.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAddSelected.FlatStyle")));
            this.buttonAddSelected.Font = ((System.Drawing.Font)(resources.GetObject("buttonAddSelected.Font")));
            this.buttonAddSelected.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddSelected.Image")));
            this.buttonAddSelected.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddSelected.ImageAlign")));
            this.buttonAddSelected.ImageIndex = ((int)(resources.GetObject("buttonAddSelected.ImageIndex")));
            this.buttonAddSelected.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAddSelected.ImeMode")));
            this.buttonAddSelected.Location = ((System.Drawing.Point)(resources.GetObject("buttonAddSelected.Location")));
            this.buttonAddSelected.Name = "buttonAddSelected";
            this.buttonAddSelected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAddSelected.RightToLeft")));
            this.buttonAddSelected.Size = ((System.Drawing.Size)(resources.GetObject("buttonAddSelected.Size")));
            this.buttonAddSelected.TabIndex = ((int)(resources.GetObject("buttonAddSelected.TabIndex")));
            this.buttonAddSelected.Text = resources.GetString("buttonAddSelected.Text");
            this.buttonAddSelected.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddSelected.TextAlign")));
            this.buttonAddSelected.Visible = ((bool)(resources.GetObject("buttonAddSelected.Visible")));
            this.buttonAddSelected.Click += new System.EventHandler(this.buttonAddSelected_Click);
            // 
            // buttonRemoveSelected
            // 
            this.buttonRemoveSelected.AccessibleDescription = resources.GetString("buttonRemoveSelected.AccessibleDescription");
            this.buttonRemoveSelected.AccessibleName = resources.GetString("buttonRemoveSelected.AccessibleName");
            this.buttonRemoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonRemoveSelected.Anchor")));
            this.buttonRemoveSelected.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonRemoveSelected.BackgroundImage")));
            this.buttonRemoveSelected.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonRemoveSelected.Dock")));
            this.buttonRemoveSelected.Enabled = ((bool)(resources.GetObject("buttonRemoveSelected.Enabled")));
            this.buttonRemoveSelected.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonRemoveSelected.FlatStyle")));
            this.buttonRemoveSelected.Font = ((System.Drawing.Font)(resources.GetObject("buttonRemoveSelected.Font")));
            this.buttonRemoveSelected.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemoveSelected.Image")));
            this.buttonRemoveSelected.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRemoveSelected.ImageAlign")));
            this.buttonRemoveSelected.ImageIndex = ((int)(resources.GetObject("buttonRemoveSelected.ImageIndex")));
            this.buttonRemoveSelected.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonRemoveSelected.ImeMode")));
            this.buttonRemoveSelected.Location = ((System.Drawing.Point)(resources.GetObject("buttonRemoveSelected.Location")));
            this.buttonRemoveSelected.Name = "buttonRemoveSelected";
            this.buttonRemoveSelected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonRemoveSelected.RightToLeft")));
            this.buttonRemoveSelected.Size = ((System.Drawing.Size)(resources.GetObject("buttonRemoveSelected.Size")));
            this.buttonRemoveSelected.TabIndex = ((int)(resources.GetObject("buttonRemoveSelected.TabIndex")));
            this.buttonRemoveSelected.Text = resources.GetString("buttonRemoveSelected.Text");
            this.buttonRemoveSelected.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRemoveSelected.TextAlign")));
            this.buttonRemoveSelected.Visible = ((bool)(resources.GetObject("buttonRemoveSelected.Visible")));
            this.buttonRemoveSelected.Click += new System.EventHandler(this.buttonRemoveSelected_Click);
            // 
            // AddRemove
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.buttonRemoveSelected);
            this.Controls.Add(this.buttonAddSelected);
            this.Controls.Add(this.buttonRemoveAll);
            this.Controls.Add(this.buttonAddAll);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.listboxSelected);
            this.Controls.Add(this.listboxAvailList);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "AddRemove";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
		#endregion

		#region Public Properties and Methods

		/// <summary>
		/// Gets / sets the available list sorting.
		/// </summary>
		public bool SortAvailableList
		{
			// Mirrors the available list's Sorted flag, which the designer sets to true.
			get
			{
				return listboxAvailList.Sorted;
			}
			set
			{
				listboxAvailList.Sorted = value;
			}
		}

		/// <summary>
		/// Replaces the available list's contents and raises no event, unlike LoadSelectedItems.
		/// </summary>
		public void LoadAvailableItems( ArrayList items )
		{
			LoadItems( listboxAvailList, items );
		}

		public void LoadSelectedItems( ArrayList items )
		{
			LoadItems( listboxSelected, items );
			OnSelectedListChanged( new System.EventArgs( ));
		}

		/// <summary>
		/// The list is cleared even when items is null or empty, so passing null empties the list.
		/// Buttons are updated and the first item is selected only when there is something to show.
		/// </summary>
		private void LoadItems( System.Windows.Forms.ListBox lb , ArrayList items )
		{
			if( lb.Items.Count > 0 )
				lb.Items.Clear();
			if( items != null && items.Count > 0 )
			{
				lb.Items.AddRange( items.ToArray() );
				UpdateControls();
				lb.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Returns a copy, so changing the returned list does not change the control.
		/// </summary>
		public ArrayList GetSelectedItems( )
		{
			return new ArrayList(listboxSelected.Items );
		}

		public ArrayList GetAvailableItems( )
		{
			return new ArrayList(listboxAvailList.Items );
		}

		#endregion

		#region Events and helper methods


		/// <summary>
		/// Double-clicking the available list also runs this handler. With nothing selected the
		/// move does nothing but still refreshes selections and raises SelectedListChanged.
		/// </summary>
		private void buttonAddSelected_Click(object sender, System.EventArgs e)
		{
			if(listboxAvailList.SelectedItems.Count==1)
			{
				AddRemoveEventArgs arg = new AddRemoveEventArgs(listboxAvailList.SelectedItem);

				// ADD event
				OnAddSelectedButtonClicked(arg);
			}

			// The selection is copied before moving, because removing items from the list box
			// changes its SelectedItems collection during the loop.
			ArrayList items = new ArrayList( listboxAvailList.SelectedItems );
			AddItems( listboxSelected, items );
			RemoveItems( listboxAvailList, items );
			UpdateControls();


			//setting index of listbox to force refreshing. 

			if (listboxAvailList.Items.Count > 0)
				listboxAvailList.SelectedIndex = 0;
			if (listboxSelected.Items.Count > 0) 
				listboxSelected.SelectedIndex = 0;

			OnSelectedListChanged( new System.EventArgs( ));
		}

		private void buttonRemoveSelected_Click(object sender, System.EventArgs e)
		{
			ArrayList items = new ArrayList( listboxSelected.SelectedItems );
			AddItems( listboxAvailList, items );
			RemoveItems( listboxSelected, items );
			UpdateControls();


			//setting index of listbox to force refreshing. 

			if (listboxAvailList.Items.Count > 0)
				listboxAvailList.SelectedIndex = 0;
			if (listboxSelected.Items.Count > 0)
				listboxSelected.SelectedIndex = 0;

			OnSelectedListChanged( new System.EventArgs( ));
		}

		private void buttonRemoveAll_Click(object sender, System.EventArgs e)
		{
			ArrayList items = new ArrayList( listboxSelected.Items );
			AddItems( listboxAvailList, items );
			RemoveItems( listboxSelected, items );
			UpdateControls();

			if (listboxAvailList.Items.Count > 0)
			{
				listboxAvailList.SelectedIndex = -1; //force the index to be set
				listboxAvailList.SelectedIndex = 0;
			}

			OnSelectedListChanged( new System.EventArgs( ));
		}

		private void buttonAddAll_Click(object sender, System.EventArgs e)
		{
			ArrayList items = new ArrayList( listboxAvailList.Items );
			AddItems( listboxSelected, items );
			RemoveItems( listboxAvailList, items );
			UpdateControls();

			if (listboxSelected.Items.Count > 0)
			{
				listboxAvailList.SelectedIndex = -1; //force the index to be set
				listboxSelected.SelectedIndex = 0;
			}

			OnSelectedListChanged( new System.EventArgs( ));
		}

		/// <summary>
		/// An IAddRemoveItem that is fixed or removable-only is not added to the target. Because
		/// RemoveItems still takes a removable-only item out of its source, such an item drops out
		/// of both lists once moved.
		/// </summary>
		private void AddItems( System.Windows.Forms.ListBox lb , ArrayList items )
		{
			bool flag=false;
			if( items != null && items.Count > 0 )
			{
				foreach(Object o in items)
				{
					if(o is IAddRemoveItem)
					{
						if( !((IAddRemoveItem)o).IsFixedItem() && !((IAddRemoveItem)o).IsRemoveableOnly() )
							lb.Items.Add( o );
						// The flag is set for any IAddRemoveItem, even one that was not added. It
						// makes the whole target list get sorted, which also undoes any up/down
						// order in the selected list.
						flag = true;
					}
					else			// The item isn't an IAddRemoveItem; just add it
						lb.Items.Add( o );
				}
				// sort
				if( flag )
				{
					ArrayList lbItems = new ArrayList( lb.Items );
					// ArrayList.Sort uses the default comparer, so every item in the list must be
					// comparable with the others.
					lbItems.Sort();
					lb.Items.Clear();
					lb.Items.AddRange(lbItems.ToArray());
				}
			}
			UpdateControls();
		}

		/// <summary>
		/// A fixed IAddRemoveItem is never taken out, so with Remove All or Add All it stays in its
		/// source list. A fixed item is also never added to the other list, so it is not copied
		/// either.
		/// </summary>
		private void RemoveItems( System.Windows.Forms.ListBox lb , ArrayList items )
		{
			if( items != null && items.Count > 0 )
			{
				foreach( object o in items )
				{
					if(o is IAddRemoveItem)
					{
						if( !((IAddRemoveItem)o).IsFixedItem() )			// fixed items never removed
							lb.Items.Remove(o);
					}
					else			// The item isn't an IAddRemoveItem; just remove it
						lb.Items.Remove(o);
				}
			}
			UpdateControls();
		}

		/// <summary>
		/// Add buttons depend only on whether the available list has items. Remove and move buttons
		/// need a selection in the selected list. For example, with three items and index 2
		/// selected, Up is enabled and Down is disabled.
		/// </summary>
		private void UpdateControls()
		{
			if(listboxAvailList.Items.Count==0)
			{
				// disable the buttons which add from the available list
				buttonAddAll.Enabled=false;
				buttonAddSelected.Enabled=false;
			}
			else
			{
				// else enable them
				buttonAddAll.Enabled=true;
				buttonAddSelected.Enabled=true;
			}

			if(listboxSelected.Items.Count==0 || listboxSelected.SelectedIndex==-1)			// If no items are selected
			{
				buttonRemoveAll.Enabled=false;			// Disable remove buttons
				buttonRemoveSelected.Enabled=false;
				buttonUp.Enabled=false;
				buttonDown.Enabled=false;
			}
			else
			{
				buttonRemoveAll.Enabled=true;			// Otherwise enable remove buttons
				buttonRemoveSelected.Enabled=true;
				// Moving works on one item at a time, so a multiple selection disables both move
				// buttons.
				if(listboxSelected.SelectedIndices.Count>1)		// Don't allow moving when multiple things are selected
				{
					buttonUp.Enabled=false;
					buttonDown.Enabled=false;
				}
				else if(listboxSelected.SelectedIndex==0)		// selected item = first item in the list
				{
					buttonUp.Enabled=false;						// Disable moving up
					if(listboxSelected.Items.Count>1)			// The list has other items
						buttonDown.Enabled=true;				// So moving down is possible
					else
						buttonDown.Enabled=false;				// without other items, no moving down
				}
				else if(listboxSelected.SelectedIndex==listboxSelected.Items.Count-1)	// selected item = last item in the list
				{
					buttonUp.Enabled=true;				// Enable moving up			
					buttonDown.Enabled=false;			// Disable moving down
				}
				else
				{
					buttonUp.Enabled=true;
					buttonDown.Enabled=true;
				}
			}
		}

		/// <summary>
		/// Example: with A, B, C and B at index 1, B is removed to give A, C, inserted at 0 to give
		/// B, A, C, and selected. The SelectedIndexChanged handler then disables Up.
		/// </summary>
		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			object o = listboxSelected.SelectedItem; 
			int i = listboxSelected.SelectedIndex;
			if( i != 0 ) //not the first item in the list)
			{
				//remove...
				listboxSelected.Items.Remove(o);
				//insert into new pos...
				listboxSelected.Items.Insert(i-1, o);
				//preserve selection
				listboxSelected.SelectedIndex = i-1;
			}
		}

		/// <summary>
		/// Runs for every selection change in the selected list, including those set by code, which
		/// keeps the move and remove buttons current.
		/// </summary>
		private void listboxSelected_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Mirror of buttonUp_Click: the item is removed and inserted one position lower.
		/// </summary>
		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			object o = listboxSelected.SelectedItem; 
			int i = listboxSelected.SelectedIndex;
			if( i != listboxSelected.Items.Count -1) //not the last item in the list)
			{
				//remove...
				listboxSelected.Items.Remove(o);
				//insert into new pos...
				listboxSelected.Items.Insert(i+1, o);
				//preserve selection
				listboxSelected.SelectedIndex = i+1;
			}
		}

		/// <summary>
		/// A second click returns early, so the DoubleClick handler can move the item instead of a
		/// drag starting.
		/// </summary>
		private void listboxAvailList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Clicks==2)
				return;
			if (listboxAvailList.Items.Count > 0)
			{
				int index = this.listboxAvailList.IndexFromPoint(e.X,e.Y);
				if (index >= 0)
				{
					Object o = listboxAvailList.Items[index];
					if (o != null)
					{
						// Only the other list accepts drops, so dropping an item back onto its own
						// list has no effect.
						listboxAvailList.AllowDrop = false;
						listboxSelected.AllowDrop = true;

						// This initiates the drag-drop operation
						listboxAvailList.DoDragDrop(o,DragDropEffects.Copy);

						// DoDragDrop returns only after the drag ends, and by then the item may
						// have moved, so the index is checked before reselecting it.
						if (listboxAvailList.Items.Count - 1 >= index)
						{
							listboxAvailList.SetSelected(index,true);
							
							AddRemoveEventArgs arg = new AddRemoveEventArgs(o);

							OnAvailableItemSelected(arg);
						}
					}
				}
			}
		}

		/// <summary>
		/// The dragged object is read from the first format offered by the data object and moved
		/// like a single-item Add Selected.
		/// </summary>
		private void listboxSelected_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//drop items from available list back into the selected list
			Object o = null;
			o = e.Data.GetData(e.Data.GetFormats(false)[0]);

			if (o != null)
			{
				ArrayList items = new ArrayList();

				items.Add(o);
				AddItems( listboxSelected, items );
				RemoveItems( listboxAvailList, items );
				UpdateControls();

				if (listboxAvailList.Items.Count > 0)
				{
					listboxAvailList.SelectedIndex = -1; //force the index to be set
					listboxAvailList.SelectedIndex = 0;
				}

				// Clearing the available selection and selecting the first item of the selected
				// list means the selected list keeps the selection when both lists have items.
				if (listboxSelected.Items.Count > 0)
				{
					listboxAvailList.SelectedIndex = -1; //force unselect
					listboxSelected.SelectedIndex = 0;
				}

				OnSelectedListChanged( new System.EventArgs( ));
			}
		}

		/// <summary>
		/// Accepts any non-null data as a copy; which list it may come from is controlled by the
		/// AllowDrop settings made in the MouseDown handlers.
		/// </summary>
		private void listboxSelected_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//determines if the data is compatible with the source listbox and what drag-drop effect to apply
			if (e.Data != null)
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Same as the available list's MouseDown, except that it makes the available list the drop
		/// target and raises no event.
		/// </summary>
		private void listboxSelected_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Clicks==2)
				return;
			if (listboxSelected.Items.Count > 0)
			{
				int index = listboxSelected.IndexFromPoint(e.X,e.Y);
				if (index >= 0)
				{
					object o = listboxSelected.Items[index];
					if (o != null)
					{
						listboxAvailList.AllowDrop = true;
						listboxSelected.AllowDrop = false;

						// This initiates the drag-drop operation
						listboxSelected.DoDragDrop(o,DragDropEffects.Copy);

						if (listboxSelected.Items.Count - 1 >= index)
							listboxSelected.SetSelected(index,true);
					}
				}
			}
		}

		/// <summary>
		/// Mirror of listboxSelected_DragDrop, moving the dropped object from the selected list to
		/// the available list.
		/// </summary>
		private void listboxAvailList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//drop items from selected list back into the available list
			Object o = null;
			o = e.Data.GetData(e.Data.GetFormats(false)[0]);

			if (o != null)
			{
				ArrayList items = new ArrayList();
				items.Add(o);
				
				AddItems(listboxAvailList, items);
				RemoveItems(listboxSelected, items);
				UpdateControls();

				if (listboxAvailList.Items.Count > 0)
				{
					listboxAvailList.SelectedIndex = -1; //force the index to be set
					listboxAvailList.SelectedIndex = 0;
				}

				if (listboxSelected.Items.Count > 0)
				{
					listboxAvailList.SelectedIndex = -1; //force the index to be unselected
					listboxSelected.SelectedIndex = 0;
				}

				OnSelectedListChanged( new System.EventArgs( ));
			}
		}

		private void listboxAvailList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//determines if the data is compatible with the source listbox and what drag-drop effect to apply
			if (e.Data != null)
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}
		#endregion

		#region Event Delegates
		/// <summary>
		/// Raises the event only when a handler is attached; subclasses can override this method to
		/// react before or instead of subscribers.
		/// </summary>
		protected virtual void OnSelectedListChanged(System.EventArgs e)
		{
			if (SelectedListChanged != null)
				SelectedListChanged(this, e);
		}

		protected virtual void OnAvailableItemSelected(AddRemoveEventArgs e)
		{
			if( AvailableItemSelected != null )
				AvailableItemSelected(this, e);
		}

		protected virtual void OnAddSelectedButtonClicked(AddRemoveEventArgs e)
		{
			if (AddSelectedButtonClicked != null)
			AddSelectedButtonClicked(this, e);
		}
		#endregion
	}
}
