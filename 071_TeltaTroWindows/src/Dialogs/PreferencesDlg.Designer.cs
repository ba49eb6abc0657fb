using System;

namespace TeltaTro.Windows.Dialogs
{
    public partial class PreferencesDlg : TeltaTro.Windows.StandardDialog
    {
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PreferencesDlg));
            this.buttonAccept = new TeltaTro.Windows.Controls.Button();
            this.buttonCancel = new TeltaTro.Windows.Controls.Button();
            this.buttonHelp = new TeltaTro.Windows.Controls.HelpButton();
            this.tabControlPreferences = new TeltaTro.Windows.Controls.TabControl();
            this.tabPageSystem = new System.Windows.Forms.TabPage();
            this.numericTextBoxNumberOfUndoObjects = new TeltaTro.Windows.Controls.NumericTextBox();
            this.groupBoxAddressMatching = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonHouseNumbersAfterStreetName = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonHouseNumbersBeforeStreetName = new TeltaTro.Windows.Controls.RadioButton();
            this.groupBoxDefaultProjections = new TeltaTro.Windows.Controls.GroupBox();
            this.buttonSystemProjection = new TeltaTro.Windows.Controls.Button();
            this.buttonTableProjection = new TeltaTro.Windows.Controls.Button();
            this.groupBoxDateWindowFor2DigitYears = new TeltaTro.Windows.Controls.GroupBox();
            this.numericTextBoxSetDateWindowTo = new TeltaTro.Windows.Controls.NumericTextBox();
            this.labelYearsEnteredAsXX99 = new TeltaTro.Windows.Controls.Label();
            this.labelYearsEnteredAs00XX = new TeltaTro.Windows.Controls.Label();
            this.radioButtonSetDateWindowTo = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonTurnDateWindowingOff = new TeltaTro.Windows.Controls.RadioButton();
            this.groupBoxPreVersion4Symbols = new TeltaTro.Windows.Controls.GroupBox();
            this.checkBoxDisplayUsingTrueTypeFont = new TeltaTro.Windows.Controls.CheckBox();
            this.labelNumberOfUndoObjects = new TeltaTro.Windows.Controls.Label();
            this.comboBoxPaperAndLayoutUnits = new TeltaTro.Windows.Controls.ComboBox();
            this.labelPaperAndLayoutUnits = new TeltaTro.Windows.Controls.Label();
            this.groupBoxCopyToClipboard = new TeltaTro.Windows.Controls.GroupBox();
            this.checkBoxCopyMetafileToClipboard = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxCopyBitmapToClipboard = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxCopyTextToClipboard = new TeltaTro.Windows.Controls.CheckBox();
            this.tabStartup = new System.Windows.Forms.TabPage();
            this.checkBoxDisplayQuickStartDialog = new TeltaTro.Windows.Controls.CheckBox();
            this.groupBoxDefaultDBMSConnection = new TeltaTro.Windows.Controls.GroupBox();
            this.buttonClear = new TeltaTro.Windows.Controls.Button();
            this.buttonSet = new TeltaTro.Windows.Controls.Button();
            this.textBoxDefaultDBMSConnection = new TeltaTro.Windows.Controls.TextBox();
            this.groupBoxWorkspaceOptions = new TeltaTro.Windows.Controls.GroupBox();
            this.checkBoxRestorePrinterInfo = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxSavePrinterInfo = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxSaveQueries = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxLoadTeltaTrowWor = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxSaveTeltaTrowWor = new TeltaTro.Windows.Controls.CheckBox();
            this.tabPageMap = new System.Windows.Forms.TabPage();
            this.tabControlMapMap = new TeltaTro.Windows.Controls.TabControl();
            this.tabPageMapMap = new System.Windows.Forms.TabPage();
            this.groupBoxMoveDuplicateNodesIn = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonTheSameLayer = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonNoneOfTheLayers = new TeltaTro.Windows.Controls.RadioButton();
            this.comboBoxHandlerForNewGrids = new TeltaTro.Windows.Controls.ComboBox();
            this.labelHandlerForNewGrids = new TeltaTro.Windows.Controls.Label();
            this.checkBoxAutomaticeGridZoomLayering = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxAutomaticRasterZoomLayering = new TeltaTro.Windows.Controls.CheckBox();
            this.labelDeg = new TeltaTro.Windows.Controls.Label();
            this.comboBoxRotation = new TeltaTro.Windows.Controls.NumericComboBox();
            this.labelRotation = new TeltaTro.Windows.Controls.Label();
            this.checkBoxAutoscroll = new TeltaTro.Windows.Controls.CheckBox();
            this.groupBoxMouseWheel = new TeltaTro.Windows.Controls.GroupBox();
            this.checkBoxMiddleMouse = new TeltaTro.Windows.Controls.CheckBox();
            this.comboBoxMiddleButtonTool = new TeltaTro.Windows.Controls.ComboBox();
            this.labelMouseWheelTool = new TeltaTro.Windows.Controls.Label();
            this.groupBoxDistanceArea = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonCartesian = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonSpherical = new TeltaTro.Windows.Controls.RadioButton();
            this.groupBoxClipRegion = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonEraseOutside = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonWindowsNoPoints = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonWindowsAllObjects = new TeltaTro.Windows.Controls.RadioButton();
            this.groupBoxWhenResizing = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonPreserveScale = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonFitMap = new TeltaTro.Windows.Controls.RadioButton();
            this.tabPageMapCoordinatesUnits = new System.Windows.Forms.TabPage();
            this.buttonCoordinateSystem = new TeltaTro.Windows.Controls.Button();
            this.groupBoxDisplayCoordinates = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonMilitaryGridReference = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonDegreesMinutesSeconds = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonDegreesDecimal = new TeltaTro.Windows.Controls.RadioButton();
            this.groupBoxMapUnits = new TeltaTro.Windows.Controls.GroupBox();
            this.comboBoxAreaUnits = new TeltaTro.Windows.Controls.ComboBox();
            this.comboBoxDistanceUnits = new TeltaTro.Windows.Controls.ComboBox();
            this.comboBoxCoordinateUnits = new TeltaTro.Windows.Controls.ComboBox();
            this.labelAreaUnits = new TeltaTro.Windows.Controls.Label();
            this.labelDistanceUnits = new TeltaTro.Windows.Controls.Label();
            this.labelCoordinatesUnits = new TeltaTro.Windows.Controls.Label();
            this.tabPageMapWindow = new System.Windows.Forms.TabPage();
            this.labelPixels = new TeltaTro.Windows.Controls.Label();
            this.textBoxSnapTolerance = new TeltaTro.Windows.Controls.TextBox();
            this.labelSnapTolerance = new TeltaTro.Windows.Controls.Label();
            this.checkBoxEnableHardwareAccelerationFor3D = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxShowInfoTips = new TeltaTro.Windows.Controls.CheckBox();
            this.groupBoxWarnPriorToLossOf = new TeltaTro.Windows.Controls.GroupBox();
            this.checkBoxThamticLayers = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxMapLabels = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxCosmeticObjects = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxScrollBars = new TeltaTro.Windows.Controls.CheckBox();
            this.groupBoxDisplayInStatusBar = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonCursorLocation = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonMapScale = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonZoom = new TeltaTro.Windows.Controls.RadioButton();
            this.tabLegend = new System.Windows.Forms.TabPage();
            this.groupBoxLegendFrameDefaults = new TeltaTro.Windows.Controls.GroupBox();
            this.labelSymbolName = new TeltaTro.Windows.Controls.Label();
            this.labelLayerName = new TeltaTro.Windows.Controls.Label();
            this.buttonBorderStyle = new TeltaTro.Windows.Controls.Button();
            this.checkBoxBorderStyle = new TeltaTro.Windows.Controls.CheckBox();
            this.buttonSubtitlePattern = new TeltaTro.Windows.Controls.Button();
            this.buttonStyleNamePattern = new TeltaTro.Windows.Controls.Button();
            this.buttonTitlePattern = new TeltaTro.Windows.Controls.Button();
            this.textBoxSubtitlePattern = new TeltaTro.Windows.Controls.TextBox();
            this.textBoxStyleNamePattern = new TeltaTro.Windows.Controls.TextBox();
            this.textBoxTitlePattern = new TeltaTro.Windows.Controls.TextBox();
            this.labelSubtitlePattern = new TeltaTro.Windows.Controls.Label();
            this.labelStyleNamePattern = new TeltaTro.Windows.Controls.Label();
            this.labelTitlePattern = new TeltaTro.Windows.Controls.Label();
            this.tabDirectories = new System.Windows.Forms.TabPage();
            this.groupBoxSearchDirectoriesForTables = new TeltaTro.Windows.Controls.GroupBox();
            this.listBoxSearchDirectoriesForTables = new TeltaTro.Windows.Controls.ListBox();
            this.buttonDown = new TeltaTro.Windows.Controls.Button();
            this.buttonUp = new TeltaTro.Windows.Controls.Button();
            this.buttonSearchDirModify = new TeltaTro.Windows.Controls.Button();
            this.buttonRemove = new TeltaTro.Windows.Controls.Button();
            this.buttonAdd = new TeltaTro.Windows.Controls.Button();
            this.groupBoxInitialDirectoriesForFileDialogs = new TeltaTro.Windows.Controls.GroupBox();
            this.buttonInitDirModify = new TeltaTro.Windows.Controls.Button();
            this.listViewInitialDirectoriesForFileDialogs = new TeltaTro.Windows.Controls.ListView();
            this.columnHeaderDialog = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDirectory = new System.Windows.Forms.ColumnHeader();
            this.tabOutput = new System.Windows.Forms.TabPage();
            this.groupBoxWindowExport = new TeltaTro.Windows.Controls.GroupBox();
            this.checkBoxWindowExportExportRaster = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxWindowExportIntlHandling = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxWindowExportUseROP = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxExportBorder = new TeltaTro.Windows.Controls.CheckBox();
            this.comboBoxWindowExportDisplayDitherMethod = new TeltaTro.Windows.Controls.ComboBox();
            this.labelWindowExportDisplayDitherMethod = new TeltaTro.Windows.Controls.Label();
            this.groupBoxPrinting = new TeltaTro.Windows.Controls.GroupBox();
            this.checkBoxPrintRasterInTrueColor = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxPrintingUseROP = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxPrintingIntlHandling = new TeltaTro.Windows.Controls.CheckBox();
            this.checkBoxPrintBorderForMapWindow = new TeltaTro.Windows.Controls.CheckBox();
            this.groupBoxOutputMethod = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonPrintUsingEMF = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonPrintDirectlyToDevice = new TeltaTro.Windows.Controls.RadioButton();
            this.comboBoxPrintingDisplayDitherMethod = new TeltaTro.Windows.Controls.ComboBox();
            this.labelPrintingDisplayDitherMethod = new TeltaTro.Windows.Controls.Label();
            this.groupBoxDisplay = new TeltaTro.Windows.Controls.GroupBox();
            this.comboBoxDisplayDitherMethod = new TeltaTro.Windows.Controls.ComboBox();
            this.labelDisplayDitherMethod = new TeltaTro.Windows.Controls.Label();
            this.checkBoxDisplayRasterInTrueColor = new TeltaTro.Windows.Controls.CheckBox();
            this.tabPrinter = new System.Windows.Forms.TabPage();
            this.groupBoxTeltaTroPreferredPrinterSetup = new TeltaTro.Windows.Controls.GroupBox();
            this.groupBoxOrientation = new TeltaTro.Windows.Controls.GroupBox();
            this.radioButtonLandscape = new TeltaTro.Windows.Controls.RadioButton();
            this.radioButtonPortrait = new TeltaTro.Windows.Controls.RadioButton();
            this.comboBoxSize = new TeltaTro.Windows.Controls.ComboBox();
            this.labelSize = new TeltaTro.Windows.Controls.Label();
            this.labelWhereValue = new TeltaTro.Windows.Controls.Label();
            this.labelWhere = new TeltaTro.Windows.Controls.Label();
            this.labelTypeValue = new TeltaTro.Windows.Controls.Label();
            this.labelType = new TeltaTro.Windows.Controls.Label();
            this.labelStatusValue = new TeltaTro.Windows.Controls.Label();
            this.labelStatus = new TeltaTro.Windows.Controls.Label();
            this.comboBoxName = new TeltaTro.Windows.Controls.ComboBox();
            this.labelName = new TeltaTro.Windows.Controls.Label();
            this.radioButtonTeltaTroPreferred = new TeltaTro.Windows.Controls.RadioButton();
            this.labelCurrentlyValue = new TeltaTro.Windows.Controls.Label();
            this.labelCurrently = new TeltaTro.Windows.Controls.Label();
            this.radioButtonWindowsDefault = new TeltaTro.Windows.Controls.RadioButton();
            this.tabStyles = new System.Windows.Forms.TabPage();
            this.groupBoxHighlightControl = new TeltaTro.Windows.Controls.GroupBox();
            this.buttonTargetObjectsMultipoint = new TeltaTro.Windows.Controls.Button();
            this.buttonSelectedObjectsMultipoint = new TeltaTro.Windows.Controls.Button();
            this.buttonTargetObjectsRegion = new TeltaTro.Windows.Controls.Button();
            this.buttonSelectedObjectsRegion = new TeltaTro.Windows.Controls.Button();
            this.buttonTargetObjectsLine = new TeltaTro.Windows.Controls.Button();
            this.labelTargetObjects = new TeltaTro.Windows.Controls.Label();
            this.labelSelectedObjects = new TeltaTro.Windows.Controls.Label();
            this.labelMultipoint = new TeltaTro.Windows.Controls.Label();
            this.labelHighLightControlRegion = new TeltaTro.Windows.Controls.Label();
            this.labelHighlightControlLine = new TeltaTro.Windows.Controls.Label();
            this.buttonSelectedObjectsLine = new TeltaTro.Windows.Controls.Button();
            this.groupBoxDefaultObjectStyles = new TeltaTro.Windows.Controls.GroupBox();
            this.buttonText = new TeltaTro.Windows.Controls.Button();
            this.labelText = new TeltaTro.Windows.Controls.Label();
            this.buttonLine = new TeltaTro.Windows.Controls.Button();
            this.labelLine = new TeltaTro.Windows.Controls.Label();
            this.buttonSymbol = new TeltaTro.Windows.Controls.Button();
            this.labelSymbol = new TeltaTro.Windows.Controls.Label();
            this.buttonRegion = new TeltaTro.Windows.Controls.Button();
            this.labelRegion = new TeltaTro.Windows.Controls.Label();
            this.listBoxInitialDirectoriesForFileDialogs = new TeltaTro.Windows.Controls.ListBox();
            this.tabControlPreferences.SuspendLayout();
            this.tabPageSystem.SuspendLayout();
            this.groupBoxAddressMatching.SuspendLayout();
            this.groupBoxDefaultProjections.SuspendLayout();
            this.groupBoxDateWindowFor2DigitYears.SuspendLayout();
            this.groupBoxPreVersion4Symbols.SuspendLayout();
            this.groupBoxCopyToClipboard.SuspendLayout();
            this.tabStartup.SuspendLayout();
            this.groupBoxDefaultDBMSConnection.SuspendLayout();
            this.groupBoxWorkspaceOptions.SuspendLayout();
            this.tabPageMap.SuspendLayout();
            this.tabControlMapMap.SuspendLayout();
            this.tabPageMapMap.SuspendLayout();
            this.groupBoxMoveDuplicateNodesIn.SuspendLayout();
            this.groupBoxMouseWheel.SuspendLayout();
            this.groupBoxDistanceArea.SuspendLayout();
            this.groupBoxClipRegion.SuspendLayout();
            this.groupBoxWhenResizing.SuspendLayout();
            this.tabPageMapCoordinatesUnits.SuspendLayout();
            this.groupBoxDisplayCoordinates.SuspendLayout();
            this.groupBoxMapUnits.SuspendLayout();
            this.tabPageMapWindow.SuspendLayout();
            this.groupBoxWarnPriorToLossOf.SuspendLayout();
            this.groupBoxDisplayInStatusBar.SuspendLayout();
            this.tabLegend.SuspendLayout();
            this.groupBoxLegendFrameDefaults.SuspendLayout();
            this.tabDirectories.SuspendLayout();
            this.groupBoxSearchDirectoriesForTables.SuspendLayout();
            this.groupBoxInitialDirectoriesForFileDialogs.SuspendLayout();
            this.tabOutput.SuspendLayout();
            this.groupBoxWindowExport.SuspendLayout();
            this.groupBoxPrinting.SuspendLayout();
            this.groupBoxOutputMethod.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.tabPrinter.SuspendLayout();
            this.groupBoxTeltaTroPreferredPrinterSetup.SuspendLayout();
            this.groupBoxOrientation.SuspendLayout();
            this.tabStyles.SuspendLayout();
            this.groupBoxHighlightControl.SuspendLayout();
            this.groupBoxDefaultObjectStyles.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAccept
            // 
            this.buttonAccept.AccessibleDescription = ((string)(resources.GetObject("buttonAccept.AccessibleDescription")));
            this.buttonAccept.AccessibleName = ((string)(resources.GetObject("buttonAccept.AccessibleName")));
            this.buttonAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAccept.Anchor")));
            this.buttonAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAccept.BackgroundImage")));
            this.buttonAccept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAccept.Dock")));
            this.buttonAccept.Enabled = ((bool)(resources.GetObject("buttonAccept.Enabled")));
            this.buttonAccept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAccept.FlatStyle")));
            this.buttonAccept.Font = ((System.Drawing.Font)(resources.GetObject("buttonAccept.Font")));
            this.buttonAccept.Image = ((System.Drawing.Image)(resources.GetObject("buttonAccept.Image")));
            this.buttonAccept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.ImageAlign")));
            this.buttonAccept.ImageIndex = ((int)(resources.GetObject("buttonAccept.ImageIndex")));
            this.buttonAccept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAccept.ImeMode")));
            this.buttonAccept.Location = ((System.Drawing.Point)(resources.GetObject("buttonAccept.Location")));
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAccept.RightToLeft")));
            this.buttonAccept.Size = ((System.Drawing.Size)(resources.GetObject("buttonAccept.Size")));
            this.buttonAccept.TabIndex = ((int)(resources.GetObject("buttonAccept.TabIndex")));
            this.buttonAccept.Text = resources.GetString("buttonAccept.Text");
            this.buttonAccept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.TextAlign")));
            this.buttonAccept.Visible = ((bool)(resources.GetObject("buttonAccept.Visible")));
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = ((string)(resources.GetObject("buttonCancel.AccessibleDescription")));
            this.buttonCancel.AccessibleName = ((string)(resources.GetObject("buttonCancel.AccessibleName")));
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
            this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
            this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
            this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
            this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
            this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
            this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
            this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
            this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
            this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
            this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
            this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.AccessibleDescription = ((string)(resources.GetObject("buttonHelp.AccessibleDescription")));
            this.buttonHelp.AccessibleName = ((string)(resources.GetObject("buttonHelp.AccessibleName")));
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonHelp.Anchor")));
            this.buttonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHelp.BackgroundImage")));
            this.buttonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonHelp.Dock")));
            this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
            this.buttonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonHelp.FlatStyle")));
            this.buttonHelp.Font = ((System.Drawing.Font)(resources.GetObject("buttonHelp.Font")));
            this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
            this.buttonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.ImageAlign")));
            this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
            this.buttonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonHelp.ImeMode")));
            this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonHelp.RightToLeft")));
            this.buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject("buttonHelp.Size")));
            this.buttonHelp.TabIndex = ((int)(resources.GetObject("buttonHelp.TabIndex")));
            this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
            this.buttonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.TextAlign")));
            this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
            // 
            // tabControlPreferences
            // 
            this.tabControlPreferences.AccessibleDescription = ((string)(resources.GetObject("tabControlPreferences.AccessibleDescription")));
            this.tabControlPreferences.AccessibleName = ((string)(resources.GetObject("tabControlPreferences.AccessibleName")));
            this.tabControlPreferences.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControlPreferences.Alignment")));
            this.tabControlPreferences.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControlPreferences.Anchor")));
            this.tabControlPreferences.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControlPreferences.Appearance")));
            this.tabControlPreferences.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControlPreferences.BackgroundImage")));
            this.tabControlPreferences.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                 this.tabPageSystem,
                                                                                                 this.tabStartup,
                                                                                                 this.tabPageMap,
                                                                                                 this.tabLegend,
                                                                                                 this.tabDirectories,
                                                                                                 this.tabOutput,
                                                                                                 this.tabPrinter,
                                                                                                 this.tabStyles});
            this.tabControlPreferences.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControlPreferences.Dock")));
            this.tabControlPreferences.Enabled = ((bool)(resources.GetObject("tabControlPreferences.Enabled")));
            this.tabControlPreferences.Font = ((System.Drawing.Font)(resources.GetObject("tabControlPreferences.Font")));
            this.tabControlPreferences.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControlPreferences.ImeMode")));
            this.tabControlPreferences.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControlPreferences.ItemSize")));
            this.tabControlPreferences.Location = ((System.Drawing.Point)(resources.GetObject("tabControlPreferences.Location")));
            this.tabControlPreferences.Multiline = true;
            this.tabControlPreferences.Name = "tabControlPreferences";
            this.tabControlPreferences.Padding = ((System.Drawing.Point)(resources.GetObject("tabControlPreferences.Padding")));
            this.tabControlPreferences.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControlPreferences.RightToLeft")));
            this.tabControlPreferences.SelectedIndex = 0;
            this.tabControlPreferences.ShowToolTips = ((bool)(resources.GetObject("tabControlPreferences.ShowToolTips")));
            this.tabControlPreferences.Size = ((System.Drawing.Size)(resources.GetObject("tabControlPreferences.Size")));
            this.tabControlPreferences.TabIndex = ((int)(resources.GetObject("tabControlPreferences.TabIndex")));
            this.tabControlPreferences.Text = resources.GetString("tabControlPreferences.Text");
            this.tabControlPreferences.Visible = ((bool)(resources.GetObject("tabControlPreferences.Visible")));
            this.tabControlPreferences.SelectedIndexChanged += new System.EventHandler(this.tabControlPreferences_SelectedIndexChanged);
            // 
            // tabPageSystem
            // 
            this.tabPageSystem.AccessibleDescription = ((string)(resources.GetObject("tabPageSystem.AccessibleDescription")));
            this.tabPageSystem.AccessibleName = ((string)(resources.GetObject("tabPageSystem.AccessibleName")));
            this.tabPageSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageSystem.Anchor")));
            this.tabPageSystem.AutoScroll = ((bool)(resources.GetObject("tabPageSystem.AutoScroll")));
            this.tabPageSystem.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageSystem.AutoScrollMargin")));
            this.tabPageSystem.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageSystem.AutoScrollMinSize")));
            this.tabPageSystem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageSystem.BackgroundImage")));
            this.tabPageSystem.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.numericTextBoxNumberOfUndoObjects,
                                                                                        this.groupBoxAddressMatching,
                                                                                        this.groupBoxDefaultProjections,
                                                                                        this.groupBoxDateWindowFor2DigitYears,
                                                                                        this.groupBoxPreVersion4Symbols,
                                                                                        this.labelNumberOfUndoObjects,
                                                                                        this.comboBoxPaperAndLayoutUnits,
                                                                                        this.labelPaperAndLayoutUnits,
                                                                                        this.groupBoxCopyToClipboard});
            this.tabPageSystem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageSystem.Dock")));
            this.tabPageSystem.Enabled = ((bool)(resources.GetObject("tabPageSystem.Enabled")));
            this.tabPageSystem.Font = ((System.Drawing.Font)(resources.GetObject("tabPageSystem.Font")));
            this.tabPageSystem.ImageIndex = ((int)(resources.GetObject("tabPageSystem.ImageIndex")));
            this.tabPageSystem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageSystem.ImeMode")));
            this.tabPageSystem.Location = ((System.Drawing.Point)(resources.GetObject("tabPageSystem.Location")));
            this.tabPageSystem.Name = "tabPageSystem";
            this.tabPageSystem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageSystem.RightToLeft")));
            this.tabPageSystem.Size = ((System.Drawing.Size)(resources.GetObject("tabPageSystem.Size")));
            this.tabPageSystem.TabIndex = ((int)(resources.GetObject("tabPageSystem.TabIndex")));
            this.tabPageSystem.Text = resources.GetString("tabPageSystem.Text");
            this.tabPageSystem.ToolTipText = resources.GetString("tabPageSystem.ToolTipText");
            this.tabPageSystem.Visible = ((bool)(resources.GetObject("tabPageSystem.Visible")));
            // 
            // numericTextBoxNumberOfUndoObjects
            // 
            this.numericTextBoxNumberOfUndoObjects.AccessibleDescription = ((string)(resources.GetObject("numericTextBoxNumberOfUndoObjects.AccessibleDescription")));
            this.numericTextBoxNumberOfUndoObjects.AccessibleName = ((string)(resources.GetObject("numericTextBoxNumberOfUndoObjects.AccessibleName")));
            this.numericTextBoxNumberOfUndoObjects.AllowNegative = true;
            this.numericTextBoxNumberOfUndoObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxNumberOfUndoObjects.Anchor")));
            this.numericTextBoxNumberOfUndoObjects.AutoSize = ((bool)(resources.GetObject("numericTextBoxNumberOfUndoObjects.AutoSize")));
            this.numericTextBoxNumberOfUndoObjects.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxNumberOfUndoObjects.BackgroundImage")));
            this.numericTextBoxNumberOfUndoObjects.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxNumberOfUndoObjects.Dock")));
            this.numericTextBoxNumberOfUndoObjects.Enabled = ((bool)(resources.GetObject("numericTextBoxNumberOfUndoObjects.Enabled")));
            this.numericTextBoxNumberOfUndoObjects.ErrorMsg = "";
            this.numericTextBoxNumberOfUndoObjects.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxNumberOfUndoObjects.Font")));
            this.numericTextBoxNumberOfUndoObjects.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxNumberOfUndoObjects.ImeMode")));
            this.numericTextBoxNumberOfUndoObjects.IsValid = true;
            this.numericTextBoxNumberOfUndoObjects.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxNumberOfUndoObjects.Location")));
            this.numericTextBoxNumberOfUndoObjects.MaxLength = ((int)(resources.GetObject("numericTextBoxNumberOfUndoObjects.MaxLength")));
            this.numericTextBoxNumberOfUndoObjects.MaxValue = ((double)(800));
            this.numericTextBoxNumberOfUndoObjects.MinValue = ((double)(0));
            this.numericTextBoxNumberOfUndoObjects.Multiline = ((bool)(resources.GetObject("numericTextBoxNumberOfUndoObjects.Multiline")));
            this.numericTextBoxNumberOfUndoObjects.Name = "numericTextBoxNumberOfUndoObjects";
            this.numericTextBoxNumberOfUndoObjects.PasswordChar = ((char)(resources.GetObject("numericTextBoxNumberOfUndoObjects.PasswordChar")));
            this.numericTextBoxNumberOfUndoObjects.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxNumberOfUndoObjects.RightToLeft")));
            this.numericTextBoxNumberOfUndoObjects.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxNumberOfUndoObjects.ScrollBars")));
            this.numericTextBoxNumberOfUndoObjects.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxNumberOfUndoObjects.Size")));
            this.numericTextBoxNumberOfUndoObjects.TabIndex = ((int)(resources.GetObject("numericTextBoxNumberOfUndoObjects.TabIndex")));
            this.numericTextBoxNumberOfUndoObjects.Text = resources.GetString("numericTextBoxNumberOfUndoObjects.Text");
            this.numericTextBoxNumberOfUndoObjects.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxNumberOfUndoObjects.TextAlign")));
            this.numericTextBoxNumberOfUndoObjects.UseMinMaxRange = true;
            this.numericTextBoxNumberOfUndoObjects.Visible = ((bool)(resources.GetObject("numericTextBoxNumberOfUndoObjects.Visible")));
            this.numericTextBoxNumberOfUndoObjects.WordWrap = ((bool)(resources.GetObject("numericTextBoxNumberOfUndoObjects.WordWrap")));
            this.numericTextBoxNumberOfUndoObjects.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxNumberOfUndoObjects_ControlError);
            // 
            // groupBoxAddressMatching
            // 
            this.groupBoxAddressMatching.AccessibleDescription = ((string)(resources.GetObject("groupBoxAddressMatching.AccessibleDescription")));
            this.groupBoxAddressMatching.AccessibleName = ((string)(resources.GetObject("groupBoxAddressMatching.AccessibleName")));
            this.groupBoxAddressMatching.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxAddressMatching.Anchor")));
            this.groupBoxAddressMatching.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxAddressMatching.BackgroundImage")));
            this.groupBoxAddressMatching.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                   this.radioButtonHouseNumbersAfterStreetName,
                                                                                                   this.radioButtonHouseNumbersBeforeStreetName});
            this.groupBoxAddressMatching.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxAddressMatching.Dock")));
            this.groupBoxAddressMatching.Enabled = ((bool)(resources.GetObject("groupBoxAddressMatching.Enabled")));
            this.groupBoxAddressMatching.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxAddressMatching.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxAddressMatching.Font")));
            this.groupBoxAddressMatching.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxAddressMatching.ImeMode")));
            this.groupBoxAddressMatching.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxAddressMatching.Location")));
            this.groupBoxAddressMatching.Name = "groupBoxAddressMatching";
            this.groupBoxAddressMatching.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxAddressMatching.RightToLeft")));
            this.groupBoxAddressMatching.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxAddressMatching.Size")));
            this.groupBoxAddressMatching.TabIndex = ((int)(resources.GetObject("groupBoxAddressMatching.TabIndex")));
            this.groupBoxAddressMatching.TabStop = false;
            this.groupBoxAddressMatching.Text = resources.GetString("groupBoxAddressMatching.Text");
            this.groupBoxAddressMatching.Visible = ((bool)(resources.GetObject("groupBoxAddressMatching.Visible")));
            // 
            // radioButtonHouseNumbersAfterStreetName
            // 
            this.radioButtonHouseNumbersAfterStreetName.AccessibleDescription = ((string)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.AccessibleDescription")));
            this.radioButtonHouseNumbersAfterStreetName.AccessibleName = ((string)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.AccessibleName")));
            this.radioButtonHouseNumbersAfterStreetName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Anchor")));
            this.radioButtonHouseNumbersAfterStreetName.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Appearance")));
            this.radioButtonHouseNumbersAfterStreetName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.BackgroundImage")));
            this.radioButtonHouseNumbersAfterStreetName.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.CheckAlign")));
            this.radioButtonHouseNumbersAfterStreetName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Dock")));
            this.radioButtonHouseNumbersAfterStreetName.Enabled = ((bool)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Enabled")));
            this.radioButtonHouseNumbersAfterStreetName.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.FlatStyle")));
            this.radioButtonHouseNumbersAfterStreetName.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Font")));
            this.radioButtonHouseNumbersAfterStreetName.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Image")));
            this.radioButtonHouseNumbersAfterStreetName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.ImageAlign")));
            this.radioButtonHouseNumbersAfterStreetName.ImageIndex = ((int)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.ImageIndex")));
            this.radioButtonHouseNumbersAfterStreetName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.ImeMode")));
            this.radioButtonHouseNumbersAfterStreetName.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Location")));
            this.radioButtonHouseNumbersAfterStreetName.Name = "radioButtonHouseNumbersAfterStreetName";
            this.radioButtonHouseNumbersAfterStreetName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.RightToLeft")));
            this.radioButtonHouseNumbersAfterStreetName.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Size")));
            this.radioButtonHouseNumbersAfterStreetName.TabIndex = ((int)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.TabIndex")));
            this.radioButtonHouseNumbersAfterStreetName.Text = resources.GetString("radioButtonHouseNumbersAfterStreetName.Text");
            this.radioButtonHouseNumbersAfterStreetName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.TextAlign")));
            this.radioButtonHouseNumbersAfterStreetName.Visible = ((bool)(resources.GetObject("radioButtonHouseNumbersAfterStreetName.Visible")));
            // 
            // radioButtonHouseNumbersBeforeStreetName
            // 
            this.radioButtonHouseNumbersBeforeStreetName.AccessibleDescription = ((string)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.AccessibleDescription")));
            this.radioButtonHouseNumbersBeforeStreetName.AccessibleName = ((string)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.AccessibleName")));
            this.radioButtonHouseNumbersBeforeStreetName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Anchor")));
            this.radioButtonHouseNumbersBeforeStreetName.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Appearance")));
            this.radioButtonHouseNumbersBeforeStreetName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.BackgroundImage")));
            this.radioButtonHouseNumbersBeforeStreetName.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.CheckAlign")));
            this.radioButtonHouseNumbersBeforeStreetName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Dock")));
            this.radioButtonHouseNumbersBeforeStreetName.Enabled = ((bool)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Enabled")));
            this.radioButtonHouseNumbersBeforeStreetName.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.FlatStyle")));
            this.radioButtonHouseNumbersBeforeStreetName.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Font")));
            this.radioButtonHouseNumbersBeforeStreetName.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Image")));
            this.radioButtonHouseNumbersBeforeStreetName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.ImageAlign")));
            this.radioButtonHouseNumbersBeforeStreetName.ImageIndex = ((int)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.ImageIndex")));
            this.radioButtonHouseNumbersBeforeStreetName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.ImeMode")));
            this.radioButtonHouseNumbersBeforeStreetName.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Location")));
            this.radioButtonHouseNumbersBeforeStreetName.Name = "radioButtonHouseNumbersBeforeStreetName";
            this.radioButtonHouseNumbersBeforeStreetName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.RightToLeft")));
            this.radioButtonHouseNumbersBeforeStreetName.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Size")));
            this.radioButtonHouseNumbersBeforeStreetName.TabIndex = ((int)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.TabIndex")));
            this.radioButtonHouseNumbersBeforeStreetName.Text = resources.GetString("radioButtonHouseNumbersBeforeStreetName.Text");
            this.radioButtonHouseNumbersBeforeStreetName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.TextAlign")));
            this.radioButtonHouseNumbersBeforeStreetName.Visible = ((bool)(resources.GetObject("radioButtonHouseNumbersBeforeStreetName.Visible")));
            // 
            // groupBoxDefaultProjections
            // 
            this.groupBoxDefaultProjections.AccessibleDescription = ((string)(resources.GetObject("groupBoxDefaultProjections.AccessibleDescription")));
            this.groupBoxDefaultProjections.AccessibleName = ((string)(resources.GetObject("groupBoxDefaultProjections.AccessibleName")));
            this.groupBoxDefaultProjections.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDefaultProjections.Anchor")));
            this.groupBoxDefaultProjections.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDefaultProjections.BackgroundImage")));
            this.groupBoxDefaultProjections.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                     this.buttonSystemProjection,
                                                                                                     this.buttonTableProjection});
            this.groupBoxDefaultProjections.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDefaultProjections.Dock")));
            this.groupBoxDefaultProjections.Enabled = ((bool)(resources.GetObject("groupBoxDefaultProjections.Enabled")));
            this.groupBoxDefaultProjections.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxDefaultProjections.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDefaultProjections.Font")));
            this.groupBoxDefaultProjections.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDefaultProjections.ImeMode")));
            this.groupBoxDefaultProjections.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDefaultProjections.Location")));
            this.groupBoxDefaultProjections.Name = "groupBoxDefaultProjections";
            this.groupBoxDefaultProjections.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDefaultProjections.RightToLeft")));
            this.groupBoxDefaultProjections.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDefaultProjections.Size")));
            this.groupBoxDefaultProjections.TabIndex = ((int)(resources.GetObject("groupBoxDefaultProjections.TabIndex")));
            this.groupBoxDefaultProjections.TabStop = false;
            this.groupBoxDefaultProjections.Text = resources.GetString("groupBoxDefaultProjections.Text");
            this.groupBoxDefaultProjections.Visible = ((bool)(resources.GetObject("groupBoxDefaultProjections.Visible")));
            // 
            // buttonSystemProjection
            // 
            this.buttonSystemProjection.AccessibleDescription = ((string)(resources.GetObject("buttonSystemProjection.AccessibleDescription")));
            this.buttonSystemProjection.AccessibleName = ((string)(resources.GetObject("buttonSystemProjection.AccessibleName")));
            this.buttonSystemProjection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSystemProjection.Anchor")));
            this.buttonSystemProjection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSystemProjection.BackgroundImage")));
            this.buttonSystemProjection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSystemProjection.Dock")));
            this.buttonSystemProjection.Enabled = ((bool)(resources.GetObject("buttonSystemProjection.Enabled")));
            this.buttonSystemProjection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSystemProjection.FlatStyle")));
            this.buttonSystemProjection.Font = ((System.Drawing.Font)(resources.GetObject("buttonSystemProjection.Font")));
            this.buttonSystemProjection.Image = ((System.Drawing.Image)(resources.GetObject("buttonSystemProjection.Image")));
            this.buttonSystemProjection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSystemProjection.ImageAlign")));
            this.buttonSystemProjection.ImageIndex = ((int)(resources.GetObject("buttonSystemProjection.ImageIndex")));
            this.buttonSystemProjection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSystemProjection.ImeMode")));
            this.buttonSystemProjection.Location = ((System.Drawing.Point)(resources.GetObject("buttonSystemProjection.Location")));
            this.buttonSystemProjection.Name = "buttonSystemProjection";
            this.buttonSystemProjection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSystemProjection.RightToLeft")));
            this.buttonSystemProjection.Size = ((System.Drawing.Size)(resources.GetObject("buttonSystemProjection.Size")));
            this.buttonSystemProjection.TabIndex = ((int)(resources.GetObject("buttonSystemProjection.TabIndex")));
            this.buttonSystemProjection.Text = resources.GetString("buttonSystemProjection.Text");
            this.buttonSystemProjection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSystemProjection.TextAlign")));
            this.buttonSystemProjection.Visible = ((bool)(resources.GetObject("buttonSystemProjection.Visible")));
            // 
            // buttonTableProjection
            // 
            this.buttonTableProjection.AccessibleDescription = ((string)(resources.GetObject("buttonTableProjection.AccessibleDescription")));
            this.buttonTableProjection.AccessibleName = ((string)(resources.GetObject("buttonTableProjection.AccessibleName")));
            this.buttonTableProjection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonTableProjection.Anchor")));
            this.buttonTableProjection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTableProjection.BackgroundImage")));
            this.buttonTableProjection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonTableProjection.Dock")));
            this.buttonTableProjection.Enabled = ((bool)(resources.GetObject("buttonTableProjection.Enabled")));
            this.buttonTableProjection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonTableProjection.FlatStyle")));
            this.buttonTableProjection.Font = ((System.Drawing.Font)(resources.GetObject("buttonTableProjection.Font")));
            this.buttonTableProjection.Image = ((System.Drawing.Image)(resources.GetObject("buttonTableProjection.Image")));
            this.buttonTableProjection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTableProjection.ImageAlign")));
            this.buttonTableProjection.ImageIndex = ((int)(resources.GetObject("buttonTableProjection.ImageIndex")));
            this.buttonTableProjection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonTableProjection.ImeMode")));
            this.buttonTableProjection.Location = ((System.Drawing.Point)(resources.GetObject("buttonTableProjection.Location")));
            this.buttonTableProjection.Name = "buttonTableProjection";
            this.buttonTableProjection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonTableProjection.RightToLeft")));
            this.buttonTableProjection.Size = ((System.Drawing.Size)(resources.GetObject("buttonTableProjection.Size")));
            this.buttonTableProjection.TabIndex = ((int)(resources.GetObject("buttonTableProjection.TabIndex")));
            this.buttonTableProjection.Text = resources.GetString("buttonTableProjection.Text");
            this.buttonTableProjection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTableProjection.TextAlign")));
            this.buttonTableProjection.Visible = ((bool)(resources.GetObject("buttonTableProjection.Visible")));
            // 
            // groupBoxDateWindowFor2DigitYears
            // 
            this.groupBoxDateWindowFor2DigitYears.AccessibleDescription = ((string)(resources.GetObject("groupBoxDateWindowFor2DigitYears.AccessibleDescription")));
            this.groupBoxDateWindowFor2DigitYears.AccessibleName = ((string)(resources.GetObject("groupBoxDateWindowFor2DigitYears.AccessibleName")));
            this.groupBoxDateWindowFor2DigitYears.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDateWindowFor2DigitYears.Anchor")));
            this.groupBoxDateWindowFor2DigitYears.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDateWindowFor2DigitYears.BackgroundImage")));
            this.groupBoxDateWindowFor2DigitYears.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                           this.numericTextBoxSetDateWindowTo,
                                                                                                           this.labelYearsEnteredAsXX99,
                                                                                                           this.labelYearsEnteredAs00XX,
                                                                                                           this.radioButtonSetDateWindowTo,
                                                                                                           this.radioButtonTurnDateWindowingOff});
            this.groupBoxDateWindowFor2DigitYears.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDateWindowFor2DigitYears.Dock")));
            this.groupBoxDateWindowFor2DigitYears.Enabled = ((bool)(resources.GetObject("groupBoxDateWindowFor2DigitYears.Enabled")));
            this.groupBoxDateWindowFor2DigitYears.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxDateWindowFor2DigitYears.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDateWindowFor2DigitYears.Font")));
            this.groupBoxDateWindowFor2DigitYears.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDateWindowFor2DigitYears.ImeMode")));
            this.groupBoxDateWindowFor2DigitYears.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDateWindowFor2DigitYears.Location")));
            this.groupBoxDateWindowFor2DigitYears.Name = "groupBoxDateWindowFor2DigitYears";
            this.groupBoxDateWindowFor2DigitYears.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDateWindowFor2DigitYears.RightToLeft")));
            this.groupBoxDateWindowFor2DigitYears.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDateWindowFor2DigitYears.Size")));
            this.groupBoxDateWindowFor2DigitYears.TabIndex = ((int)(resources.GetObject("groupBoxDateWindowFor2DigitYears.TabIndex")));
            this.groupBoxDateWindowFor2DigitYears.TabStop = false;
            this.groupBoxDateWindowFor2DigitYears.Text = resources.GetString("groupBoxDateWindowFor2DigitYears.Text");
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
            InitializeComponentPart8();
            InitializeComponentPart9();
            InitializeComponentPart10();
        }
    }
}
