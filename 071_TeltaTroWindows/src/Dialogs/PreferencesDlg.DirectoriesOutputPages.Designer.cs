using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Engine;

namespace TeltaTro.Windows.Dialogs
{
  public partial class PreferencesDlg : StandardDialog
  {
    /// <summary>
    /// Returns with layout still suspended on three containers; missing value-type resource keys
    /// throw.
    /// </summary>
    void InitializeComponentPart7()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PreferencesDlg));
      this.groupBoxSearchDirectoriesForTables.SuspendLayout();
      this.tabDirectories.SuspendLayout();
      this.tabOutput.SuspendLayout();
      this.labelTitlePattern.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTitlePattern.ImageAlign")));
      this.labelTitlePattern.ImageIndex = ((int)(resources.GetObject("labelTitlePattern.ImageIndex")));
      this.labelTitlePattern.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTitlePattern.ImeMode")));
      this.labelTitlePattern.Location = ((System.Drawing.Point)(resources.GetObject("labelTitlePattern.Location")));
      this.labelTitlePattern.Name = "labelTitlePattern";
      this.labelTitlePattern.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTitlePattern.RightToLeft")));
      this.labelTitlePattern.Size = ((System.Drawing.Size)(resources.GetObject("labelTitlePattern.Size")));
      this.labelTitlePattern.TabIndex = ((int)(resources.GetObject("labelTitlePattern.TabIndex")));
      this.labelTitlePattern.Text = resources.GetString("labelTitlePattern.Text");
      this.labelTitlePattern.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTitlePattern.TextAlign")));
      this.labelTitlePattern.Visible = ((bool)(resources.GetObject("labelTitlePattern.Visible")));
      this.tabDirectories.AccessibleDescription = ((string)(resources.GetObject("tabDirectories.AccessibleDescription")));
      this.tabDirectories.AccessibleName = ((string)(resources.GetObject("tabDirectories.AccessibleName")));
      this.tabDirectories.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabDirectories.Anchor")));
      this.tabDirectories.AutoScroll = ((bool)(resources.GetObject("tabDirectories.AutoScroll")));
      this.tabDirectories.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabDirectories.AutoScrollMargin")));
      this.tabDirectories.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabDirectories.AutoScrollMinSize")));
      this.tabDirectories.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabDirectories.BackgroundImage")));
      this.tabDirectories.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBoxSearchDirectoriesForTables,
            this.groupBoxInitialDirectoriesForFileDialogs});
      this.tabDirectories.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabDirectories.Dock")));
      this.tabDirectories.Enabled = ((bool)(resources.GetObject("tabDirectories.Enabled")));
      this.tabDirectories.Font = ((System.Drawing.Font)(resources.GetObject("tabDirectories.Font")));
      this.tabDirectories.ImageIndex = ((int)(resources.GetObject("tabDirectories.ImageIndex")));
      this.tabDirectories.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabDirectories.ImeMode")));
      this.tabDirectories.Location = ((System.Drawing.Point)(resources.GetObject("tabDirectories.Location")));
      this.tabDirectories.Name = "tabDirectories";
      this.tabDirectories.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabDirectories.RightToLeft")));
      this.tabDirectories.Size = ((System.Drawing.Size)(resources.GetObject("tabDirectories.Size")));
      this.tabDirectories.TabIndex = ((int)(resources.GetObject("tabDirectories.TabIndex")));
      this.tabDirectories.Text = resources.GetString("tabDirectories.Text");
      this.tabDirectories.ToolTipText = resources.GetString("tabDirectories.ToolTipText");
      this.tabDirectories.Visible = ((bool)(resources.GetObject("tabDirectories.Visible")));
      this.groupBoxSearchDirectoriesForTables.AccessibleDescription = ((string)(resources.GetObject("groupBoxSearchDirectoriesForTables.AccessibleDescription")));
      this.groupBoxSearchDirectoriesForTables.AccessibleName = ((string)(resources.GetObject("groupBoxSearchDirectoriesForTables.AccessibleName")));
      this.groupBoxSearchDirectoriesForTables.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxSearchDirectoriesForTables.Anchor")));
      this.groupBoxSearchDirectoriesForTables.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxSearchDirectoriesForTables.BackgroundImage")));
      this.groupBoxSearchDirectoriesForTables.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.listBoxSearchDirectoriesForTables,
            this.buttonDown,
            this.buttonUp,
            this.buttonSearchDirModify,
            this.buttonRemove,
            this.buttonAdd});
      this.groupBoxSearchDirectoriesForTables.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxSearchDirectoriesForTables.Dock")));
      this.groupBoxSearchDirectoriesForTables.Enabled = ((bool)(resources.GetObject("groupBoxSearchDirectoriesForTables.Enabled")));
      this.groupBoxSearchDirectoriesForTables.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxSearchDirectoriesForTables.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxSearchDirectoriesForTables.Font")));
      this.groupBoxSearchDirectoriesForTables.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxSearchDirectoriesForTables.ImeMode")));
      this.groupBoxSearchDirectoriesForTables.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxSearchDirectoriesForTables.Location")));
      this.groupBoxSearchDirectoriesForTables.Name = "groupBoxSearchDirectoriesForTables";
      this.groupBoxSearchDirectoriesForTables.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxSearchDirectoriesForTables.RightToLeft")));
      this.groupBoxSearchDirectoriesForTables.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxSearchDirectoriesForTables.Size")));
      this.groupBoxSearchDirectoriesForTables.TabIndex = ((int)(resources.GetObject("groupBoxSearchDirectoriesForTables.TabIndex")));
      this.groupBoxSearchDirectoriesForTables.TabStop = false;
      this.groupBoxSearchDirectoriesForTables.Text = resources.GetString("groupBoxSearchDirectoriesForTables.Text");
      this.groupBoxSearchDirectoriesForTables.Visible = ((bool)(resources.GetObject("groupBoxSearchDirectoriesForTables.Visible")));
      this.listBoxSearchDirectoriesForTables.AccessibleDescription = ((string)(resources.GetObject("listBoxSearchDirectoriesForTables.AccessibleDescription")));
      this.listBoxSearchDirectoriesForTables.AccessibleName = ((string)(resources.GetObject("listBoxSearchDirectoriesForTables.AccessibleName")));
      this.listBoxSearchDirectoriesForTables.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listBoxSearchDirectoriesForTables.Anchor")));
      this.listBoxSearchDirectoriesForTables.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listBoxSearchDirectoriesForTables.BackgroundImage")));
      this.listBoxSearchDirectoriesForTables.ColumnWidth = ((int)(resources.GetObject("listBoxSearchDirectoriesForTables.ColumnWidth")));
      this.listBoxSearchDirectoriesForTables.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listBoxSearchDirectoriesForTables.Dock")));
      this.listBoxSearchDirectoriesForTables.Enabled = ((bool)(resources.GetObject("listBoxSearchDirectoriesForTables.Enabled")));
      this.listBoxSearchDirectoriesForTables.Font = ((System.Drawing.Font)(resources.GetObject("listBoxSearchDirectoriesForTables.Font")));
      this.listBoxSearchDirectoriesForTables.HorizontalExtent = ((int)(resources.GetObject("listBoxSearchDirectoriesForTables.HorizontalExtent")));
      this.listBoxSearchDirectoriesForTables.HorizontalScrollbar = ((bool)(resources.GetObject("listBoxSearchDirectoriesForTables.HorizontalScrollbar")));
      this.listBoxSearchDirectoriesForTables.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listBoxSearchDirectoriesForTables.ImeMode")));
      this.listBoxSearchDirectoriesForTables.IntegralHeight = ((bool)(resources.GetObject("listBoxSearchDirectoriesForTables.IntegralHeight")));
      this.listBoxSearchDirectoriesForTables.ItemHeight = ((int)(resources.GetObject("listBoxSearchDirectoriesForTables.ItemHeight")));
      this.listBoxSearchDirectoriesForTables.Items.AddRange(new object[] {
            resources.GetString("listBoxSearchDirectoriesForTables.Items.Items"),
            resources.GetString("listBoxSearchDirectoriesForTables.Items.Items1"),
            resources.GetString("listBoxSearchDirectoriesForTables.Items.Items2"),
            resources.GetString("listBoxSearchDirectoriesForTables.Items.Items3"),
            resources.GetString("listBoxSearchDirectoriesForTables.Items.Items4"),
            resources.GetString("listBoxSearchDirectoriesForTables.Items.Items5"),
            resources.GetString("listBoxSearchDirectoriesForTables.Items.Items6")});
      this.listBoxSearchDirectoriesForTables.Location = ((System.Drawing.Point)(resources.GetObject("listBoxSearchDirectoriesForTables.Location")));
      this.listBoxSearchDirectoriesForTables.Name = "listBoxSearchDirectoriesForTables";
      this.listBoxSearchDirectoriesForTables.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listBoxSearchDirectoriesForTables.RightToLeft")));
      this.listBoxSearchDirectoriesForTables.ScrollAlwaysVisible = ((bool)(resources.GetObject("listBoxSearchDirectoriesForTables.ScrollAlwaysVisible")));
      this.listBoxSearchDirectoriesForTables.Size = ((System.Drawing.Size)(resources.GetObject("listBoxSearchDirectoriesForTables.Size")));
      this.listBoxSearchDirectoriesForTables.TabIndex = ((int)(resources.GetObject("listBoxSearchDirectoriesForTables.TabIndex")));
      this.listBoxSearchDirectoriesForTables.Visible = ((bool)(resources.GetObject("listBoxSearchDirectoriesForTables.Visible")));
      this.buttonDown.AccessibleDescription = ((string)(resources.GetObject("buttonDown.AccessibleDescription")));
      this.buttonDown.AccessibleName = ((string)(resources.GetObject("buttonDown.AccessibleName")));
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
      this.buttonUp.AccessibleDescription = ((string)(resources.GetObject("buttonUp.AccessibleDescription")));
      this.buttonUp.AccessibleName = ((string)(resources.GetObject("buttonUp.AccessibleName")));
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
      this.buttonSearchDirModify.AccessibleDescription = ((string)(resources.GetObject("buttonSearchDirModify.AccessibleDescription")));
      this.buttonSearchDirModify.AccessibleName = ((string)(resources.GetObject("buttonSearchDirModify.AccessibleName")));
      this.buttonSearchDirModify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSearchDirModify.Anchor")));
      this.buttonSearchDirModify.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchDirModify.BackgroundImage")));
      this.buttonSearchDirModify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSearchDirModify.Dock")));
      this.buttonSearchDirModify.Enabled = ((bool)(resources.GetObject("buttonSearchDirModify.Enabled")));
      this.buttonSearchDirModify.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSearchDirModify.FlatStyle")));
      this.buttonSearchDirModify.Font = ((System.Drawing.Font)(resources.GetObject("buttonSearchDirModify.Font")));
      this.buttonSearchDirModify.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearchDirModify.Image")));
      this.buttonSearchDirModify.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSearchDirModify.ImageAlign")));
      this.buttonSearchDirModify.ImageIndex = ((int)(resources.GetObject("buttonSearchDirModify.ImageIndex")));
      this.buttonSearchDirModify.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSearchDirModify.ImeMode")));
      this.buttonSearchDirModify.Location = ((System.Drawing.Point)(resources.GetObject("buttonSearchDirModify.Location")));
      this.buttonSearchDirModify.Name = "buttonSearchDirModify";
      this.buttonSearchDirModify.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSearchDirModify.RightToLeft")));
      this.buttonSearchDirModify.Size = ((System.Drawing.Size)(resources.GetObject("buttonSearchDirModify.Size")));
      this.buttonSearchDirModify.TabIndex = ((int)(resources.GetObject("buttonSearchDirModify.TabIndex")));
      this.buttonSearchDirModify.Text = resources.GetString("buttonSearchDirModify.Text");
      this.buttonSearchDirModify.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSearchDirModify.TextAlign")));
      this.buttonSearchDirModify.Visible = ((bool)(resources.GetObject("buttonSearchDirModify.Visible")));
      this.buttonRemove.AccessibleDescription = ((string)(resources.GetObject("buttonRemove.AccessibleDescription")));
      this.buttonRemove.AccessibleName = ((string)(resources.GetObject("buttonRemove.AccessibleName")));
      this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonRemove.Anchor")));
      this.buttonRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonRemove.BackgroundImage")));
      this.buttonRemove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonRemove.Dock")));
      this.buttonRemove.Enabled = ((bool)(resources.GetObject("buttonRemove.Enabled")));
      this.buttonRemove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonRemove.FlatStyle")));
      this.buttonRemove.Font = ((System.Drawing.Font)(resources.GetObject("buttonRemove.Font")));
      this.buttonRemove.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemove.Image")));
      this.buttonRemove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRemove.ImageAlign")));
      this.buttonRemove.ImageIndex = ((int)(resources.GetObject("buttonRemove.ImageIndex")));
      this.buttonRemove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonRemove.ImeMode")));
      this.buttonRemove.Location = ((System.Drawing.Point)(resources.GetObject("buttonRemove.Location")));
      this.buttonRemove.Name = "buttonRemove";
      this.buttonRemove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonRemove.RightToLeft")));
      this.buttonRemove.Size = ((System.Drawing.Size)(resources.GetObject("buttonRemove.Size")));
      this.buttonRemove.TabIndex = ((int)(resources.GetObject("buttonRemove.TabIndex")));
      this.buttonRemove.Text = resources.GetString("buttonRemove.Text");
      this.buttonRemove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRemove.TextAlign")));
      this.buttonRemove.Visible = ((bool)(resources.GetObject("buttonRemove.Visible")));
      this.buttonAdd.AccessibleDescription = ((string)(resources.GetObject("buttonAdd.AccessibleDescription")));
      this.buttonAdd.AccessibleName = ((string)(resources.GetObject("buttonAdd.AccessibleName")));
      this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAdd.Anchor")));
      this.buttonAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAdd.BackgroundImage")));
      this.buttonAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAdd.Dock")));
      this.buttonAdd.Enabled = ((bool)(resources.GetObject("buttonAdd.Enabled")));
      this.buttonAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAdd.FlatStyle")));
      this.buttonAdd.Font = ((System.Drawing.Font)(resources.GetObject("buttonAdd.Font")));
      this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
      this.buttonAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAdd.ImageAlign")));
      this.buttonAdd.ImageIndex = ((int)(resources.GetObject("buttonAdd.ImageIndex")));
      this.buttonAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAdd.ImeMode")));
      this.buttonAdd.Location = ((System.Drawing.Point)(resources.GetObject("buttonAdd.Location")));
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAdd.RightToLeft")));
      this.buttonAdd.Size = ((System.Drawing.Size)(resources.GetObject("buttonAdd.Size")));
      this.buttonAdd.TabIndex = ((int)(resources.GetObject("buttonAdd.TabIndex")));
      this.buttonAdd.Text = resources.GetString("buttonAdd.Text");
      this.buttonAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAdd.TextAlign")));
      this.buttonAdd.Visible = ((bool)(resources.GetObject("buttonAdd.Visible")));
      this.groupBoxInitialDirectoriesForFileDialogs.AccessibleDescription = ((string)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.AccessibleDescription")));
      this.groupBoxInitialDirectoriesForFileDialogs.AccessibleName = ((string)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.AccessibleName")));
      this.groupBoxInitialDirectoriesForFileDialogs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.Anchor")));
      this.groupBoxInitialDirectoriesForFileDialogs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.BackgroundImage")));
      this.groupBoxInitialDirectoriesForFileDialogs.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.buttonInitDirModify,
            this.listViewInitialDirectoriesForFileDialogs});
      this.groupBoxInitialDirectoriesForFileDialogs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.Dock")));
      this.groupBoxInitialDirectoriesForFileDialogs.Enabled = ((bool)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.Enabled")));
      this.groupBoxInitialDirectoriesForFileDialogs.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxInitialDirectoriesForFileDialogs.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.Font")));
      this.groupBoxInitialDirectoriesForFileDialogs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.ImeMode")));
      this.groupBoxInitialDirectoriesForFileDialogs.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.Location")));
      this.groupBoxInitialDirectoriesForFileDialogs.Name = "groupBoxInitialDirectoriesForFileDialogs";
      this.groupBoxInitialDirectoriesForFileDialogs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.RightToLeft")));
      this.groupBoxInitialDirectoriesForFileDialogs.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.Size")));
      this.groupBoxInitialDirectoriesForFileDialogs.TabIndex = ((int)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.TabIndex")));
      this.groupBoxInitialDirectoriesForFileDialogs.TabStop = false;
      this.groupBoxInitialDirectoriesForFileDialogs.Text = resources.GetString("groupBoxInitialDirectoriesForFileDialogs.Text");
      this.groupBoxInitialDirectoriesForFileDialogs.Visible = ((bool)(resources.GetObject("groupBoxInitialDirectoriesForFileDialogs.Visible")));
      this.buttonInitDirModify.AccessibleDescription = ((string)(resources.GetObject("buttonInitDirModify.AccessibleDescription")));
      this.buttonInitDirModify.AccessibleName = ((string)(resources.GetObject("buttonInitDirModify.AccessibleName")));
      this.buttonInitDirModify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonInitDirModify.Anchor")));
      this.buttonInitDirModify.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonInitDirModify.BackgroundImage")));
      this.buttonInitDirModify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonInitDirModify.Dock")));
      this.buttonInitDirModify.Enabled = ((bool)(resources.GetObject("buttonInitDirModify.Enabled")));
      this.buttonInitDirModify.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonInitDirModify.FlatStyle")));
      this.buttonInitDirModify.Font = ((System.Drawing.Font)(resources.GetObject("buttonInitDirModify.Font")));
      this.buttonInitDirModify.Image = ((System.Drawing.Image)(resources.GetObject("buttonInitDirModify.Image")));
      this.buttonInitDirModify.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonInitDirModify.ImageAlign")));
      this.buttonInitDirModify.ImageIndex = ((int)(resources.GetObject("buttonInitDirModify.ImageIndex")));
      this.buttonInitDirModify.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonInitDirModify.ImeMode")));
      this.buttonInitDirModify.Location = ((System.Drawing.Point)(resources.GetObject("buttonInitDirModify.Location")));
      this.buttonInitDirModify.Name = "buttonInitDirModify";
      this.buttonInitDirModify.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonInitDirModify.RightToLeft")));
      this.buttonInitDirModify.Size = ((System.Drawing.Size)(resources.GetObject("buttonInitDirModify.Size")));
      this.buttonInitDirModify.TabIndex = ((int)(resources.GetObject("buttonInitDirModify.TabIndex")));
      this.buttonInitDirModify.Text = resources.GetString("buttonInitDirModify.Text");
      this.buttonInitDirModify.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonInitDirModify.TextAlign")));
      this.buttonInitDirModify.Visible = ((bool)(resources.GetObject("buttonInitDirModify.Visible")));
      this.listViewInitialDirectoriesForFileDialogs.AccessibleDescription = ((string)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.AccessibleDescription")));
      this.listViewInitialDirectoriesForFileDialogs.AccessibleName = ((string)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.AccessibleName")));
      this.listViewInitialDirectoriesForFileDialogs.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Alignment")));
      this.listViewInitialDirectoriesForFileDialogs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Anchor")));
      this.listViewInitialDirectoriesForFileDialogs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.BackgroundImage")));
      this.listViewInitialDirectoriesForFileDialogs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDialog,
            this.columnHeaderDirectory});
      this.listViewInitialDirectoriesForFileDialogs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Dock")));
      this.listViewInitialDirectoriesForFileDialogs.Enabled = ((bool)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Enabled")));
      this.listViewInitialDirectoriesForFileDialogs.Font = ((System.Drawing.Font)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Font")));
      this.listViewInitialDirectoriesForFileDialogs.GridLines = true;
      this.listViewInitialDirectoriesForFileDialogs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.ImeMode")));
      this.listViewInitialDirectoriesForFileDialogs.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Items.Items11")))});
      this.listViewInitialDirectoriesForFileDialogs.LabelWrap = ((bool)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.LabelWrap")));
      this.listViewInitialDirectoriesForFileDialogs.Location = ((System.Drawing.Point)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Location")));
      this.listViewInitialDirectoriesForFileDialogs.Name = "listViewInitialDirectoriesForFileDialogs";
      this.listViewInitialDirectoriesForFileDialogs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.RightToLeft")));
      this.listViewInitialDirectoriesForFileDialogs.Size = ((System.Drawing.Size)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Size")));
      this.listViewInitialDirectoriesForFileDialogs.TabIndex = ((int)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.TabIndex")));
      this.listViewInitialDirectoriesForFileDialogs.Text = resources.GetString("listViewInitialDirectoriesForFileDialogs.Text");
      this.listViewInitialDirectoriesForFileDialogs.View = System.Windows.Forms.View.Details;
      this.listViewInitialDirectoriesForFileDialogs.Visible = ((bool)(resources.GetObject("listViewInitialDirectoriesForFileDialogs.Visible")));
      this.columnHeaderDialog.Text = resources.GetString("columnHeaderDialog.Text");
      this.columnHeaderDialog.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderDialog.TextAlign")));
      this.columnHeaderDialog.Width = ((int)(resources.GetObject("columnHeaderDialog.Width")));
      this.columnHeaderDirectory.Text = resources.GetString("columnHeaderDirectory.Text");
      this.columnHeaderDirectory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderDirectory.TextAlign")));
      this.columnHeaderDirectory.Width = ((int)(resources.GetObject("columnHeaderDirectory.Width")));
      this.tabOutput.AccessibleDescription = ((string)(resources.GetObject("tabOutput.AccessibleDescription")));
      this.tabOutput.AccessibleName = ((string)(resources.GetObject("tabOutput.AccessibleName")));
      this.tabOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabOutput.Anchor")));
      this.tabOutput.AutoScroll = ((bool)(resources.GetObject("tabOutput.AutoScroll")));
      this.tabOutput.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabOutput.AutoScrollMargin")));
      this.tabOutput.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabOutput.AutoScrollMinSize")));
      this.tabOutput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabOutput.BackgroundImage")));
      this.tabOutput.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBoxWindowExport,
            this.groupBoxPrinting,
            this.groupBoxDisplay});
      this.tabOutput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabOutput.Dock")));
      this.tabOutput.Enabled = ((bool)(resources.GetObject("tabOutput.Enabled")));
      this.tabOutput.Font = ((System.Drawing.Font)(resources.GetObject("tabOutput.Font")));
      this.tabOutput.ImageIndex = ((int)(resources.GetObject("tabOutput.ImageIndex")));
      this.tabOutput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabOutput.ImeMode")));
      this.tabOutput.Location = ((System.Drawing.Point)(resources.GetObject("tabOutput.Location")));
      this.tabOutput.Name = "tabOutput";
      this.tabOutput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabOutput.RightToLeft")));
      this.tabOutput.Size = ((System.Drawing.Size)(resources.GetObject("tabOutput.Size")));
      this.tabOutput.TabIndex = ((int)(resources.GetObject("tabOutput.TabIndex")));
      this.tabOutput.Text = resources.GetString("tabOutput.Text");
      this.tabOutput.ToolTipText = resources.GetString("tabOutput.ToolTipText");
      this.tabOutput.Visible = ((bool)(resources.GetObject("tabOutput.Visible")));
      this.groupBoxWindowExport.AccessibleDescription = ((string)(resources.GetObject("groupBoxWindowExport.AccessibleDescription")));
      this.groupBoxWindowExport.AccessibleName = ((string)(resources.GetObject("groupBoxWindowExport.AccessibleName")));
      this.groupBoxWindowExport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxWindowExport.Anchor")));
      this.groupBoxWindowExport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxWindowExport.BackgroundImage")));
      this.groupBoxWindowExport.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.checkBoxWindowExportExportRaster,
            this.checkBoxWindowExportIntlHandling,
            this.checkBoxWindowExportUseROP,
            this.checkBoxExportBorder,
            this.comboBoxWindowExportDisplayDitherMethod,
            this.labelWindowExportDisplayDitherMethod});
      this.groupBoxWindowExport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxWindowExport.Dock")));
      this.groupBoxWindowExport.Enabled = ((bool)(resources.GetObject("groupBoxWindowExport.Enabled")));
      this.groupBoxWindowExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxWindowExport.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxWindowExport.Font")));
      this.groupBoxWindowExport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxWindowExport.ImeMode")));
      this.groupBoxWindowExport.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxWindowExport.Location")));
      this.groupBoxWindowExport.Name = "groupBoxWindowExport";
      this.groupBoxWindowExport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxWindowExport.RightToLeft")));
      this.groupBoxWindowExport.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxWindowExport.Size")));
      this.groupBoxWindowExport.TabIndex = ((int)(resources.GetObject("groupBoxWindowExport.TabIndex")));
      this.groupBoxWindowExport.TabStop = false;
      this.groupBoxWindowExport.Text = resources.GetString("groupBoxWindowExport.Text");
      this.groupBoxWindowExport.Visible = ((bool)(resources.GetObject("groupBoxWindowExport.Visible")));
      this.checkBoxWindowExportExportRaster.AccessibleDescription = ((string)(resources.GetObject("checkBoxWindowExportExportRaster.AccessibleDescription")));
      this.checkBoxWindowExportExportRaster.AccessibleName = ((string)(resources.GetObject("checkBoxWindowExportExportRaster.AccessibleName")));
      this.checkBoxWindowExportExportRaster.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxWindowExportExportRaster.Anchor")));
      this.checkBoxWindowExportExportRaster.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxWindowExportExportRaster.Appearance")));
      this.checkBoxWindowExportExportRaster.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxWindowExportExportRaster.BackgroundImage")));
      this.checkBoxWindowExportExportRaster.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportExportRaster.CheckAlign")));
      this.checkBoxWindowExportExportRaster.Checked = true;
      this.checkBoxWindowExportExportRaster.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxWindowExportExportRaster.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxWindowExportExportRaster.Dock")));
      this.checkBoxWindowExportExportRaster.Enabled = ((bool)(resources.GetObject("checkBoxWindowExportExportRaster.Enabled")));
      this.checkBoxWindowExportExportRaster.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxWindowExportExportRaster.FlatStyle")));
      this.checkBoxWindowExportExportRaster.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxWindowExportExportRaster.Font")));
      this.checkBoxWindowExportExportRaster.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxWindowExportExportRaster.Image")));
      this.checkBoxWindowExportExportRaster.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportExportRaster.ImageAlign")));
      this.checkBoxWindowExportExportRaster.ImageIndex = ((int)(resources.GetObject("checkBoxWindowExportExportRaster.ImageIndex")));
      this.checkBoxWindowExportExportRaster.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxWindowExportExportRaster.ImeMode")));
      this.checkBoxWindowExportExportRaster.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxWindowExportExportRaster.Location")));
      this.checkBoxWindowExportExportRaster.Name = "checkBoxWindowExportExportRaster";
      this.checkBoxWindowExportExportRaster.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxWindowExportExportRaster.RightToLeft")));
      this.checkBoxWindowExportExportRaster.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxWindowExportExportRaster.Size")));
      this.checkBoxWindowExportExportRaster.TabIndex = ((int)(resources.GetObject("checkBoxWindowExportExportRaster.TabIndex")));
      this.checkBoxWindowExportExportRaster.Text = resources.GetString("checkBoxWindowExportExportRaster.Text");
      this.checkBoxWindowExportExportRaster.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportExportRaster.TextAlign")));
      this.checkBoxWindowExportExportRaster.Visible = ((bool)(resources.GetObject("checkBoxWindowExportExportRaster.Visible")));
      this.checkBoxWindowExportIntlHandling.AccessibleDescription = ((string)(resources.GetObject("checkBoxWindowExportIntlHandling.AccessibleDescription")));
      this.checkBoxWindowExportIntlHandling.AccessibleName = ((string)(resources.GetObject("checkBoxWindowExportIntlHandling.AccessibleName")));
      this.checkBoxWindowExportIntlHandling.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxWindowExportIntlHandling.Anchor")));
      this.checkBoxWindowExportIntlHandling.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxWindowExportIntlHandling.Appearance")));
      this.checkBoxWindowExportIntlHandling.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxWindowExportIntlHandling.BackgroundImage")));
      this.checkBoxWindowExportIntlHandling.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportIntlHandling.CheckAlign")));
      this.checkBoxWindowExportIntlHandling.Checked = true;
      this.checkBoxWindowExportIntlHandling.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxWindowExportIntlHandling.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxWindowExportIntlHandling.Dock")));
      this.checkBoxWindowExportIntlHandling.Enabled = ((bool)(resources.GetObject("checkBoxWindowExportIntlHandling.Enabled")));
      this.checkBoxWindowExportIntlHandling.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxWindowExportIntlHandling.FlatStyle")));
      this.checkBoxWindowExportIntlHandling.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxWindowExportIntlHandling.Font")));
      this.checkBoxWindowExportIntlHandling.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxWindowExportIntlHandling.Image")));
      this.checkBoxWindowExportIntlHandling.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportIntlHandling.ImageAlign")));
      this.checkBoxWindowExportIntlHandling.ImageIndex = ((int)(resources.GetObject("checkBoxWindowExportIntlHandling.ImageIndex")));
      this.checkBoxWindowExportIntlHandling.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxWindowExportIntlHandling.ImeMode")));
      this.checkBoxWindowExportIntlHandling.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxWindowExportIntlHandling.Location")));
      this.checkBoxWindowExportIntlHandling.Name = "checkBoxWindowExportIntlHandling";
      this.checkBoxWindowExportIntlHandling.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxWindowExportIntlHandling.RightToLeft")));
      this.checkBoxWindowExportIntlHandling.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxWindowExportIntlHandling.Size")));
      this.checkBoxWindowExportIntlHandling.TabIndex = ((int)(resources.GetObject("checkBoxWindowExportIntlHandling.TabIndex")));
      this.checkBoxWindowExportIntlHandling.Text = resources.GetString("checkBoxWindowExportIntlHandling.Text");
      this.checkBoxWindowExportIntlHandling.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportIntlHandling.TextAlign")));
      this.checkBoxWindowExportIntlHandling.Visible = ((bool)(resources.GetObject("checkBoxWindowExportIntlHandling.Visible")));
      this.checkBoxWindowExportUseROP.AccessibleDescription = ((string)(resources.GetObject("checkBoxWindowExportUseROP.AccessibleDescription")));
      this.checkBoxWindowExportUseROP.AccessibleName = ((string)(resources.GetObject("checkBoxWindowExportUseROP.AccessibleName")));
      this.checkBoxWindowExportUseROP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxWindowExportUseROP.Anchor")));
      this.checkBoxWindowExportUseROP.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxWindowExportUseROP.Appearance")));
      this.checkBoxWindowExportUseROP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxWindowExportUseROP.BackgroundImage")));
      this.checkBoxWindowExportUseROP.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportUseROP.CheckAlign")));
      this.checkBoxWindowExportUseROP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxWindowExportUseROP.Dock")));
      this.checkBoxWindowExportUseROP.Enabled = ((bool)(resources.GetObject("checkBoxWindowExportUseROP.Enabled")));
      this.checkBoxWindowExportUseROP.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxWindowExportUseROP.FlatStyle")));
      this.checkBoxWindowExportUseROP.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxWindowExportUseROP.Font")));
      this.checkBoxWindowExportUseROP.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxWindowExportUseROP.Image")));
      this.checkBoxWindowExportUseROP.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportUseROP.ImageAlign")));
      this.checkBoxWindowExportUseROP.ImageIndex = ((int)(resources.GetObject("checkBoxWindowExportUseROP.ImageIndex")));
      this.checkBoxWindowExportUseROP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxWindowExportUseROP.ImeMode")));
      this.checkBoxWindowExportUseROP.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxWindowExportUseROP.Location")));
      this.checkBoxWindowExportUseROP.Name = "checkBoxWindowExportUseROP";
      this.checkBoxWindowExportUseROP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxWindowExportUseROP.RightToLeft")));
      this.checkBoxWindowExportUseROP.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxWindowExportUseROP.Size")));
      this.checkBoxWindowExportUseROP.TabIndex = ((int)(resources.GetObject("checkBoxWindowExportUseROP.TabIndex")));
      this.checkBoxWindowExportUseROP.Text = resources.GetString("checkBoxWindowExportUseROP.Text");
      this.checkBoxWindowExportUseROP.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxWindowExportUseROP.TextAlign")));
      this.checkBoxWindowExportUseROP.Visible = ((bool)(resources.GetObject("checkBoxWindowExportUseROP.Visible")));
      this.checkBoxExportBorder.AccessibleDescription = ((string)(resources.GetObject("checkBoxExportBorder.AccessibleDescription")));
      this.checkBoxExportBorder.AccessibleName = ((string)(resources.GetObject("checkBoxExportBorder.AccessibleName")));
      this.checkBoxExportBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxExportBorder.Anchor")));
      this.checkBoxExportBorder.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxExportBorder.Appearance")));
      this.checkBoxExportBorder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxExportBorder.BackgroundImage")));
      this.checkBoxExportBorder.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxExportBorder.CheckAlign")));
      this.checkBoxExportBorder.Checked = true;
      this.checkBoxExportBorder.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxExportBorder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxExportBorder.Dock")));
      this.checkBoxExportBorder.Enabled = ((bool)(resources.GetObject("checkBoxExportBorder.Enabled")));
      this.checkBoxExportBorder.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxExportBorder.FlatStyle")));
      this.checkBoxExportBorder.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxExportBorder.Font")));
      this.checkBoxExportBorder.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxExportBorder.Image")));
      this.checkBoxExportBorder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxExportBorder.ImageAlign")));
      this.checkBoxExportBorder.ImageIndex = ((int)(resources.GetObject("checkBoxExportBorder.ImageIndex")));
      this.checkBoxExportBorder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxExportBorder.ImeMode")));
      this.checkBoxExportBorder.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxExportBorder.Location")));
      this.checkBoxExportBorder.Name = "checkBoxExportBorder";
      this.checkBoxExportBorder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxExportBorder.RightToLeft")));
      this.checkBoxExportBorder.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxExportBorder.Size")));
      this.checkBoxExportBorder.TabIndex = ((int)(resources.GetObject("checkBoxExportBorder.TabIndex")));
      this.checkBoxExportBorder.Text = resources.GetString("checkBoxExportBorder.Text");
      this.checkBoxExportBorder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxExportBorder.TextAlign")));
      this.checkBoxExportBorder.Visible = ((bool)(resources.GetObject("checkBoxExportBorder.Visible")));
      this.comboBoxWindowExportDisplayDitherMethod.AccessibleDescription = ((string)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.AccessibleDescription")));
      this.comboBoxWindowExportDisplayDitherMethod.AccessibleName = ((string)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.AccessibleName")));
      this.comboBoxWindowExportDisplayDitherMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.Anchor")));
      this.comboBoxWindowExportDisplayDitherMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.BackgroundImage")));
      this.comboBoxWindowExportDisplayDitherMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.Dock")));
      this.comboBoxWindowExportDisplayDitherMethod.Enabled = ((bool)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.Enabled")));
      this.comboBoxWindowExportDisplayDitherMethod.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.Font")));
      this.comboBoxWindowExportDisplayDitherMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.ImeMode")));
      this.comboBoxWindowExportDisplayDitherMethod.IntegralHeight = ((bool)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.IntegralHeight")));
      this.comboBoxWindowExportDisplayDitherMethod.ItemHeight = ((int)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.ItemHeight")));
      this.comboBoxWindowExportDisplayDitherMethod.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.Location")));
      this.comboBoxWindowExportDisplayDitherMethod.MaxDropDownItems = ((int)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.MaxDropDownItems")));
      this.comboBoxWindowExportDisplayDitherMethod.MaxLength = ((int)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.MaxLength")));
      this.comboBoxWindowExportDisplayDitherMethod.Name = "comboBoxWindowExportDisplayDitherMethod";
      this.comboBoxWindowExportDisplayDitherMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.RightToLeft")));
    }
  }
}
