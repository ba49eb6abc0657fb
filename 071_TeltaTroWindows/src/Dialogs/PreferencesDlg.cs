/*
 * Builds the preferences dialog and fills its controls from the application's stored preferences.
 * The constructor gets a preferences reader and writer from the running application object and
 * stops with an exception if either is missing. Only then does it call InitializeComponent and
 * copy the reader's values into check boxes, radio buttons, combo boxes and text boxes. The
 * date-window controls are set as a group so the chosen radio button and the value box agree, and
 * two label handlers are then run once by hand. Dispose releases the components container before
 * handing off to the base dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	public partial class PreferencesDlg : TeltaTro.Windows.StandardDialog 
	{
		/// <summary>
		/// The control fields below have no initializers, so they start out null; the constructor
		/// only reads or sets them after InitializeComponent has been called.
		/// </summary>
		private TeltaTro.Windows.Controls.Button buttonAccept;
		private TeltaTro.Windows.Controls.Button buttonAdd;
		private TeltaTro.Windows.Controls.Button buttonBorderStyle;
		private TeltaTro.Windows.Controls.Button buttonCancel;
		private TeltaTro.Windows.Controls.Button buttonClear;
		private TeltaTro.Windows.Controls.Button buttonCoordinateSystem;
		private TeltaTro.Windows.Controls.Button buttonDown;
		private TeltaTro.Windows.Controls.Button buttonInitDirModify;
		private TeltaTro.Windows.Controls.Button buttonLine;
		private TeltaTro.Windows.Controls.Button buttonRegion;
		private TeltaTro.Windows.Controls.Button buttonRemove;
		private TeltaTro.Windows.Controls.Button buttonSearchDirModify;
		private TeltaTro.Windows.Controls.Button buttonSelectedObjectsLine;
		private TeltaTro.Windows.Controls.Button buttonSelectedObjectsMultipoint;
		private TeltaTro.Windows.Controls.Button buttonSelectedObjectsRegion;
		private TeltaTro.Windows.Controls.Button buttonSet;
		private TeltaTro.Windows.Controls.Button buttonStyleNamePattern;
		private TeltaTro.Windows.Controls.Button buttonSubtitlePattern;
		private TeltaTro.Windows.Controls.Button buttonSymbol;
		private TeltaTro.Windows.Controls.Button buttonSystemProjection;
		private TeltaTro.Windows.Controls.Button buttonTableProjection;
		private TeltaTro.Windows.Controls.Button buttonTargetObjectsLine;
		private TeltaTro.Windows.Controls.Button buttonTargetObjectsMultipoint;
		private TeltaTro.Windows.Controls.Button buttonTargetObjectsRegion;
		private TeltaTro.Windows.Controls.Button buttonText;
		private TeltaTro.Windows.Controls.Button buttonTitlePattern;
		private TeltaTro.Windows.Controls.Button buttonUp;
		/// <summary>
		/// The column headers, like the tab pages further down, use the stock System.Windows.Forms
		/// types, while the other controls use the TeltaTro.Windows.Controls types.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeaderDialog;
		private System.Windows.Forms.ColumnHeader columnHeaderDirectory;
		private TeltaTro.Windows.Controls.CheckBox checkBoxAutomaticRasterZoomLayering;
		private TeltaTro.Windows.Controls.CheckBox checkBoxAutomaticeGridZoomLayering;
		private TeltaTro.Windows.Controls.CheckBox checkBoxAutoscroll;
		private TeltaTro.Windows.Controls.CheckBox checkBoxBorderStyle;
		private TeltaTro.Windows.Controls.CheckBox checkBoxCopyBitmapToClipboard;
		private TeltaTro.Windows.Controls.CheckBox checkBoxCopyMetafileToClipboard;
		private TeltaTro.Windows.Controls.CheckBox checkBoxCopyTextToClipboard;
		private TeltaTro.Windows.Controls.CheckBox checkBoxCosmeticObjects;
		private TeltaTro.Windows.Controls.CheckBox checkBoxDisplayQuickStartDialog;
		private TeltaTro.Windows.Controls.CheckBox checkBoxDisplayRasterInTrueColor;
		private TeltaTro.Windows.Controls.CheckBox checkBoxDisplayUsingTrueTypeFont;
		private TeltaTro.Windows.Controls.CheckBox checkBoxEnableHardwareAccelerationFor3D;
		private TeltaTro.Windows.Controls.CheckBox checkBoxExportBorder;
		private TeltaTro.Windows.Controls.CheckBox checkBoxLoadTeltaTrowWor;
		private TeltaTro.Windows.Controls.CheckBox checkBoxMapLabels;
		private TeltaTro.Windows.Controls.CheckBox checkBoxMiddleMouse;
		private TeltaTro.Windows.Controls.CheckBox checkBoxPrintBorderForMapWindow;
		private TeltaTro.Windows.Controls.CheckBox checkBoxPrintRasterInTrueColor;
		private TeltaTro.Windows.Controls.CheckBox checkBoxPrintingIntlHandling;
		private TeltaTro.Windows.Controls.CheckBox checkBoxPrintingUseROP;
		private TeltaTro.Windows.Controls.CheckBox checkBoxRestorePrinterInfo;
		private TeltaTro.Windows.Controls.CheckBox checkBoxSaveTeltaTrowWor;
		private TeltaTro.Windows.Controls.CheckBox checkBoxSavePrinterInfo;
		private TeltaTro.Windows.Controls.CheckBox checkBoxSaveQueries;
		private TeltaTro.Windows.Controls.CheckBox checkBoxScrollBars;
		private TeltaTro.Windows.Controls.CheckBox checkBoxShowInfoTips;
		private TeltaTro.Windows.Controls.CheckBox checkBoxThamticLayers;
		private TeltaTro.Windows.Controls.CheckBox checkBoxWindowExportExportRaster;
		private TeltaTro.Windows.Controls.CheckBox checkBoxWindowExportIntlHandling;
		private TeltaTro.Windows.Controls.CheckBox checkBoxWindowExportUseROP;
		private TeltaTro.Windows.Controls.ComboBox comboBoxAreaUnits;
		private TeltaTro.Windows.Controls.ComboBox comboBoxCoordinateUnits;
		private TeltaTro.Windows.Controls.ComboBox comboBoxDisplayDitherMethod;
		private TeltaTro.Windows.Controls.ComboBox comboBoxDistanceUnits;
		private TeltaTro.Windows.Controls.ComboBox comboBoxHandlerForNewGrids;
		private TeltaTro.Windows.Controls.ComboBox comboBoxMiddleButtonTool;
		private TeltaTro.Windows.Controls.ComboBox comboBoxName;
		private TeltaTro.Windows.Controls.ComboBox comboBoxPaperAndLayoutUnits;
		private TeltaTro.Windows.Controls.ComboBox comboBoxPrintingDisplayDitherMethod;
		private TeltaTro.Windows.Controls.ComboBox comboBoxSize;
		private TeltaTro.Windows.Controls.ComboBox comboBoxWindowExportDisplayDitherMethod;
		private TeltaTro.Windows.Controls.GroupBox groupBoxAddressMatching;
		private TeltaTro.Windows.Controls.GroupBox groupBoxClipRegion;
		private TeltaTro.Windows.Controls.GroupBox groupBoxCopyToClipboard;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDateWindowFor2DigitYears;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDefaultDBMSConnection;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDefaultObjectStyles;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDefaultProjections;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDisplay;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDisplayCoordinates;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDisplayInStatusBar;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDistanceArea;
		private TeltaTro.Windows.Controls.GroupBox groupBoxHighlightControl;
		private TeltaTro.Windows.Controls.GroupBox groupBoxInitialDirectoriesForFileDialogs;
		private TeltaTro.Windows.Controls.GroupBox groupBoxLegendFrameDefaults;
		private TeltaTro.Windows.Controls.GroupBox groupBoxTeltaTroPreferredPrinterSetup;
		private TeltaTro.Windows.Controls.GroupBox groupBoxMapUnits;
		private TeltaTro.Windows.Controls.GroupBox groupBoxMouseWheel;
		private TeltaTro.Windows.Controls.GroupBox groupBoxMoveDuplicateNodesIn;
		private TeltaTro.Windows.Controls.GroupBox groupBoxOrientation;
		private TeltaTro.Windows.Controls.GroupBox groupBoxOutputMethod;
		private TeltaTro.Windows.Controls.GroupBox groupBoxPreVersion4Symbols;
		private TeltaTro.Windows.Controls.GroupBox groupBoxPrinting;
		private TeltaTro.Windows.Controls.GroupBox groupBoxSearchDirectoriesForTables;
		private TeltaTro.Windows.Controls.GroupBox groupBoxWarnPriorToLossOf;
		private TeltaTro.Windows.Controls.GroupBox groupBoxWhenResizing;
		private TeltaTro.Windows.Controls.GroupBox groupBoxWindowExport;
		private TeltaTro.Windows.Controls.GroupBox groupBoxWorkspaceOptions;
		private TeltaTro.Windows.Controls.HelpButton buttonHelp;
		private TeltaTro.Windows.Controls.Label labelAreaUnits;
		private TeltaTro.Windows.Controls.Label labelCoordinatesUnits;
		private TeltaTro.Windows.Controls.Label labelCurrently;
		private TeltaTro.Windows.Controls.Label labelCurrentlyValue;
		private TeltaTro.Windows.Controls.Label labelDeg;
		private TeltaTro.Windows.Controls.Label labelDisplayDitherMethod;
		private TeltaTro.Windows.Controls.Label labelDistanceUnits;
		private TeltaTro.Windows.Controls.Label labelHandlerForNewGrids;
		private TeltaTro.Windows.Controls.Label labelHighLightControlRegion;
		private TeltaTro.Windows.Controls.Label labelHighlightControlLine;
		private TeltaTro.Windows.Controls.Label labelLayerName;
		private TeltaTro.Windows.Controls.Label labelLine;
		private TeltaTro.Windows.Controls.Label labelMouseWheelTool;
		private TeltaTro.Windows.Controls.Label labelMultipoint;
		private TeltaTro.Windows.Controls.Label labelName;
		private TeltaTro.Windows.Controls.Label labelNumberOfUndoObjects;
		private TeltaTro.Windows.Controls.Label labelPaperAndLayoutUnits;
		private TeltaTro.Windows.Controls.Label labelPixels;
		private TeltaTro.Windows.Controls.Label labelPrintingDisplayDitherMethod;
		private TeltaTro.Windows.Controls.Label labelRegion;
		private TeltaTro.Windows.Controls.Label labelRotation;
		private TeltaTro.Windows.Controls.Label labelSelectedObjects;
		private TeltaTro.Windows.Controls.Label labelSize;
		private TeltaTro.Windows.Controls.Label labelSnapTolerance;
		private TeltaTro.Windows.Controls.Label labelStatus;
		private TeltaTro.Windows.Controls.Label labelStatusValue;
		private TeltaTro.Windows.Controls.Label labelStyleNamePattern;
		private TeltaTro.Windows.Controls.Label labelSubtitlePattern;
		private TeltaTro.Windows.Controls.Label labelSymbol;
		private TeltaTro.Windows.Controls.Label labelSymbolName;
		private TeltaTro.Windows.Controls.Label labelTargetObjects;
		private TeltaTro.Windows.Controls.Label labelText;
		private TeltaTro.Windows.Controls.Label labelTitlePattern;
		private TeltaTro.Windows.Controls.Label labelType;
		private TeltaTro.Windows.Controls.Label labelTypeValue;
		private TeltaTro.Windows.Controls.Label labelWhere;
		private TeltaTro.Windows.Controls.Label labelWhereValue;
		private TeltaTro.Windows.Controls.Label labelWindowExportDisplayDitherMethod;
		private TeltaTro.Windows.Controls.Label labelYearsEnteredAs00XX;
		private TeltaTro.Windows.Controls.Label labelYearsEnteredAsXX99;
		private TeltaTro.Windows.Controls.ListBox listBoxInitialDirectoriesForFileDialogs;
		private TeltaTro.Windows.Controls.ListBox listBoxSearchDirectoriesForTables;
		private TeltaTro.Windows.Controls.ListView listViewInitialDirectoriesForFileDialogs;
		private TeltaTro.Windows.Controls.NumericComboBox comboBoxRotation;
		private TeltaTro.Windows.Controls.NumericTextBox numericTextBoxNumberOfUndoObjects;
		private TeltaTro.Windows.Controls.NumericTextBox numericTextBoxSetDateWindowTo;
		private TeltaTro.Windows.Controls.RadioButton radioButtonCartesian;
		private TeltaTro.Windows.Controls.RadioButton radioButtonCursorLocation;
		private TeltaTro.Windows.Controls.RadioButton radioButtonDegreesDecimal;
		private TeltaTro.Windows.Controls.RadioButton radioButtonDegreesMinutesSeconds;
		private TeltaTro.Windows.Controls.RadioButton radioButtonEraseOutside;
		private TeltaTro.Windows.Controls.RadioButton radioButtonFitMap;
		private TeltaTro.Windows.Controls.RadioButton radioButtonHouseNumbersAfterStreetName;
		private TeltaTro.Windows.Controls.RadioButton radioButtonHouseNumbersBeforeStreetName;
		private TeltaTro.Windows.Controls.RadioButton radioButtonLandscape;
		private TeltaTro.Windows.Controls.RadioButton radioButtonTeltaTroPreferred;
		private TeltaTro.Windows.Controls.RadioButton radioButtonMapScale;
		private TeltaTro.Windows.Controls.RadioButton radioButtonMilitaryGridReference;
		private TeltaTro.Windows.Controls.RadioButton radioButtonNoneOfTheLayers;
		private TeltaTro.Windows.Controls.RadioButton radioButtonPortrait;
		private TeltaTro.Windows.Controls.RadioButton radioButtonPreserveScale;
		private TeltaTro.Windows.Controls.RadioButton radioButtonPrintDirectlyToDevice;
		private TeltaTro.Windows.Controls.RadioButton radioButtonPrintUsingEMF;
		private TeltaTro.Windows.Controls.RadioButton radioButtonSetDateWindowTo;
		private TeltaTro.Windows.Controls.RadioButton radioButtonSpherical;
		private TeltaTro.Windows.Controls.RadioButton radioButtonTheSameLayer;
		private TeltaTro.Windows.Controls.RadioButton radioButtonTurnDateWindowingOff;
		private TeltaTro.Windows.Controls.RadioButton radioButtonWindowsAllObjects;
		private TeltaTro.Windows.Controls.RadioButton radioButtonWindowsDefault;
		private TeltaTro.Windows.Controls.RadioButton radioButtonWindowsNoPoints;
		private TeltaTro.Windows.Controls.RadioButton radioButtonZoom;
		private TeltaTro.Windows.Controls.TabControl tabControlMapMap;
		private TeltaTro.Windows.Controls.TabControl tabControlPreferences;
		private System.Windows.Forms.TabPage tabDirectories;
		private System.Windows.Forms.TabPage tabLegend;
		private System.Windows.Forms.TabPage tabOutput;
		private System.Windows.Forms.TabPage tabPageMap;
		private System.Windows.Forms.TabPage tabPageMapCoordinatesUnits;
		private System.Windows.Forms.TabPage tabPageMapMap;
		private System.Windows.Forms.TabPage tabPageMapWindow;
		private System.Windows.Forms.TabPage tabPageSystem;
		private System.Windows.Forms.TabPage tabPrinter;
		private System.Windows.Forms.TabPage tabStartup;
		private System.Windows.Forms.TabPage tabStyles;
		private TeltaTro.Windows.Controls.TextBox textBoxDefaultDBMSConnection;
		private TeltaTro.Windows.Controls.TextBox textBoxSnapTolerance;
		private TeltaTro.Windows.Controls.TextBox textBoxStyleNamePattern;
		private TeltaTro.Windows.Controls.TextBox textBoxSubtitlePattern;
		private TeltaTro.Windows.Controls.TextBox textBoxTitlePattern;

		/// <summary>
		/// Source of every value shown when the dialog opens. It is set only when the running
		/// application object is the concrete Application class; otherwise it stays null and the
		/// constructor throws.
		/// </summary>
		private Application.IPreferencesReader prefsReader;
		/// <summary>
		/// Unlike the reader, this is read through a cast to the concrete Application class rather
		/// than through IApplication. The constructor needs it to be non-null, just as it needs the
		/// reader.
		/// </summary>
		private Application.IPreferencesWriter prefsWriter;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Throws ArgumentNullException with parameter name "prefs" and a message from
		/// base.Resources when either accessor is unavailable. This includes the case where
		/// GetApplication returns some other IApplication implementation, because both fields then
		/// keep their default null.
		/// </summary>
		public PreferencesDlg()
		{
			// This local is used only for the type test; the two assignments below call
			// GetApplication again rather than reuse it.
			Application.IApplication unknown = Application.Application.GetApplication();
			// An is test is also false for null, so a missing application object skips both
			// assignments and ends in the throw below.
			if(unknown is TeltaTro.Windows.Application.Application)
			{
				this.prefsReader = Application.Application.GetApplication().PreferencesReader;
				this.prefsWriter = ((Application.Application)Application.Application.GetApplication()).PreferencesWriter;
			}
			// Either field alone being null is enough to fail, and the check runs before
			// InitializeComponent is called, so the constructor never reaches the control setup
			// without both accessors.
			if (prefsReader == null || prefsWriter == null)
				throw new ArgumentNullException("prefs", base.Resources.GetString("PreferencesDlg.ArgumentNullException"));
		
			// Must come before every assignment below, because they all dereference the control
			// fields.
			InitializeComponent();

			// Edit Preferences - The Output Tab
			checkBoxCopyTextToClipboard.Checked = prefsReader.CopyTextToClipboard;
			// Each clipboard format mirrors its own reader flag, so any combination of text,
			// bitmap and metafile can come up checked, including none.
			checkBoxCopyBitmapToClipboard.Checked = prefsReader.CopyBitmapToClipboard;
			checkBoxCopyMetafileToClipboard.Checked = prefsReader.CopyMetafileToClipboard;

			// Now set the other controls to reflect the stored preferences
			radioButtonHouseNumbersBeforeStreetName.Checked = prefsReader.HouseNumsBeforeStreet;
			// Both radio buttons are set from the same flag, one of them negated, so exactly one
			// is checked. For example, HouseNumsBeforeStreet true checks "before" and clears
			// "after", and false does the reverse. Setting both explicitly does not rely on the
			// buttons excluding each other automatically.
			radioButtonHouseNumbersAfterStreetName.Checked = !prefsReader.HouseNumsBeforeStreet;

			// The reader supplies the paper and layout units as a string, which goes straight into
			// the combo box's Text rather than being looked up by list position.
			comboBoxPaperAndLayoutUnits.Text = prefsReader.PaperAndLayoutUnits;
			// The undo count is written as its decimal string, so a stored value of 10 appears as
			// "10" in the numeric text box.
			numericTextBoxNumberOfUndoObjects.Text = prefsReader.NumUndoObjects.ToString();
			// A single reader flag drives the TrueType display option for pre-version-4 symbols.
			checkBoxDisplayUsingTrueTypeFont.Checked = prefsReader.DisplayPreVer4TrueType;

			// The two radio buttons, the value box's Enabled state and its contents are all set in
			// each branch, so the group never opens half-configured whichever way the flag points.
			if (prefsReader.DateWindowingOff)
			{
				// With windowing off, DateWindowingValue is not read at all. The value box is
				// disabled and cleared so no stale number is left in it.
				radioButtonTurnDateWindowingOff.Checked = true;
				radioButtonSetDateWindowTo.Checked = false;
				numericTextBoxSetDateWindowTo.Enabled = false;
				numericTextBoxSetDateWindowTo.Clear();
			}
			else
			{
				// With windowing on, the value box is enabled and shows the stored year window;
				// for example, a stored 50 is shown as "50".
				radioButtonTurnDateWindowingOff.Checked = false;
				radioButtonSetDateWindowTo.Checked = true;
				numericTextBoxSetDateWindowTo.Enabled = true;
				numericTextBoxSetDateWindowTo.Text = prefsReader.DateWindowingValue.ToString();
			}
			
			// Both label handlers are called directly with a fresh EventArgs instead of waiting
			// for an EnabledChanged event. That way they run once after the date-window controls
			// are set, even if no Enabled property actually changed during construction. The label
			// itself is passed as the sender.
			labelYearsEnteredAs00XX_EnabledChanged(labelYearsEnteredAs00XX, new System.EventArgs());
			labelYearsEnteredAsXX99_EnabledChanged(labelYearsEnteredAsXX99, new System.EventArgs());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only when disposing is true; on the false path, used
			// from finalization, only the base class is called.
			if( disposing )
			{
				// components is initialized to null here and disposed only if something has
				// assigned it, so the null check avoids a NullReferenceException.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whatever the value of disposing, so the base dialog releases its own resources
			// after this class's components.
			base.Dispose( disposing );
		}
	}
}
