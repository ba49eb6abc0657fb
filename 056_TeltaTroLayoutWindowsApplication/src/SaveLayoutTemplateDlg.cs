/*
 * Shows a dialog where the user picks or types the name of a layout template to save as a ".mlt"
 * file in one directory. The constructor builds the controls and then calls Setup to configure the
 * list view. The caller then sets PrimaryTemplateDirectory, which lists the existing templates and
 * selects the first one. While the dialog is open, the shared _selectedTemplate field follows the
 * list selection and drives renaming (F2, double-click) and deletion (Delete). Pressing OK runs
 * ValidateFields, and afterwards the caller reads SaveAsTemplateFileName. The nested
 * ResourceManager supplies the bitmaps and localized strings used throughout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using TeltaTro.Windows;
using TeltaTro.Windows.Controls;

using TeltaTro.L10N;

namespace TeltaTro.Layout.Windows.Application
{
	public class SaveLayoutTemplateDlg : StandardDialog
	{
        /// <summary>
        /// Passed to each TemplateListViewItem as its read-only image index; it must match the
        /// order in which Setup adds the bitmaps.
        /// </summary>
        private const int _inReadOnlyIcon = 0;
        private const int _inTemplateIcon = 1;
        /// <summary>
        /// Used both as the search filter when listing files and as the suffix of the returned save
        /// path, so the two always agree.
        /// </summary>
        private const string _fileExtension = ".mlt";
        private TeltaTro.Windows.Controls.ListView userTemplateListView;
        private TeltaTro.Windows.Controls.Button buttonCancel;
        private TeltaTro.Windows.Controls.Button buttonAccept;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TeltaTro.Windows.Controls.TextBox textboxSaveAsTemplateName;
        /// <summary>
        /// Characters refused in template names; typing, validation and in-place renaming all check
        /// against this one array.
        /// </summary>
        private char[] _invalidKeys;
        /// <summary>
        /// Tracks the first selected list item, or null when nothing is selected; the key,
        /// label-edit and double-click handlers all act on it.
        /// </summary>
        private TemplateListViewItem _selectedTemplate;
        private string _primaryTemplateDirectory;

        private void Setup()
        {
            _invalidKeys = new char[] {'\\', '/', ':', '*', '?', '<', '>', '|', '"'};

            ImageList imageList = new System.Windows.Forms.ImageList();
            // add the readonly image first so that it signifies 0 (constant defined above)
            imageList.Images.Add(ResourceManager.Resources.GetBitmap("ReadOnlyLayoutTemplate"));
            // add the template image second so that it signifies 1 (constant defined above)
            imageList.Images.Add(ResourceManager.Resources.GetBitmap("LayoutTemplate"));
            userTemplateListView.SmallImageList = imageList;
            userTemplateListView.View = System.Windows.Forms.View.Details;
            // Turns on in-place renaming; BeforeLabelEdit then cancels it for items that cannot be
            // renamed.
            userTemplateListView.LabelEdit = true;
            
            userTemplateListView.HeaderStyle = ColumnHeaderStyle.None;
            // Keeps the selected template highlighted while focus is in the name text box.
            userTemplateListView.HideSelection = false;
            // A width of -2 asks WinForms to auto-size the single column.
            userTemplateListView.Columns.Add("Template",-2,System.Windows.Forms.HorizontalAlignment.Left);  
            userTemplateListView.Items.Clear();

            userTemplateListView.KeyDown += new KeyEventHandler(userTemplateListView_KeyDown);
            userTemplateListView.BeforeLabelEdit += new LabelEditEventHandler(userTemplateListView_BeforeLabelEdit);
            userTemplateListView.AfterLabelEdit += new LabelEditEventHandler(userTemplateListView_AfterLabelEdit);
            userTemplateListView.DoubleClick += new EventHandler(userTemplateListView_DoubleClick);
        }

        public string PrimaryTemplateDirectory
        {
            get
            {
                return _primaryTemplateDirectory;
            }
            set
            {
                _primaryTemplateDirectory = value;
                // Any exception while listing or adding files is swallowed, so a missing or
                // unreadable directory leaves the list holding only what was added before the
                // failure.
                try
                {
                    // With the extension this searches for "*.mlt" in the directory itself only.
                    string[] templateFiles = System.IO.Directory.GetFiles(_primaryTemplateDirectory,"*" + _fileExtension);
                    TemplateListViewItem templateListViewItem;
                    foreach (string file in templateFiles)
                    {
                        // The display name drops the path and extension, so "Report.mlt" is shown
                        // as "Report".
                        templateListViewItem = new TemplateListViewItem(file,Path.GetFileNameWithoutExtension(file),_inReadOnlyIcon,_inTemplateIcon);
                        userTemplateListView.Items.Add(templateListViewItem);
                    }
                    if (userTemplateListView.Items.Count > 0)
                    {
                        // Selecting the first item raises SelectedIndexChanged, which copies its
                        // name into the Save As text box.
                        userTemplateListView.Items[0].Selected = true;
                    }
                }
                catch
                {}
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SaveLayoutTemplateDlg()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Must run after InitializeComponent, because it configures userTemplateListView,
            // which is created there.
            Setup();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.userTemplateListView = new TeltaTro.Windows.Controls.ListView();
            this.buttonCancel = new TeltaTro.Windows.Controls.Button();
            this.buttonAccept = new TeltaTro.Windows.Controls.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textboxSaveAsTemplateName = new TeltaTro.Windows.Controls.TextBox();
            this.SuspendLayout();
            // 
            // userTemplateListView
            // 
            this.userTemplateListView.Location = new System.Drawing.Point(16, 40);
            this.userTemplateListView.Name = "userTemplateListView";
            this.userTemplateListView.Size = new System.Drawing.Size(352, 208);
            this.userTemplateListView.TabIndex = 1;
            this.userTemplateListView.SelectedIndexChanged += new System.EventHandler(this.userTemplateListView_SelectedIndexChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(199, 312);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAccept
            // 
            this.buttonAccept.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAccept.Location = new System.Drawing.Point(111, 312);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.TabIndex = 2;
            this.buttonAccept.Text = "OK";
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Existing Layout Templates:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 256);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Save As:";
            // 
            // textboxSaveAsTemplateName
            // 
            this.textboxSaveAsTemplateName.Location = new System.Drawing.Point(16, 280);
            this.textboxSaveAsTemplateName.Name = "textboxSaveAsTemplateName";
            this.textboxSaveAsTemplateName.Size = new System.Drawing.Size(352, 20);
            this.textboxSaveAsTemplateName.TabIndex = 0;
            this.textboxSaveAsTemplateName.Text = "";
            this.textboxSaveAsTemplateName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textboxSaveAsTemplateName_KeyPress);
            // 
            // SaveLayoutTemplateDlg
            // 
            this.AcceptButton = this.buttonAccept;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 351);
            this.Controls.Add(this.textboxSaveAsTemplateName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.userTemplateListView);
            this.Name = "SaveLayoutTemplateDlg";
            this.Text = "Save As Layout Template";
            this.ResumeLayout(false);

        }
        #endregion

        private bool ValidateFields()
        {
            // The full path (directory, separator, typed name, ".mlt") is what gets checked for an
            // existing file, so the typed name "Report" is checked as Report.mlt in the template
            // directory.
            string title = SaveAsTemplateFileName;
            // An empty name or one with forbidden characters is refused. An existing read-only
            // file is refused, and any other existing file needs a Yes before it is overwritten.
            if (textboxSaveAsTemplateName.Text.Length == 0)
            {
                return false;
            }
            // Checked again here because text pasted into the box does not pass through the
            // KeyPress filter.
            if (textboxSaveAsTemplateName.Text.IndexOfAny(_invalidKeys) >= 0)
            {
                TeltaTro.Windows.MessageBox.ShowWarning(ResourceManager.Resources.GetString("LayoutTemplate.InvalidCharacters"));
                return false;
            }
            if (File.Exists(title))
            {
                string message;
                FileAttributes attributes = File.GetAttributes(title);
                // Masks the attribute flags so a file that is read-only and also has other flags
                // still counts as read-only.
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    message = string.Format(ResourceManager.Resources.GetString("LayoutTemplate.CantOverwrite"), textboxSaveAsTemplateName.Text);
                    TeltaTro.Windows.MessageBox.ShowWarning(message);
                    return false;
                }
                DialogResult result = TeltaTro.Windows.MessageBox.Show(ResourceManager.Resources.GetString("LayoutTemplate.Overwrite"), MessageBoxButtons.YesNo);
                if (result != DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            if (ValidateFields())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Setting None in the Click handler keeps the dialog open after a refusal, so the
                // user can correct the name; OK closes it.
                DialogResult = DialogResult.None;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void userTemplateListView_SelectedIndexChanged(object sender, EventArgs  mea)
        {
            if (userTemplateListView.SelectedItems.Count > 0)
            {
                _selectedTemplate = userTemplateListView.SelectedItems[0] as TemplateListViewItem;
                // Copying the selected name means that choosing an existing template and pressing
                // OK leads to the overwrite prompt in ValidateFields.
                textboxSaveAsTemplateName.Text = _selectedTemplate.Name;
            }
            else
            {
                _selectedTemplate = null;
            }
        }

        ///<summary>
        /// Handle Label Edit Start Event
        /// </summary>
        private void userTemplateListView_BeforeLabelEdit(object sender, LabelEditEventArgs e) 
        {
            // Cancelling here stops the edit box from opening on templates that refuse renaming.
            if (_selectedTemplate.CanRename == false)
            {
                e.CancelEdit = true;
            }
        }        

        ///<summary>
        /// Handle Label Edit Completed Event
        /// </summary>
        private void userTemplateListView_AfterLabelEdit(object sender, LabelEditEventArgs e) 
        {
            // cancelling process (using ESC key)
            if (e.Label == null)
            {
                return;
            }
            
            // Check for invalid characters.
            if (e.Label.IndexOfAny(_invalidKeys) >= 0)
            {
                TeltaTro.Windows.MessageBox.ShowWarning(ResourceManager.Resources.GetString("LayoutTemplate.InvalidCharacters"));
                // Reopens the edit box so the user can correct the name right away.
                _selectedTemplate.BeginEdit();
                return;
            }

            _selectedTemplate.Rename(e.Label);
        }

        private void userTemplateListView_KeyDown(object sender, KeyEventArgs kea)
        {
            // F2 and Delete both act on the current selection, so nothing happens without one.
            if (_selectedTemplate == null)
            {
                return;
            }
            switch (kea.KeyCode)
            {
                case Keys.F2:
                    if (_selectedTemplate.CanRename)
                    {
                        _selectedTemplate.BeginEdit();
                    }
                break;
                case Keys.Delete:
                {
                    // Short-circuit evaluation means Delete is only called when CanDelete is true,
                    // and the list item is removed only when Delete reports success.
                    if ((_selectedTemplate.CanDelete) && _selectedTemplate.Delete())
                    {
                        // The index is read before removal because the item no longer has a
                        // position in the list afterwards.
                        int currentIndex = _selectedTemplate.Index;
                        userTemplateListView.Items.Remove(_selectedTemplate);
                        if (userTemplateListView.Items.Count > 0)
                        {
                            // Selects the previous item: deleting index 2 selects index 1, and
                            // deleting index 0 selects the new index 0. This selection updates
                            // _selectedTemplate through SelectedIndexChanged.
                            currentIndex = Math.Max(0,currentIndex - 1);
                            ListViewItem item = userTemplateListView.Items[currentIndex];
                            item.Selected = true;
                        }
                        else
                        {
                            // No item is left to select, so the shared selection is cleared here.
                            _selectedTemplate = null;
                        }
                    }
                }
                break;
            }
        }

        private void userTemplateListView_DoubleClick(object sender, EventArgs mea)
        {
            if (_selectedTemplate != null && _selectedTemplate.CanRename)
            {
                _selectedTemplate.BeginEdit();
            }
        }
        private void textboxSaveAsTemplateName_KeyPress(object sender, KeyPressEventArgs kea)
        {
            // Wraps the single typed character in a string so it can be tested with IndexOfAny;
            // setting Handled drops the keystroke.
            string newKey = new string(kea.KeyChar,1);
            if (newKey.IndexOfAny(_invalidKeys) >= 0)
            {
                kea.Handled = true;
            }
        }

        public string SaveAsTemplateFileName
        {
            get
            {
                // With directory "Templates" and name "Report" on Windows, this yields
                // "Templates\Report.mlt"; a null directory is concatenated as an empty string.
                return _primaryTemplateDirectory + Path.DirectorySeparatorChar + textboxSaveAsTemplateName.Text + _fileExtension;
            }
        }
    }

    /// <summary>
    /// The constructor is private, so the static Resources field is the only instance, and it is
    /// bound to the executing assembly.
    /// </summary>
    internal sealed class ResourceManager : TeltaTro.Windows.Resources
    {
        private ResourceManager(Assembly resourceAssembly) : base(resourceAssembly)
        {
        }

        /// <summary>
        /// Built in the static initializer; Setup and every warning in the dialog read bitmaps and
        /// strings through this instance.
        /// </summary>
        public static ResourceManager Resources = 
            new ResourceManager(System.Reflection.Assembly.GetExecutingAssembly());
    }
}
