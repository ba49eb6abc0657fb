/*
 * Shows a modal dialog for starting a new layout. The list always begins with an empty-template
 * entry, and setting PrimaryTemplateDirectory appends one entry for each .mlt file found in that
 * directory. Selecting an item stores it in _selectedTemplate, which SelectedTemplateFileName,
 * NoSelectedTemplate and the rename and delete handlers all read. Editing a label in place renames
 * the template after rejecting characters that file names cannot hold, and Delete removes the
 * template and selects a neighbouring item. After OK, the caller reads the chosen file name and
 * the editing-mode checkbox.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using TeltaTro.Windows;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Summary description for CreateNewLayoutDlg.
	/// </summary>
	public class CreateNewLayoutDlg : TeltaTro.Windows.StandardDialog
	{
		/// <summary>
		/// These are indices into the image list built in Setup. They hold only while the three
		/// bitmaps are added there in this same order: read-only, template, empty.
		/// </summary>
		const int _inReadOnlyIcon = 0;
		const int _inTemplateIcon =  1;
		const int _inEmptyTemplateIcon = 2;

		// For convenience we cache this. This may not be the
		// element of the ListView control that is selected.
		// This field should be kept in sync with those selections.
		private TemplateListViewItem _selectedTemplate;

		private TeltaTro.Windows.Controls.Button buttonAccept;
		private TeltaTro.Windows.Controls.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		private TeltaTro.Windows.Controls.ListView userTemplateListView;
		
		private System.Windows.Forms.CheckBox checkBoxShowInTemplateMode;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These characters are not allowed in Windows file names, so
		/// userTemplateListView_AfterLabelEdit refuses any new label that contains one of them.
		/// </summary>
		private char[] _invalidKeys;
		private string _primaryTemplateDirectory;

		public CreateNewLayoutDlg()
		{
			// InitializeComponent must run first, because Setup configures the list view that it
			// creates.
			InitializeComponent();
			Setup();
		}

		private void Setup()
		{
			_invalidKeys = new char[]{'\\','/',':','*','?','<','>','|','\"'};

			string emptyTitle = ResourceManager.Resources.GetString("EmptyTemplateListViewItem.Name");
			// Image list
			System.Windows.Forms.ImageList imageList = new System.Windows.Forms.ImageList();
			imageList.Images.Add(ResourceManager.Resources.GetBitmap("ReadOnlyLayoutTemplate"));
			imageList.Images.Add(ResourceManager.Resources.GetBitmap("LayoutTemplate"));
			imageList.Images.Add(ResourceManager.Resources.GetBitmap("EmptyLayoutTemplate"));

			userTemplateListView.SmallImageList = imageList;
			userTemplateListView.View = View.Details;
			userTemplateListView.LabelEdit = true;
			userTemplateListView.HeaderStyle = ColumnHeaderStyle.None;
			userTemplateListView.HideSelection = false;
			this.userTemplateListView.Columns.Add("Template", -2, System.Windows.Forms.HorizontalAlignment.Left);
			userTemplateListView.Items.Clear();
			// The empty entry is added first, at index 0, so templates appended later from the
			// directory follow it.
			EmptyTemplateListViewItem item = new EmptyTemplateListViewItem(emptyTitle, _inEmptyTemplateIcon);
			item.Selected = true;
			userTemplateListView.Items.Add(item);

			userTemplateListView.KeyDown+= new KeyEventHandler(userTemplateListView_KeyDown);
			userTemplateListView.BeforeLabelEdit +=new LabelEditEventHandler(userTemplateListView_BeforeLabelEdit);
			userTemplateListView.AfterLabelEdit +=new LabelEditEventHandler(userTemplateListView_AfterLabelEdit);
			userTemplateListView.DoubleClick +=new EventHandler(userTemplateListView_DoubleClick);
		}

		/// <summary>
		/// Setting this property will cause the list view to list
		/// the mlt files in that directory.
		/// </summary>
		public string PrimaryTemplateDirectory
		{
			get {return _primaryTemplateDirectory;}
			set 
			{
				_primaryTemplateDirectory = value;

				try
				{
					// Add the templates to the control.
					string[] userFiles = Directory.GetFiles(_primaryTemplateDirectory,"*.mlt");  
					foreach (string fullName in userFiles)
					{
						// Both icon indices are passed to the item, which chooses between the
						// read-only image and the normal one.
						TemplateListViewItem item = new TemplateListViewItem(fullName, Path.GetFileNameWithoutExtension(fullName),_inReadOnlyIcon, _inTemplateIcon);
						userTemplateListView.Items.Add(item); 
					} // user templates
				}
				catch(Exception)
				{
					// Any failure while listing, such as a missing directory, is only written to
					// debug output. Entries that were already added stay in the list.
					Debug.WriteLine("Problem acquiring templates.");
				}
			}
		}

		#region Dispose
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
		#endregion

		private void InitializeComponent()
		{
			this.userTemplateListView = new TeltaTro.Windows.Controls.ListView();
			this.buttonAccept = new TeltaTro.Windows.Controls.Button();
			this.buttonCancel = new TeltaTro.Windows.Controls.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxShowInTemplateMode = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// userTemplateListView
			// 
			this.userTemplateListView.Location = new System.Drawing.Point(16, 40);
			this.userTemplateListView.Name = "userTemplateListView";
			this.userTemplateListView.Size = new System.Drawing.Size(352, 208);
			this.userTemplateListView.TabIndex = 0;
			this.userTemplateListView.SelectedIndexChanged += new System.EventHandler(this.userTemplateListView_SelectedIndexChanged);
			// 
			// buttonAccept
			// 
			this.buttonAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAccept.Location = new System.Drawing.Point(111, 288);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.TabIndex = 2;
			this.buttonAccept.Text = "OK";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(199, 288);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Select a Layout Template:";
			// 
			// checkBoxShowInTemplateMode
			// 
			this.checkBoxShowInTemplateMode.Location = new System.Drawing.Point(16, 256);
			this.checkBoxShowInTemplateMode.Name = "checkBoxShowInTemplateMode";
			this.checkBoxShowInTemplateMode.Size = new System.Drawing.Size(192, 24);
			this.checkBoxShowInTemplateMode.TabIndex = 1;
			this.checkBoxShowInTemplateMode.Text = "&Start in Template Editing Mode";
			// 
			// CreateNewLayoutDlg
			// 
			this.AcceptButton = this.buttonAccept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 327);
			this.Controls.Add(this.checkBoxShowInTemplateMode);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.userTemplateListView);
			this.Name = "CreateNewLayoutDlg";
			this.Text = "Open a New Layout Window";
			this.ResumeLayout(false);

		}

		private void buttonAccept_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void userTemplateListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When the selection is cleared, the stored item is left unchanged, so OK still
			// reports the last template picked.
			if (userTemplateListView.SelectedItems.Count>0)
				_selectedTemplate = userTemplateListView.SelectedItems[0] as TemplateListViewItem;
		}
		private void userTemplateListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			// An item that cannot be renamed cancels the edit before the text box opens.
			if (!_selectedTemplate.CanRename)
				e.CancelEdit = true;
		}

		private void userTemplateListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// A null label means the edit ended without new text, so there is nothing to rename.
			if (e.Label == null) 
				return;
			if (e.Label.IndexOfAny(_invalidKeys)>=0)
			{
				TeltaTro.Windows.MessageBox.ShowWarning(ResourceManager.Resources.GetString("LayoutTemplate.InvalidCharacters"));
				// Editing is reopened on the same item so the user can correct the name.
				_selectedTemplate.BeginEdit();
				return;
			}
			_selectedTemplate.Rename(e.Label);
		}

		private void userTemplateListView_KeyDown(object sender, KeyEventArgs kea)
		{
			// The kept template is for OK; with nothing selected in the list, F2 and Delete do nothing.
			if (userTemplateListView.SelectedItems.Count == 0)
				return;
			switch(kea.KeyCode)
			{
				case Keys.F2 :
				    if (_selectedTemplate.CanRename)
						_selectedTemplate.BeginEdit();
					break;
				case Keys.Delete :
					if (_selectedTemplate.CanDelete)
					{
						if (_selectedTemplate.Delete())
						{
							// Select the item above or below this one
							int selectedIndex = _selectedTemplate.Index;
							// Index is read before Remove, because a removed item no longer
							// reports its position. The item just above is then selected, or the
							// new first item when index 0 was removed; for example, removing index
							// 3 selects index 2.
							userTemplateListView.Items.Remove(_selectedTemplate);
							selectedIndex = Math.Max(0, selectedIndex-1);
							
							ListViewItem nextItemToSelect = userTemplateListView.Items[selectedIndex];
							nextItemToSelect.Selected = true;
						}
					}
					break;
				default :
					break;
			}
		}

		private void userTemplateListView_DoubleClick(object sender, EventArgs mea)
		{
			if (_selectedTemplate.CanRename)
				_selectedTemplate.BeginEdit();
		}

		public bool ShowInTemplateEditingMode
		{
			get {return checkBoxShowInTemplateMode.Checked;}
		}
		public string SelectedTemplateFileName
		{
			get {
				// Returns null when the stored item is the empty-template entry, and otherwise
				// returns that item's FileName.
				if (this.NoSelectedTemplate)
					return null;
				TemplateListViewItem tmpl = _selectedTemplate;
				return tmpl.FileName;
			}
		}
		public bool NoSelectedTemplate
		{
			get {return _selectedTemplate is EmptyTemplateListViewItem;}
		}
	}
}
