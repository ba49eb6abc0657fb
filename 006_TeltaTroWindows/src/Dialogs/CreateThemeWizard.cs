using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Theme Wizard class.  This is the primary entrypoint for the TeltaTro Theme Wizard.
	/// </summary>
	public class CreateThemeWizard
	{
		Map _map;
		Legend _legend;
		ThemeLegendFrame _frame;
		ITheme _thm;
		string _themeAlias;
		bool _hasFeatureLayers, _hasLabelLayers;
		IWin32Window _ownerDlg;
		MapLayer _specifiedThemeLayer;
		LabelSource _specifiedLabelSource;
		private bool _isFeatureTheme = true;

		Hashtable _wizforms = new Hashtable();

		Resources _resources;

		WizardStepResult _wizardResult = WizardStepResult.Cancel;

		MapLayer _selectedLayer;

		LabelSource _selectedLabelSource;

		ThemeType _selectedThemeType;

		/// <summary>
		/// Theme layer selected by user in dialog
		/// </summary>
		public MapLayer SelectedLayer
		{
			get
			{
				return _selectedLayer;
			}
		}

		/// <summary>
		/// Label source selected by user in dialog
		/// </summary>
		public LabelSource SelectedLabelSource
		{
			get
			{
				return _selectedLabelSource;
			}
		}

		/// <summary>
		/// Type of theme the user chose to create
		/// </summary>
		public ThemeType SelectedThemeType
		{
			get
			{
				return _selectedThemeType;
			}
		}

		/// <summary>
		/// Indicates the result of the wizard run
		/// </summary>
		public WizardStepResult WizardResult
		{
			get
			{
				return _wizardResult;
			}
		}

		/// <summary>
		/// Theme Wizard constructor
		/// </summary>
		/// <param name="map">
		/// The target map for the drag and drop operation
		/// </param>
		/// <param name="ownerDlg">
		/// Parent window of the wizard
		/// </param>
		public CreateThemeWizard(Map map, IWin32Window ownerDlg)
		{
			if (map == null)
				throw new ArgumentNullException("map");
			// An empty map is rejected at construction, before any dialog is shown.
			if (map.Layers.Count == 0)
				throw new ArgumentException("map.Layers.Count=0");
			if (ownerDlg == null)
				throw new ArgumentNullException("ownerDlg");
			_map = map;
			_ownerDlg = ownerDlg;
			_resources = Resources.GetResources();
		}
		/// <summary>
		/// Theme Wizard constructor
		/// </summary>
		/// <param name="map">
		/// The target map for the operation
		/// </param>
		/// <param name="legend">
		/// Legend to add new theme legend frame to
		/// </param>
		/// <param name="ownerDlg">
		/// Parent window of the wizard
		/// </param>
		public CreateThemeWizard(Map map, Legend legend, IWin32Window ownerDlg) : this(map, ownerDlg)
		{
			_legend = legend;
		}
		/// <summary>
		/// Primary entry point into the Windows Theme Wizard, called by the Feature and 
		/// Wizard Applications
		/// </summary>
		public ITheme CreateTheme(string themeAlias)
		{
			_themeAlias = themeAlias;
			try
			{
				CheckLayerTypes();
				SelectThemeDlg selectThemeDlg = new SelectThemeDlg(_hasFeatureLayers, _hasLabelLayers);
				selectThemeDlg.Text = _resources.GetString("CreateThemeWizard.Step1Title");
				this.RunWizard(selectThemeDlg);
				return _thm;
			}
			catch (Exception e)
			{
				// On failure the partial theme is discarded and all forms are disposed before
				// rethrowing, so the wizard can be run again.
				_thm = null;
				this.CleanUp();
				// Rethrowing with "throw e" restarts the stack trace at this line.
				throw e;
			}
		}

		/// <summary>
		/// Create a feature theme according to a specified theme layer.
		/// </summary>
		/// <param name="themeLayer">The MapLayer to apply the theme to</param>
		/// <param name="themeAlias">theme alias to display in legend</param>
		/// <returns>Theme specifying the user's desired theme properties</returns>
		public ITheme CreateFeatureTheme(FeatureLayer themeLayer, string themeAlias )
		{
			if (themeLayer == null)
				throw new ArgumentNullException("themeLayer");
			_specifiedThemeLayer = themeLayer;
			_themeAlias = themeAlias;

			// This checks the whole map for a normal feature layer, not the layer passed in.
			if ( !HasFeatureLayers())
				throw new ApplicationException(_resources.GetString("CreateThemeWizard.NoFeatureLayers"));
			SelectThemeDlg selectThemeDlg = new SelectThemeDlg(true,false);
			this.RunWizard(selectThemeDlg);
			return _thm;
		}
		/// <summary>
		/// Create a label theme according to a specified theme layer.
		/// </summary>
		/// <param name="labelSource">The label source to apply the theme to</param>
		/// <param name="themeAlias">theme alias to display in legend</param>
		/// <returns>Theme specifying the user's desired theme properties</returns>
		public ITheme CreateLabelTheme(LabelSource labelSource, string themeAlias)
		{
			if (labelSource == null)
				throw new ArgumentNullException("labelSource");
			this._specifiedLabelSource = labelSource;
			// The label source's parent is used as the preset layer. Step two later casts it to
			// LabelLayer.
			_specifiedThemeLayer = labelSource.Parent;
			_themeAlias = themeAlias;
			SelectThemeDlg selectThemeDlg = new SelectThemeDlg(false,true);
			this.RunWizard(selectThemeDlg);
			return _thm;
		}
		/// <summary>
		/// Run the Theme Wizard
		/// </summary>
		/// <param name="selectThemeDlg">SelectThemeDlg</param>
		private void RunWizard(SelectThemeDlg selectThemeDlg)
		{
			// RunWizard expects an empty _wizforms, since Hashtable.Add throws on a duplicate key.
			// CleanUp clears the table at the end of every run.
			_frame = null;
			this._wizforms.Add("SelectThemeDlg", selectThemeDlg);
			_wizardResult = this.LoopForms("SelectThemeDlg");

			// Only Done applies the theme and only Cancel removes the legend frame; in both cases
			// every remaining form is disposed afterwards.
			if (_wizardResult == WizardStepResult.Done)
				this.AddThemeToMap();
			else if (_wizardResult == WizardStepResult.Cancel)
			{
				// user cancelled, remove the newly created legend frame.
				if (_legend != null && _frame != null)
					_legend.Frames.Remove(_frame);
				_thm = null;
			}
			this.CleanUp();
		}

		/// <summary>
		/// Control the flow through the wizard forms.  Determines which dialogs to show, and what
		/// dialogs to show based on state
		/// </summary>
		/// <param name="firstForm">Form to start with</param>
		/// <returns>a WizardStepResult indicating what ended the loop</returns>
		private WizardStepResult LoopForms(string firstForm)
		{
			StandardDialog currentForm = null;
			WizardStepResult stepResult = WizardStepResult.Cancel;
			

			string formName = firstForm;
			bool loopToggle = true;
			while(loopToggle)
			{
				currentForm = null;
				// Forms are looked up by wizard key, not by their Name; the key must already be in
				// _wizforms or the cast yields null and ShowDialog fails.
				currentForm = (StandardDialog)this._wizforms[formName];

				currentForm.ShowDialog(this._ownerDlg);
			
				stepResult = ((IWizardEnabled) currentForm).WizardStepResult;

				// Done and Cancel end the loop; Next and Previous only change which key is shown
				// next.
				if (stepResult == WizardStepResult.Done ||
					stepResult == WizardStepResult.Cancel)
					loopToggle = false;
				else if (stepResult == WizardStepResult.Next)
				{
					// leave the form open, we might need it later if they come back.
					formName = GetNextDialog(currentForm);
					// The step's own Name is passed here, not the key it is stored under. The
					// handler builds the form for the next key before the loop looks it up.
					NextDialogHandler(currentForm.Name, formName);
				}
				else if (stepResult == WizardStepResult.Previous)
				{
					// The form being left is disposed so the theme it edited is not reused; the
					// previous form is kept and shown again.
					formName = GetPreviousDialog(currentForm);
					// back button in theme dialog should recreate theme, 
					// so don't keep the previous theme around
					currentForm.Dispose();
				}
			}
			return stepResult;
		}
		/// <summary>
		/// Determine next dialog in sequence after the current form (if there is one)
		/// </summary>
		/// <param name="currentDlg">Currently active form</param>
		/// <returns>Dialog (if any) to go to when user clicks next button</returns>
		private string GetNextDialog(StandardDialog currentDlg)
		{
			string nextDlg = null;
			switch (currentDlg.Name)
			{
				case "SelectThemeDlg":
					// Every step-two variant is stored under the same key, "TableAndColumnDlg", so
					// the loop need not know which variant was built.
					nextDlg = "TableAndColumnDlg";
					break;
				case "SelectTableAndColumnDlg":
				case "SelectTableAndMultiColumnDlg":
				case "SelectLabelThemeTableAndColumnDlg":
					nextDlg = "ModifyThemeDlg";
					break;
				default:
					// do nothing for ModifyThemeDlg
					break;
			}
			return nextDlg;
		}
		/// <summary>
		/// Determine the previous dialog in the sequence from the currently
		/// active form
		/// </summary>
		/// <param name="currentDlg">The currently active form</param>
		/// <returns>The previous dialog (if any)</returns>
		private string GetPreviousDialog(StandardDialog currentDlg)
		{
			string previousDlg = null;
			switch (currentDlg.Name)
			{
				case "SelectTableAndColumnDlg":
				case "SelectTableAndMultiColumnDlg":
				case "SelectLabelThemeTableAndColumnDlg":
					previousDlg = "SelectThemeDlg";
					break;
				default:
					// Any form not listed, such as the modify step, goes back to step two.
					previousDlg = "TableAndColumnDlg";
					break;
			}
			return previousDlg;
		}
		/// <summary>
		/// Handle situations when we need to do something besides go to the next dialog(e.g.
		/// Create theme).
		/// <list type="bullet">
		/// <item>currentFormName is "SelectThemeDlg": decide which dialog to go to next
		/// </item>
		/// <item>the next dialog after SelectTableAndColumn, SelectTableAndMultiColumn or 
		/// SelectLabeThemeTable is to modify the theme, create the theme.</item>
		/// </list></summary>
		/// <param name="currentFormName">previous dialog name</param>
		/// <param name="nextFormName">next dialog to go to</param>
		private void NextDialogHandler(string currentFormName, string nextFormName)
		{
			if (currentFormName.Equals("SelectThemeDlg"))
			{
				// depending on what theme is selected, we need to add a different TableAndColumnDlg
				// to the __wizForms list.
				this._selectedThemeType = ((SelectThemeDlg)_wizforms[currentFormName]).ThemeType;
					
				switch(_selectedThemeType)
				{
					case ThemeType.Ranged:
					case ThemeType.DotDensity:
					case ThemeType.IndividualValue:
					case ThemeType.GraduatedSymbol:
						SetUpSelectTableAndColDlg();
						break;
					case ThemeType.Bar:
					case ThemeType.Pie:
						SetUpSelectTableAndMultiColDlg();
						break;
					case ThemeType.RangedLabel:
					case ThemeType.IndividualValueLabel:
						SetUpSelectLabelThemeTableAndColDlg();
						break;
					default:
						break;
				}
			}
			else if (currentFormName.Equals("SelectTableAndColumnDlg") ||
				currentFormName.Equals("SelectTableAndMultiColumnDlg") ||
				currentFormName.Equals("SelectLabelThemeTableAndColumnDlg"))
				CreateTheTheme(currentFormName);;
		}
		/// <summary>
		/// Set up the SelectTableAndColumn dialog, based on theme type, change which
		/// columns are permissible to select for the requested theme.
		/// </summary>
		private void SetUpSelectTableAndColDlg()
		{
			ColumnTypeFilter filter = ColumnTypeFilter.NumericAndDate;
			

			
			SelectThemeDlg selectThemeDlg = (SelectThemeDlg)_wizforms["SelectThemeDlg"];
			_isFeatureTheme = selectThemeDlg.FeatureLayerTheme;

			// Going Back and choosing again builds a fresh step-two dialog, so the old one is
			// disposed and its key freed before the Add below.
			DisposeOldTableAndColDlg();

			// Individual-value themes group by distinct values, so text columns are offered; the
			// other single-column themes take numeric and date columns.
			if (selectThemeDlg.ThemeType == ThemeType.IndividualValue)
				filter = ColumnTypeFilter.Alphanumeric;
			else//numeric
			{
				filter = ColumnTypeFilter.NumericAndDate;
			}

			SelectTableAndColumnDlg selectTableAndColDlg = null;
			// With no preset layer every map layer is offered; otherwise the choice is fixed to
			// the preset layer.
			if (this._specifiedThemeLayer == null) 
				selectTableAndColDlg = new SelectTableAndColumnDlg(this._map.Layers.GetMapLayerEnumerator(), filter, _selectedThemeType);
			else
				selectTableAndColDlg = new SelectTableAndColumnDlg(_specifiedThemeLayer, filter, _selectedThemeType);
			selectTableAndColDlg.Text = _resources.GetString("CreateThemeWizard.Step2Title");
			selectTableAndColDlg.ShowBackButton = true;
			this._wizforms.Add("TableAndColumnDlg", selectTableAndColDlg);
		}
		/// <summary>
		/// Set up the SelectTableAndMultiColumn dialog, based on theme type, change which
		/// columns are permissible to select for the requested theme.
		/// </summary>
		private void SetUpSelectTableAndMultiColDlg()
		{
			ColumnTypeFilter filter;
			
			SelectThemeDlg selectThemeDlg = (SelectThemeDlg)_wizforms["SelectThemeDlg"];
			_isFeatureTheme = selectThemeDlg.FeatureLayerTheme;
			DisposeOldTableAndColDlg();

			// Bar and pie themes draw one part per selected column, so only numeric columns are
			// offered.
			filter = ColumnTypeFilter.Numeric;

			SelectTableAndMultiColumnDlg selectTableAndMultiColDlg = null;

			if (this._specifiedThemeLayer == null) 
				selectTableAndMultiColDlg = new SelectTableAndMultiColumnDlg(this._map.Layers.GetMapLayerEnumerator(), filter);
			else
				selectTableAndMultiColDlg = new SelectTableAndMultiColumnDlg(_specifiedThemeLayer, filter);
			selectTableAndMultiColDlg.Text = _resources.GetString("CreateThemeWizard.Step2Title");
			selectTableAndMultiColDlg.ShowBackButton = true;
			this._wizforms.Add("TableAndColumnDlg", selectTableAndMultiColDlg);
		}

		private void SetUpSelectLabelThemeTableAndColDlg()
		{
			// Removing the key before disposing finds nothing to dispose, so any previous step-two
			// form is dropped from the table without being disposed here.
			this._wizforms.Remove("TableAndColumnDlg");
			DisposeOldTableAndColDlg();

			// Label themes never go through the feature branches of ModifyTheme or AddThemeToMap.
			_isFeatureTheme = false;

			ColumnTypeFilter filter;
			
			// value needed to initialize dialog
			if (this._selectedThemeType == ThemeType.IndividualValueLabel)
				filter = ColumnTypeFilter.Alphanumeric;
			else
				filter = ColumnTypeFilter.NumericAndDate;
				
			SelectLabelThemeTableAndColumnDlg selectLabelThemeTableAndColDlg = null;
			if (this._specifiedThemeLayer == null)
				selectLabelThemeTableAndColDlg = new SelectLabelThemeTableAndColumnDlg(_map, filter, _selectedThemeType);
			else
				selectLabelThemeTableAndColDlg = new SelectLabelThemeTableAndColumnDlg((LabelLayer)_specifiedThemeLayer , _specifiedLabelSource, filter, _selectedThemeType);
			selectLabelThemeTableAndColDlg.Text = _resources.GetString("CreateThemeWizard.Step2Title");
			selectLabelThemeTableAndColDlg.ShowBackButton = true;
			selectLabelThemeTableAndColDlg.StartPosition = FormStartPosition.CenterParent;
			this._wizforms.Add("TableAndColumnDlg", selectLabelThemeTableAndColDlg);
		}

		/// <summary>
		/// Create theme object with selected parameters.
		/// </summary>
		/// <param name="currentFormName">The form we're coming from</param>
		private void CreateTheTheme(string currentFormName)
		{
			// The old modify dialog is disposed and its key removed first, because the Add at the
			// end of this method would throw on a duplicate "ModifyThemeDlg" key.
			DisposeOldModifyThemeDlg();
			// existing frame needs to be replaced with a new theme frame.
			// Can't just alter existing frame, it might be a feature theme frame.
			if (_legend != null && _frame != null)
				_legend.Frames.Remove(_frame);

			if (currentFormName.Equals("SelectLabelThemeTableAndColumnDlg"))
				_thm = CreateLabelTheme();
			else
				_thm = CreateFeatureTheme(currentFormName);
			_frame = LegendFrameFactory.CreateThemeLegendFrame(_thm);

			// The first created frame makes a new legend sized to it. After that, the same legend
			// is resized to each replacement frame so a later Back and Next keeps one legend.
			if (_legend == null)
				_legend = _map.Legends.CreateLegend(_frame.Size);
			else
				_legend.Size = _frame.Size;
			_legend.Frames.Append(_frame);

			StandardDialog dlg = ModifyTheme();

			this._wizforms.Add("ModifyThemeDlg", dlg);
		}
		/// <summary>
		/// Create a FeatureTheme of some description
		/// </summary>
		/// <param name="currentFormName">The form we're coming from</param>
		/// <returns>the created theme</returns>
		private ITheme CreateFeatureTheme(string currentFormName)
		{
			ArrayList selectedColumns = new ArrayList();
			bool ignoreZeros = false;
			ITheme themeToReturn = null;
			SelectTableAndColumnDlg singleColDlg = null;
			SelectTableAndMultiColumnDlg multiColDlg = null;

			switch(currentFormName)
			{
				case "SelectTableAndColumnDlg":
					singleColDlg = (SelectTableAndColumnDlg)this._wizforms["TableAndColumnDlg"];
					this._selectedLayer = (FeatureLayer)singleColDlg.SelectedTable;
					selectedColumns.Clear();
					selectedColumns.Add(singleColDlg.SelectedColumn);
					ignoreZeros = singleColDlg.IgnoreZeros;
					break;
				case "SelectTableAndMultiColumnDlg":
					multiColDlg = (SelectTableAndMultiColumnDlg)this._wizforms["TableAndColumnDlg"];
					this._selectedLayer = (FeatureLayer)multiColDlg.SelectedTable;
					selectedColumns.Clear();
					// This replaces the list rather than filling it, so the Clear above has no
					// effect in this branch.
					selectedColumns = multiColDlg.SelectedColumns;
					ignoreZeros = multiColDlg.IgnoreZeros;
					break;
				default:
					// shouldn't get here
					break;
			}

			FeatureLayer themeLayer = (FeatureLayer)this._selectedLayer;
			Table theTable = themeLayer.Table;

			// Expression items become their expression text; any other item must already be a
			// string, or the typed ToArray throws.
			string[] columns = ConvertToColumnStrings(selectedColumns);

			switch(_selectedThemeType)
			{
				case ThemeType.GraduatedSymbol:
					// The single-column types read singleColDlg, which is set only when the
					// previous form was the single-column dialog.
					themeToReturn	= new GraduatedSymbolTheme(theTable, singleColDlg.SelectedColumn);
					break;
				case ThemeType.DotDensity:
					themeToReturn	= new DotDensityTheme(themeLayer, singleColDlg.SelectedColumn, _themeAlias, Color.Red, DotDensitySize.Large);
					break;
				case ThemeType.IndividualValue:
					themeToReturn	= new IndividualValueTheme(themeLayer, singleColDlg.SelectedColumn, _themeAlias );
					break;
				case ThemeType.Ranged:
					// The ranged themes start with 5 ranges of equal width. For example, values
					// from 0 to 100 split into bands 20 wide.
					themeToReturn	= new RangedTheme(themeLayer, singleColDlg.SelectedColumn, _themeAlias, 5, DistributionMethod.EqualRangeSize);
					break;
				case ThemeType.Bar:
					themeToReturn	= new BarTheme(_map, theTable, columns);
					break;
				case ThemeType.Pie:
					themeToReturn	= new PieTheme(_map, theTable, columns);
					break;
				default:
					// shouldn't get here
					break;
			}
			// "Ignore zeros" marks 0 as the numeric null value. For an individual-value theme on a
			// text column, empty strings are excluded instead, and the bins and styles are
			// recomputed to take effect.
			if ((themeToReturn != null) && ignoreZeros)
			{
				if (this._selectedThemeType == ThemeType.IndividualValue)
				{
					if (theTable.VerifyTableExpression(singleColDlg.SelectedColumn) == MIDbType.String)
					{
						((IndividualValueTheme)themeToReturn).AllowEmptyString = false;
					}
					else
					{
						themeToReturn.NumericNull = 0;
						themeToReturn.HasNumericNull=true;
					}
					((IndividualValueTheme)themeToReturn).RecomputeBins();
					((IndividualValueTheme)themeToReturn).RecomputeStyles();
				}
				else
				{
					themeToReturn.NumericNull = 0;
					themeToReturn.HasNumericNull=true;
				}
			}
			return themeToReturn;
		}
		/// <summary>
		/// Create a label theme (column label, graduated label, etc)
		/// </summary>
		/// <returns>an ITheme object</returns>
		private ITheme CreateLabelTheme()
		{
			ITheme themeToReturn = null;
			string columnToUse = null;
			bool ignoreZeros = false;

			SelectLabelThemeTableAndColumnDlg selectLabelThemeTableAndColDlg = (SelectLabelThemeTableAndColumnDlg)_wizforms["TableAndColumnDlg"];
			this._selectedLayer = selectLabelThemeTableAndColDlg.SelectedLabelLayer;
			this._selectedLabelSource = selectLabelThemeTableAndColDlg.SelectedLabelSource;
			// The table comes from the selected label source, not from the layer.
			Table theTable = this._selectedLabelSource.Table;

			columnToUse = selectLabelThemeTableAndColDlg.SelectedColumn;
			ignoreZeros = selectLabelThemeTableAndColDlg.IgnoreZeros;

			switch (_selectedThemeType)
			{
				case ThemeType.RangedLabel:
					themeToReturn = new RangedLabelTheme (theTable, columnToUse, _themeAlias, 5, DistributionMethod.EqualRangeSize);
					break;
				case ThemeType.IndividualValueLabel:
					themeToReturn = new IndividualValueLabelTheme(theTable, columnToUse, _themeAlias);
					break;
				default:
					// shouldn't get here
					break;				
			}
			if ((themeToReturn != null) && ignoreZeros)
			{
				themeToReturn.NumericNull = 0;
				themeToReturn.HasNumericNull = true;
			}
			return themeToReturn;
		}
		/// <summary>
		/// Instanitate the appropriate modify theme dialog box.
		/// </summary>
		private StandardDialog ModifyTheme()
		{
			StandardDialog dlg = null;

			if (_isFeatureTheme)
			{
				// Dot density, individual value and ranged themes modify the layer's own styles.
				// The other feature themes draw separate objects and get the object-theme dialog.
				if ((_selectedThemeType == ThemeType.DotDensity) ||
					(_selectedThemeType == ThemeType.IndividualValue) ||
					(_selectedThemeType == ThemeType.Ranged))
					dlg = ModifyFeatureStyleModifier();
				else
					dlg = ModifyObjectTheme();
			}
			else
				dlg = ModifyLabelTheme();

			return dlg;
		}

		private StandardDialog ModifyFeatureStyleModifier()
		{
			StandardDialog sDlg = null;
			
			if (_selectedThemeType == ThemeType.DotDensity)
			{
				DotDensityTheme dd = _thm as DotDensityTheme;
				ModifyDotDensityThemeDlg dlg = new ModifyDotDensityThemeDlg( _map, dd, false);
				dlg.ShowBackButton = true;
				sDlg = dlg;
			}
			else if (_selectedThemeType == ThemeType.IndividualValue)
			{
				IndividualValueTheme ivt = _thm as IndividualValueTheme;
				ModifyIndValueThemeDlg dlg = new ModifyIndValueThemeDlg(_map, ivt, false);
				dlg.ShowBackButton = true;
				sDlg = dlg;
			}
			else if  (_selectedThemeType == ThemeType.Ranged)
			{
				IRangedTheme rt = _thm as IRangedTheme;
				ModifyRangedThemeDlg dlg = new ModifyRangedThemeDlg(_map, rt, false);
				dlg.ShowBackButton = true;
				sDlg = dlg;
			}
			// This assumes the theme type matches one of the branches above; otherwise sDlg is
			// still null here.
			sDlg.StartPosition = FormStartPosition.CenterParent;
			sDlg.Text = _resources.GetString("CreateThemeWizard.Step3Title");
			return sDlg;
		}

		private StandardDialog ModifyObjectTheme()
		{
			StandardDialog sDlg = null;
			
			if (_selectedThemeType == ThemeType.GraduatedSymbol)
			{
				GraduatedSymbolTheme gst = _thm as GraduatedSymbolTheme;
				ModifyGradSymbolThemeDlg dlg = new ModifyGradSymbolThemeDlg(_map, gst, false);
				dlg.ShowBackButton = true;
				sDlg = dlg;
			}
			else if (_selectedThemeType == ThemeType.Bar)
			{
				BarTheme bt = _thm as BarTheme;
				ModifyBarThemeDlg dlg = new ModifyBarThemeDlg(_map, bt, false);
				dlg.ShowBackButton = true;
				sDlg = dlg;
			}
			else if (_selectedThemeType == ThemeType.Pie)
			{
				PieTheme pt = _thm as PieTheme;
				ModifyPieThemeDlg dlg = new ModifyPieThemeDlg(_map, pt, false);
				dlg.ShowBackButton = true;
				sDlg = dlg;
			}
			sDlg.StartPosition = FormStartPosition.CenterParent;
			sDlg.Text = _resources.GetString("CreateThemeWizard.Step3Title");
			return sDlg;
		}
		private StandardDialog ModifyLabelTheme()
		{
			StandardDialog sDlg = null;

			if (_selectedThemeType == ThemeType.IndividualValueLabel)
			{
				IndividualValueLabelTheme lst = _thm as IndividualValueLabelTheme;
				ModifyIndValueThemeDlg dlg = new ModifyIndValueThemeDlg(_map, lst, false);
				dlg.ShowBackButton = true;
				sDlg = dlg;
			}
			else if (_selectedThemeType == ThemeType.RangedLabel)
			{
				IRangedTheme rt = _thm as IRangedTheme;
				ModifyRangedThemeDlg dlg = new ModifyRangedThemeDlg(_map, rt, false);
				dlg.ShowBackButton = true;
				sDlg = dlg;
			}
			sDlg.StartPosition = FormStartPosition.CenterParent;
			sDlg.Text = _resources.GetString("CreateThemeWizard.Step3Title");
			return sDlg;
		}
		/// <summary>
		/// Add Theme to map, called when theme is complete and we're done
		/// </summary>
		private void AddThemeToMap()
		{
			if (this._isFeatureTheme)
			{
				if (this._selectedThemeType == ThemeType.DotDensity ||
					this._selectedThemeType == ThemeType.IndividualValue ||
					this._selectedThemeType == ThemeType.Ranged)
				{
					FeatureStyleModifier fsm = _thm as FeatureStyleModifier;
					FeatureLayer featLayer = (FeatureLayer)this._selectedLayer;
					// Inserting at index 0 puts the new modifier first in the layer's modifier
					// list.
					featLayer.Modifiers.Insert(0, fsm);
				}
				else
				{
				// Object themes are read back from the modify dialog instead of _thm and are added
				// to the map as a new layer under the theme alias.
				ObjectTheme objTheme = null;
				if (this._selectedThemeType == ThemeType.Bar)
					objTheme = ((ModifyBarThemeDlg)_wizforms["ModifyThemeDlg"]).Theme;
				else if (this._selectedThemeType == ThemeType.Pie)
					objTheme = ((ModifyPieThemeDlg)_wizforms["ModifyThemeDlg"]).Theme;
				else if (this._selectedThemeType == ThemeType.GraduatedSymbol)
					objTheme = ((ModifyGradSymbolThemeDlg)_wizforms["ModifyThemeDlg"]).Theme;
				ObjectThemeLayer tLayer = new ObjectThemeLayer(null, _themeAlias, objTheme);
				this._map.Layers.Add(tLayer);
				}
			}
			else	// label theme
			{
				LabelModifier labelModifier = _thm as LabelModifier;
				// Label themes are appended to the selected label source's modifiers, so they come
				// after any existing ones.
				_selectedLabelSource.Modifiers.Append(labelModifier );
			}
		}
		/// <summary>
		/// Clean up! Called by loopForms when user has clicked FINISH or Cancel 
		/// or Destroy called to destroy the wizard.
		/// </summary>
		private void CleanUp()
		{
			StandardDialog sd1 = (StandardDialog)_wizforms["SelectThemeDlg"];
			StandardDialog sd2 = (StandardDialog)_wizforms["SelectTableAndColumnDlg"];
			StandardDialog sd3 = (StandardDialog)_wizforms["SelectTableAndMultiColumnDlg"];
			StandardDialog sd4 = (StandardDialog)_wizforms["SelectLabelThemeTableAndColumnDlg"];
			StandardDialog sd5 = (StandardDialog)_wizforms["ModifyThemeDlg"];
			if (sd1 != null)
				sd1.Dispose();
			if (sd2 != null)
				sd2.Dispose();
			if (sd3 != null)
				sd3.Dispose();
			if (sd4 != null)
				sd4.Dispose();
			if (sd5 != null)
				sd5.Dispose();
			// Clearing the table lets a later run Add its keys again.
			this._wizforms.Clear();
		}

		private void DisposeOldTableAndColDlg()
		{
			StandardDialog oldDlg = (StandardDialog)_wizforms["TableAndColumnDlg"];
			if(oldDlg != null)
				oldDlg.Dispose();
			this._wizforms.Remove("TableAndColumnDlg");

		}

		private void DisposeOldModifyThemeDlg()
		{
			StandardDialog oldDlg = (StandardDialog)_wizforms["ModifyThemeDlg"];
			if (oldDlg != null)
				oldDlg.Dispose();
			this._wizforms.Remove("ModifyThemeDlg");
		}
		/// <summary>
		/// Convert selected columns arraylist to an array of column strings
		/// </summary>
		/// <param name="selectedColumns">Selected columns array list</param>
		/// <returns>list of selected columns to be passed to theme constructor</returns>
		private string[] ConvertToColumnStrings(ArrayList selectedColumns)
		{
			ArrayList tempList = new ArrayList();
			IEnumerator enumerator = selectedColumns.GetEnumerator();

			while (enumerator.MoveNext())
			{
				if (enumerator.Current is ExpressionAddRemoveItem)
				{	
					// its an expression, use the expression
					ExpressionAddRemoveItem eari = (ExpressionAddRemoveItem)enumerator.Current;
					tempList.Add(eari.Expression); 
				}
				else
					tempList.Add(enumerator.Current);
			}
			return (string[])tempList.ToArray(typeof(System.String));
		}

		/// <summary>
		/// Determine which kinds of themable layers are in the map.
		/// </summary>
		private void CheckLayerTypes()
		{
			this._hasFeatureLayers = HasFeatureLayers();
			this._hasLabelLayers = HasLabelLayers();
			if (!(_hasFeatureLayers || _hasLabelLayers))
				throw new ApplicationException(_resources.GetString("CreateThemeWizard.NoThemeLayers"));
		}
		/// <summary>
		/// Determine if there exists at least 1 normal feature layer in map layers collection
		/// </summary>
		/// <returns>true if at least one normal feature layer is in the map</returns>
		private bool HasFeatureLayers()
		{
			bool featLayer = false;
			MapLayerEnumerator enumerator = this._map.Layers.GetMapLayerEnumerator();

			// The loop stops at the first match; only normal feature layers count as themable.
			while (enumerator.MoveNext() && !featLayer)
				if (enumerator.Current is FeatureLayer && 
					((FeatureLayer)enumerator.Current).Type == LayerType.Normal)
					featLayer = true;
			return featLayer;
		}
		/// <summary>
		/// Determine if there exists at least 1 label layer with label sources in map layers collection
		/// </summary>
		/// <returns>true if a label layer with at least one label source is in the map</returns>
		private bool HasLabelLayers()
		{
			bool labelLayer = false;
			MapLayerEnumerator enumerator = this._map.Layers.GetMapLayerEnumerator();

			while (enumerator.MoveNext() && !labelLayer)
				if ((enumerator.Current is LabelLayer))
				{
					// A label layer with no sources cannot take a label theme, so it does not
					// count.
					if (((LabelLayer)enumerator.Current).Sources.Count > 0)
						labelLayer = true;
				}
			return labelLayer;
		}
	}
}
