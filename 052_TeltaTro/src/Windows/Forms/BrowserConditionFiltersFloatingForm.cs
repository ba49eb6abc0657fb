/*
 * Keeps a dockable panel in step with whichever browser document view the window manager reports
 * as active. In that panel the user edits the filter conditions of the first selected data column
 * and sees the conditions set on every column. UpdateView follows the active view and moves the
 * form's filter-change and selection-change subscriptions to it. UpdateControls then rebuilds the
 * summary list, and it reinitializes the condition editor only when the first selected column
 * differs from _selectedColumn, using operators and a validator chosen by column type. Each edit
 * is turned back into filter objects and applied to the view's data while the form's own
 * filter-change handler is detached; a filter change made elsewhere is compared with the editor,
 * and clearing _selectedColumn on a mismatch forces a reload. The toggle check box and the two
 * buttons mirror and execute shared command instances, and callers reach the single form through
 * Instance.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Commands;
using TeltaTro.Browser;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Forms
{
	public class BrowserConditionFiltersFloatingForm : FloatingForm
	{
		/// <summary>
		/// Supplies the active document view and receives this form's registration; the constructor
		/// subscribes to its ActiveDocumentViewChanged event and Dispose removes that subscription.
		/// </summary>
		private IWindowManager _windowManager = null;

		/// <summary>
		/// Browser view whose filter and selection events this form is currently subscribed to;
		/// null when there is no active view or the active view is not a browser document view.
		/// Only UpdateView replaces it, detaching from the old view first.
		/// </summary>
		private TeltaTro.Browser.Windows.Application.IBrowserDocumentView _view = null;

		private TeltaTro.Windows.Controls.ConditionFiltersControl conditionFiltersControl;

		private System.Windows.Forms.Button buttonShowUsingCondition;
		private System.Windows.Forms.Button buttonShowAll;
		private System.Windows.Forms.GroupBox groupBoxColumnFilterConditions;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelSelectedColumnConditions;
		private System.Windows.Forms.Label labelConditions;
		private System.Windows.Forms.ListBox listBoxCurrentConditions;

		/// <summary>
		/// Column the condition editor was last initialized for. UpdateControls rebuilds the editor
		/// only when the first selected column is a different reference, so setting this to null is
		/// how the form forces a reload; otherwise edits in progress are kept.
		/// </summary>
		private TeltaTro.Browser.IBrowserDataColumn _selectedColumn = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox checkBoxToggleShowConditions;


		// singleton object
		private static BrowserConditionFiltersFloatingForm _floatingForm = null;

		public BrowserConditionFiltersFloatingForm(IWindowManager windowManager)
		{
			// Has to run first, because every control field used below is created there.
			InitializeComponent();

			_windowManager = windowManager;
			_windowManager.RegisterFloatingForm(this);

			// dock the form if it is not already docked...
			// - we don't do this in the designer because it messes up the positioning and size of the form ...
			if (!this.DockProperties.Docked)
			{
				// Uses the designer client width, 264 pixels, as the docked width on the right
				// edge.
				this.DockProperties.Dock(DockingStyle.Right, this.ClientSize.Width);
			}

			// Each command is a shared instance: the handler keeps the control's Enabled state in
			// step with later changes, and the next line copies the current state, since no event
			// fires for the value already in place.
			BrowserShowAllRecordsCommand.Instance.EnabledChanged += new EventHandler(ShowAll_Instance_EnabledChanged);
			buttonShowAll.Enabled = BrowserShowAllRecordsCommand.Instance.Enabled;

			BrowserShowFilterCommand.Instance.EnabledChanged += new EventHandler(ShowFilter_Instance_EnabledChanged);
			buttonShowUsingCondition.Enabled = BrowserShowFilterCommand.Instance.Enabled;
			
			// watch for changes
			BrowserToggleShowFilterCommand.Instance.EnabledChanged += new EventHandler(ToggleFilter_Instance_EnabledChanged);
			// CheckChanged drives both the check box's Checked state and its tinted back colour
			// through ToggleFilter_Instance_CheckChanged.
			BrowserToggleShowFilterCommand.Instance.CheckChanged += new EventHandler(ToggleFilter_Instance_CheckChanged);
			checkBoxToggleShowConditions.Enabled = BrowserToggleShowFilterCommand.Instance.Enabled;

			// The editor raises DefaultValue when it asks for a default value text; the handler
			// takes it from the view's current cell or a type-based fallback.
			conditionFiltersControl.DefaultValue += new ConditionFiltersControl.DefaultValueEventHandler(BrowserColumnFilterControl_DefaultValue);

			// watch for visibile state change
			DockProperties.VisibleChanged += new EventHandler(DockProperties_VisibleChanged);

			_windowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);

			// Picks up the view already active at construction time, since the event subscribed
			// above can only report later changes.
			UpdateView();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The commands are static shared instances that outlive this form; handlers left
				// attached would keep the disposed form reachable and let command changes reach
				// its disposed controls.
				BrowserShowAllRecordsCommand.Instance.EnabledChanged -= new EventHandler(ShowAll_Instance_EnabledChanged);
				BrowserShowFilterCommand.Instance.EnabledChanged -= new EventHandler(ShowFilter_Instance_EnabledChanged);		
				BrowserToggleShowFilterCommand.Instance.EnabledChanged -= new EventHandler(ToggleFilter_Instance_EnabledChanged);

				DockProperties.VisibleChanged -= new EventHandler(DockProperties_VisibleChanged);

				_windowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);

				// Detaches from the tracked view's data and selection in the same way UpdateView
				// does when the active view changes.
				if (_view != null)
				{
					_view.BrowserControl.Data.FilterChanged -= new EventHandler(BrowserDocumentView_Data_FilterChanged);
					_view.BrowserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
				}


				if (components != null) 
					components.Dispose();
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
            this.conditionFiltersControl = new TeltaTro.Windows.Controls.ConditionFiltersControl();
            this.buttonShowUsingCondition = new System.Windows.Forms.Button();
            this.buttonShowAll = new System.Windows.Forms.Button();
            this.groupBoxColumnFilterConditions = new System.Windows.Forms.GroupBox();
            this.labelSelectedColumnConditions = new System.Windows.Forms.Label();
            this.labelConditions = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxCurrentConditions = new System.Windows.Forms.ListBox();
            this.checkBoxToggleShowConditions = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // conditionFiltersControl
            // 
            this.conditionFiltersControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.conditionFiltersControl.Location = new System.Drawing.Point(0, 56);
            this.conditionFiltersControl.Name = "conditionFiltersControl";
            this.conditionFiltersControl.Size = new System.Drawing.Size(264, 240);
            this.conditionFiltersControl.TabIndex = 1;
            this.conditionFiltersControl.Modified += new System.EventHandler(this.conditionFiltersControl_Modified);
            // 
            // buttonShowUsingCondition
            // 
            this.buttonShowUsingCondition.Location = new System.Drawing.Point(120, 432);
            this.buttonShowUsingCondition.Name = "buttonShowUsingCondition";
            this.buttonShowUsingCondition.Size = new System.Drawing.Size(136, 23);
            this.buttonShowUsingCondition.TabIndex = 3;
            this.buttonShowUsingCondition.Text = "&Show Using Conditions";
            this.buttonShowUsingCondition.Visible = false;
            this.buttonShowUsingCondition.Click += new System.EventHandler(this.buttonShowUsingCondition_Click);
            // 
            // buttonShowAll
            // 
            this.buttonShowAll.Location = new System.Drawing.Point(152, 432);
            this.buttonShowAll.Name = "buttonShowAll";
            this.buttonShowAll.Size = new System.Drawing.Size(104, 23);
            this.buttonShowAll.TabIndex = 2;
            this.buttonShowAll.Text = "Show All Records";
            this.buttonShowAll.Visible = false;
            this.buttonShowAll.Click += new System.EventHandler(this.buttonShowAll_Click);
            // 
            // groupBoxColumnFilterConditions
            // 
            this.groupBoxColumnFilterConditions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBoxColumnFilterConditions.Location = new System.Drawing.Point(8, 40);
            this.groupBoxColumnFilterConditions.Name = "groupBoxColumnFilterConditions";
            this.groupBoxColumnFilterConditions.Size = new System.Drawing.Size(248, 8);
            this.groupBoxColumnFilterConditions.TabIndex = 4;
            this.groupBoxColumnFilterConditions.TabStop = false;
            // 
            // labelSelectedColumnConditions
            // 
            this.labelSelectedColumnConditions.AutoSize = true;
            this.labelSelectedColumnConditions.Location = new System.Drawing.Point(8, 40);
            this.labelSelectedColumnConditions.Name = "labelSelectedColumnConditions";
            this.labelSelectedColumnConditions.Size = new System.Drawing.Size(163, 16);
            this.labelSelectedColumnConditions.TabIndex = 3;
            this.labelSelectedColumnConditions.Text = "Conditions for Selected Column";
            // 
            // labelConditions
            // 
            this.labelConditions.AutoSize = true;
            this.labelConditions.Location = new System.Drawing.Point(8, 296);
            this.labelConditions.Name = "labelConditions";
            this.labelConditions.Size = new System.Drawing.Size(109, 16);
            this.labelConditions.TabIndex = 5;
            this.labelConditions.Text = "Conditions Summary";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Location = new System.Drawing.Point(8, 296);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 8);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // listBoxCurrentConditions
            // 
            this.listBoxCurrentConditions.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.listBoxCurrentConditions.BackColor = System.Drawing.SystemColors.Control;
            this.listBoxCurrentConditions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxCurrentConditions.HorizontalScrollbar = true;
            this.listBoxCurrentConditions.Location = new System.Drawing.Point(8, 312);
            this.listBoxCurrentConditions.Name = "listBoxCurrentConditions";
            this.listBoxCurrentConditions.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxCurrentConditions.Size = new System.Drawing.Size(248, 104);
            this.listBoxCurrentConditions.TabIndex = 7;
            this.listBoxCurrentConditions.TabStop = false;
            this.listBoxCurrentConditions.UseTabStops = false;
            // 
            // checkBoxToggleShowConditions
            // 
            this.checkBoxToggleShowConditions.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxToggleShowConditions.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBoxToggleShowConditions.Location = new System.Drawing.Point(8, 8);
            this.checkBoxToggleShowConditions.Name = "checkBoxToggleShowConditions";
            this.checkBoxToggleShowConditions.Size = new System.Drawing.Size(192, 24);
            this.checkBoxToggleShowConditions.TabIndex = 8;
            this.checkBoxToggleShowConditions.Text = "&Display Records Using Conditions";
            this.checkBoxToggleShowConditions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxToggleShowConditions.Click += new System.EventHandler(this.toggleShowConditionsCheckBox_Click);
            // 
            // BrowserConditionFiltersFloatingForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(264, 424);
            this.Controls.Add(this.checkBoxToggleShowConditions);
            this.Controls.Add(this.listBoxCurrentConditions);
            this.Controls.Add(this.labelConditions);
            this.Controls.Add(this.labelSelectedColumnConditions);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxColumnFilterConditions);
            this.Controls.Add(this.buttonShowAll);
            this.Controls.Add(this.buttonShowUsingCondition);
            this.Controls.Add(this.conditionFiltersControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(264, 320);
            this.Name = "BrowserConditionFiltersFloatingForm";
            this.Text = "BrowserCustomColumnFilterFloatingForm";
            this.Load += new System.EventHandler(this.BrowserConditionFiltersFloatingForm_Load);
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// These three handlers copy the matching command's Enabled value whenever it changes, so
		/// the controls follow the commands without polling.
		/// </summary>
		private void ShowAll_Instance_EnabledChanged(object sender, EventArgs e)
		{			
			buttonShowAll.Enabled = BrowserShowAllRecordsCommand.Instance.Enabled;
		}

		private void ShowFilter_Instance_EnabledChanged(object sender, EventArgs e)
		{
			buttonShowUsingCondition.Enabled = BrowserShowFilterCommand.Instance.Enabled;
		}

		private void ToggleFilter_Instance_EnabledChanged(object sender, EventArgs e)
		{
			checkBoxToggleShowConditions.Enabled = BrowserToggleShowFilterCommand.Instance.Enabled;
		}

		private void ToggleFilter_Instance_CheckChanged(object sender, EventArgs e)
		{
			// Checked mirrors the command rather than the user's click: the click only executes
			// the command, and the command's CheckChanged brings the resulting state back here.
			checkBoxToggleShowConditions.Checked = BrowserToggleShowFilterCommand.Instance.Checked;
			// While checked, the button is tinted with a blend of the highlight colour into the
			// control colour; otherwise it goes back to the plain control colour.
			checkBoxToggleShowConditions.BackColor = (BrowserToggleShowFilterCommand.Instance.Checked) ?
				BrowserColorUtilities.AlphaBlend(SystemColors.Highlight, SystemColors.Control, 64) :
				SystemColors.Control;
		}

		/// <summary>
		/// Both buttons are hidden in the designer layout; their clicks only forward to the shared
		/// commands.
		/// </summary>
		private void buttonShowUsingCondition_Click(object sender, EventArgs e)
		{
			BrowserShowFilterCommand.Instance.Execute();
		}

		private void buttonShowAll_Click(object sender, EventArgs e)
		{
			BrowserShowAllRecordsCommand.Instance.Execute();
		}

		/// <summary>
		/// Executes the toggle command instead of reading the check box's own state.
		/// </summary>
		private void toggleShowConditionsCheckBox_Click(object sender, EventArgs e)
		{
			BrowserToggleShowFilterCommand.Instance.Execute();
		}

		// used to check activeview and to update controls
		private void UpdateView()
		{
			// track the active document view (multi document interface)...
			if (this._view != this._windowManager.ActiveDocumentView)
			{
				// The comparison above is by reference, so subscriptions move only when the window
				// manager reports a different view object. Handlers are removed from the old view
				// before attaching to the new one; otherwise filter and selection changes in a
				// background document would still refresh this panel.
				if (_view != null)
				{
					_view.BrowserControl.Data.FilterChanged -= new EventHandler(BrowserDocumentView_Data_FilterChanged);
					_view.BrowserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
				}

				// A non-browser active view leaves _view null, which gives the default title here
				// and an empty editor in UpdateControls.
				this._view = this._windowManager.ActiveDocumentView as IBrowserDocumentView;
				if (this._view != null)
				{
					_view.BrowserControl.Data.FilterChanged += new EventHandler(BrowserDocumentView_Data_FilterChanged);
					_view.BrowserControl.Selection.Changed += new BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
					// The title resource is a format string that receives the view's Title; the
					// same text is set on both the form and its docked caption.
					this.DockProperties.Text = this.Text = String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
						"BrowserCustomColumnFilterFloatingForm.Title"), this._view.Title);
				}
				else
				{
					this.DockProperties.Text = this.Text = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
						"BrowserCustomColumnFilterFloatingForm.DefaultTitle");
				}
			}

			// Runs on every call, even when the view did not change.
			UpdateControls();
		}

		private void UpdateControls()
		{
			// -1 stands for no selected column and stays so when there is no view, which sends the
			// code to the clearing branch below.
			int firstSelectedColumn = -1;
			bool isRaster = false;
			if (this._view != null)
			{
				firstSelectedColumn = BrowserOperations.GetFirstSelectedDataColumn(this._view);
				// When the factory returns null, isRaster stays false and the column is handled
				// like any other.
				ITableBrowserData tableBrowserData = BrowserDataFactory.GetTableBrowserData(this._view.BrowserControl.Data);
				if (tableBrowserData != null)
				{
					isRaster = tableBrowserData.Table.TableInfo.IsRaster;
				}
			}

			// The summary is rebuilt on every call, before the editor, and depends on neither
			// selection nor visibility.
			UpdateCurrentFiltersUI();

			// The editor is cleared for a raster table, a hidden panel or no selected data column.
			// Clearing _selectedColumn here means the column is loaded again once the panel shows
			// or a column is selected.
			if (isRaster || !base.Visible || firstSelectedColumn < 0)
			{
				this._selectedColumn = null;
				// A raster table gets its own message; every other clearing case uses the default
				// prompt.
				if (isRaster)
				{
					conditionFiltersControl.Deinitialize(String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
						"BrowserFilter.DefaultSelectStatementSelectedARaster")));
				}
				else
				{
					conditionFiltersControl.Deinitialize(String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
						"BrowserFilter.DefaultSelectStatement")));
				}
			}
			else
			{
				// Indexes the view's columns with the position returned by
				// GetFirstSelectedDataColumn.
				IBrowserDataColumn selectedColumn = this._view.BrowserControl.Data.Columns[firstSelectedColumn];
				// Reselecting the same column leaves the editor untouched, so rows being edited
				// survive selection changes within that column.
				if (this._selectedColumn != selectedColumn)
				{
					this._selectedColumn = selectedColumn;
					string[] filterOperators;
					TeltaTro.Windows.Controls.ITextValidator textValidator = null;
					// Operator lists by type: logical columns and one-character strings get the
					// two equality operators; numbers add the four comparisons, for six;
					// date-times add the six text-match operators to those, for twelve; any other
					// type gets equality plus the six text-match operators, for eight.
					if (BrowserColumnType.IsLogical(this._selectedColumn.Type))
					{
						filterOperators = new string[] {
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Equals"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEqual")
						};
						textValidator = new LogicalValidator();
					}
					else if (BrowserColumnType.IsNumber(this._selectedColumn.Type))
					{
						filterOperators = new string[] {
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Equals"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEqual"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.GreaterThan"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.LessThan"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.GreaterThanOrEqualTo"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.LessThanOrEqualTo"),
						};
						// Decimal columns validate against the column's Decimals count, double and
						// float use the floating validator, and any other numeric type falls to
						// the integer validator.
						if (this._selectedColumn.Type == typeof(decimal))
						{
							textValidator = new DecimalValidator(this._selectedColumn.Decimals);
						}
						else if (this._selectedColumn.Type == typeof(double) || this._selectedColumn.Type == typeof(float))
						{
							textValidator = new DoubleValidator();
						}
						else
						{
							textValidator = new IntegerValidator();
						}
					}
					else if (BrowserColumnType.IsDateTime(this._selectedColumn.Type))
					{
						filterOperators = new string[] {
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Equals"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEqual"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.GreaterThan"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.LessThan"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.GreaterThanOrEqualTo"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.LessThanOrEqualTo"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.BeginsWith"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.EndsWith"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotBeginWith"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEndWith"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Contains"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotContain"),
						};
						textValidator = new StringValidator();
					}
					else if (this._selectedColumn.Type == typeof(String) && this._selectedColumn.Size == 1)
					{
						filterOperators = new string[] {
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Equals"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEqual")
						};
						textValidator = new StringValidator();
					}
					else
					{
						filterOperators = new string[] {
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Equals"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEqual"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.BeginsWith"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.EndsWith"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotBeginWith"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEndWith"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Contains"),
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotContain")
						};
						textValidator = new StringValidator();
					}

					// Reads back the column's current filter so the editor opens with the
					// conditions already applied. The first operator, which is Equals in every
					// list, is passed as the default.
					ArrayList filterValuePairs = new ArrayList();
					ConditionType conditionType = GetColumnFilterUIValues(this._selectedColumn, filterValuePairs);

					// ToArray(typeof(string[])) yields a string[][] with one operator/value pair
					// per displayable condition.
					this.conditionFiltersControl.Initialize(
						textValidator,
						String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.SelectStatement"),
							this._selectedColumn.Alias),
						conditionType,
						filterOperators,
						filterOperators[0],
						filterValuePairs.ToArray(typeof(string[])) as string[][]);
				}
			}
		}

		private void UpdateCurrentFiltersUI()
		{
			// Rebuilds the list from scratch on each call. TopIndex is saved before Clear and
			// restored in the finally block, even if building a line throws, so the list keeps its
			// scroll position; BeginUpdate and EndUpdate hold back repainting while items are
			// replaced.
			System.Windows.Forms.ListBox.ObjectCollection items = listBoxCurrentConditions.Items;
			int topIndex = listBoxCurrentConditions.TopIndex;		
			listBoxCurrentConditions.BeginUpdate();
			try
			{
				items.Clear();
				// Maps each column that has at least one displayable condition to an object[] of
				// {ConditionType, ArrayList of operator/value pairs}; columns with none are left
				// out.
				HybridDictionary hybridDictionary = new HybridDictionary();
				if (this._view != null)
				{					
					IEnumerable columns = this._view.BrowserControl.Data.Columns;
					foreach (IBrowserDataColumn column in columns)
					{
						ArrayList filters = new ArrayList();
						ConditionType filterConditionType = GetColumnFilterUIValues(column, filters);
						if (filters.Count > 0)
						{
							hybridDictionary.Add(column, new object[] {filterConditionType, filters});
						}
					}
				}

				// With no displayable conditions on any column, a single default line is shown
				// instead of the header.
				if (hybridDictionary.Count == 0)
				{
					items.Add(String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
						"BrowserCustomColumnFilterFloatingForm.CurrentConditionsDefault")));
				}
				else
				{
					items.Add(String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
						"BrowserFilter.SelectStatementNoTable")));

					int dictionaryCount = 0;				
					// Worked layout for two columns. Column A has two Or-joined conditions: its
					// first line is indented four spaces, names A and receives the Or word, and
					// its second line is indented eight spaces and ends with " and". Column B has
					// a single condition and gives one four-space line naming B with no suffix,
					// because it is the last entry.
					foreach (DictionaryEntry dictionaryEntry in hybridDictionary)
					{
						IBrowserDataColumn column = dictionaryEntry.Key as IBrowserDataColumn;
						ConditionType conditionType = (ConditionType)(dictionaryEntry.Value as object[])[0];
						ArrayList filterValuePairs = (dictionaryEntry.Value as object[])[1] as ArrayList;
						// Always true here, because only columns with at least one pair were added
						// to the dictionary.
						if (filterValuePairs.Count > 0)
						{
							for (int filterCount=0; filterCount<filterValuePairs.Count; filterCount++)
							{
								string filter;
								// The four branches pick the sentence by position: only pair,
								// first of several, last of several, or middle. Only a column's
								// first line passes the column alias, and only non-last lines pass
								// the localized And or Or word taken from that column's condition
								// type.
								if (filterCount == 0 && filterCount == (filterValuePairs.Count-1))
								{
									filter = "    " + String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
										"BrowserFilter.SentenceSingleOrLastFilterWithColumnAlias"),
										column.Alias,
										(filterValuePairs[filterCount] as string[])[0],
										(filterValuePairs[filterCount] as string[])[1]);

								}
								else if (filterCount == 0)
								{
									filter = "    " + String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
										"BrowserFilter.SentenceMultipleFiltersWithColumnAlias"),
										column.Alias,
										(filterValuePairs[filterCount] as string[])[0],
										(filterValuePairs[filterCount] as string[])[1],
										(conditionType == ConditionType.And) ? TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.And") : TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Or"));
								}
								else if (filterCount == (filterValuePairs.Count - 1))
								{
									filter = "        " + String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
										"BrowserFilter.SentenceSingleOrLastFilter"),
										(filterValuePairs[filterCount] as string[])[0],
										(filterValuePairs[filterCount] as string[])[1]);
								}
								else
								{
									filter = "        " + String.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString(
										"BrowserFilter.SentenceMultipleFilters"),
										(filterValuePairs[filterCount] as string[])[0],
										(filterValuePairs[filterCount] as string[])[1],
										(conditionType == ConditionType.And) ? TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.And") : TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Or"));
								}

								// Columns are joined by a literal " and" appended to each column's
								// last line, except after the final column.
								if ((filterCount == (filterValuePairs.Count - 1)) &&
									(dictionaryCount < (hybridDictionary.Count - 1)))
								{
									filter += " and";
								}

								items.Add(filter);
							}
						}

						dictionaryCount++;
					}
				}
			}
			finally
			{
				listBoxCurrentConditions.TopIndex = topIndex;
				listBoxCurrentConditions.EndUpdate();
			}
		}

		// returns string[2] - {filterOperator, filterValue}, or null if not commonly displayable in filter
		private string[] GetColumnFilterUIValue(IBrowserDataFilter filter)
		{
			// Unwraps at most one BrowserDataFilterNot, then tests the inner filter against the
			// known column filter types in order and returns the first match as {localized
			// operator, Value.ToString()}. A null filter, or one that is not a column filter of
			// these types, yields null and is left out of both the editor and the summary.
			BrowserDataFilterNot not = filter as BrowserDataFilterNot;
			IBrowserDataFilterColumn filterColumn = null;
			if (not != null)
			{
				filterColumn = not.Filter as IBrowserDataFilterColumn;
			}
			else
			{
				filterColumn = filter as IBrowserDataFilterColumn;
			}

			if (filterColumn != null)
			{
				BrowserDataFilterColumnEquals equals = filterColumn as BrowserDataFilterColumnEquals;
				BrowserDataFilterColumnNotEqual notEqual = filterColumn as BrowserDataFilterColumnNotEqual;
				BrowserDataFilterColumnGreaterThan greaterThan = filterColumn as BrowserDataFilterColumnGreaterThan;
				BrowserDataFilterColumnLessThan lessThan = filterColumn as BrowserDataFilterColumnLessThan;
				BrowserDataFilterColumnGreaterThanOrEqualTo greaterThanOrEqualTo = filterColumn as BrowserDataFilterColumnGreaterThanOrEqualTo;
				BrowserDataFilterColumnLessThanOrEqualTo lessThanOrEqualTo = filterColumn as BrowserDataFilterColumnLessThanOrEqualTo;
				BrowserDataFilterColumnBeginsWith beginsWith = filterColumn as BrowserDataFilterColumnBeginsWith;
				BrowserDataFilterColumnEndsWith endsWith = filterColumn as BrowserDataFilterColumnEndsWith;
				BrowserDataFilterColumnContains contains = filterColumn as BrowserDataFilterColumnContains;
				BrowserDataFilterColumnBeginsWithDateTime beginsWithDateTime = filterColumn as BrowserDataFilterColumnBeginsWithDateTime;
				BrowserDataFilterColumnEndsWithDateTime endsWithDateTime = filterColumn as BrowserDataFilterColumnEndsWithDateTime;
				BrowserDataFilterColumnContainsDateTime containsDateTime = filterColumn as BrowserDataFilterColumnContainsDateTime;

				if (equals != null)
				{
					return new string[] {
						TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Equals"),
						equals.Value.ToString()};
				}
				else if (notEqual != null)
				{
					return new string[] {
						TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEqual"),
						notEqual.Value.ToString()};
				}
				else if (greaterThan != null)
				{
					return new string[] {
						TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.GreaterThan"),
						greaterThan.Value.ToString()};
				}
				else if (lessThan != null)
				{
					return new string[] {
						TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.LessThan"),
						lessThan.Value.ToString()};
				}
				else if (greaterThanOrEqualTo != null)
				{
					return new string[] {
						TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.GreaterThanOrEqualTo"),
						greaterThanOrEqualTo.Value.ToString()};
				}
				else if (lessThanOrEqualTo != null)
				{
					return new string[] {
						TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.LessThanOrEqualTo"),
						lessThanOrEqualTo.Value.ToString()};
				}
				else if (beginsWith != null)
				{
					// For the text-match types the Not wrapper selects the negated label; for
					// example, a Not around a BeginsWith filter returns the DoesNotBeginWith label
					// with the same value. The date-time variants below map to the same labels as
					// the plain ones.
					return new string[] {
						(not != null) ? 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotBeginWith") : 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.BeginsWith"),
						beginsWith.Value.ToString()};
				}
				else if (endsWith != null)
				{
					return new string[] {
						(not != null) ? 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEndWith") : 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.EndsWith"),
						endsWith.Value.ToString()};
				}
				else if (contains != null)
				{
					return new string[] {
						(not != null) ? 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotContain") : 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Contains"),
						contains.Value.ToString()};
				}
				else if (beginsWithDateTime != null)
				{
					return new string[] {
						(not != null) ? 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotBeginWith") : 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.BeginsWith"),
						beginsWithDateTime.Value.ToString()};
				}
				else if (endsWithDateTime != null)
				{
					return new string[] {
						(not != null) ? 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEndWith") : 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.EndsWith"),
						endsWithDateTime.Value.ToString()};
				}
				else if (containsDateTime != null)
				{
					return new string[] {
						(not != null) ? 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotContain") : 
							TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Contains"),
						containsDateTime.Value.ToString()};
				}
			}

			return null;
		}

		// returns (condition type, string[2] - {filterOperator, filterValue}, or null if not commonly displayable in filter)
		private ConditionType GetColumnFilterUIValues(IBrowserDataColumn column, ArrayList filters)
		{
			// Appends displayable pairs to the caller's list and returns how they are joined. A
			// column filter that is not conditional counts as And, so a single condition or no
			// filter reports And. Needs _view to be set, because the column filter is looked up in
			// the view's current data filter.
			ConditionType conditionType = ConditionType.And;
			IBrowserDataFilter filter = BrowserFilterOperations.GetColumnFilter(
				column.Alias, _view.BrowserControl.Data.Filter);
			IBrowserDataFilterConditional conditionalFilter = filter as IBrowserDataFilterConditional;
			if (conditionalFilter != null)
			{
				// Any conditional filter other than BrowserDataFilterAnd is reported as Or.
				conditionType = (conditionalFilter is BrowserDataFilterAnd) ? ConditionType.And : ConditionType.Or;
				// Children that GetColumnFilterUIValue cannot display are skipped, so the list can
				// be shorter than conditionalFilter.Filters.
				foreach (IBrowserDataFilter browserDataFilter in conditionalFilter.Filters)
				{
					string[] filterValue = GetColumnFilterUIValue(browserDataFilter);
					if (filterValue != null)
					{
						filters.Add(filterValue);
					}
				}
			}
			else
			{
				string[] filterValue = GetColumnFilterUIValue(filter);
				if (filterValue != null)
				{
					filters.Add(filterValue);
				}
			}

			return conditionType;
		}

		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			// update controls on active document change...
			UpdateView();
		}

		/// <summary>
		/// A selection change can alter the first selected column, which UpdateControls compares
		/// against _selectedColumn.
		/// </summary>
		private void BrowserControl_Selection_Changed(object sender, TeltaTro.Windows.Controls.BrowserSelectionChangedEventArgs e)
		{
			// update on browser selection
			UpdateControls();
		}

		// watch for the docked form's visibility changing...
		private void DockProperties_VisibleChanged(object sender, EventArgs e)
		{
			// Showing or hiding the docked panel matters because UpdateControls clears the editor
			// while the form is not visible.
			UpdateControls();
		}

		/// <summary>
		/// The current culture's short date pattern with every upper-case M changed to lower-case;
		/// for example, "M/d/yyyy" becomes "m/d/yyyy". It is passed to the date-time text-match
		/// filters built below.
		/// </summary>
		private string ShortDateDataAccessPattern
		{
            get
            {
                string pattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

                return pattern.Replace('M', 'm');
            }
		}

		private IBrowserDataFilter[] GetSelectedColumnFiltersFromUI()
		{
			// Builds one filter per editor row, in row order. Operators are recognized by
			// comparing the row's text with the same localized resource strings used to build the
			// operator lists, so a label that matches none of them leaves its array slot null.
			IBrowserDataFilter[] colFilters = new IBrowserDataFilter[conditionFiltersControl.ConditionValueCount];
			for (int filterCount = 0; filterCount < (conditionFiltersControl.ConditionValueCount); filterCount++)
			{
				string selectedFilterOperator;
				string selectedFilterValue;
				conditionFiltersControl.GetConditionValue(filterCount, out selectedFilterOperator, out selectedFilterValue);

				if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Equals"))
				{
					colFilters[filterCount] = new BrowserDataFilterColumnEquals(_selectedColumn.Alias, selectedFilterValue);
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEqual"))
				{
					colFilters[filterCount] = new BrowserDataFilterColumnNotEqual(_selectedColumn.Alias, selectedFilterValue);
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.BeginsWith"))
				{
					// BeginsWith, EndsWith, Contains and their negations use the date-time
					// variants with ShortDateDataAccessPattern on date-time columns. Negated forms
					// wrap the positive filter in BrowserDataFilterNot, the same shape
					// GetColumnFilterUIValue unwraps.
					if (BrowserColumnType.IsDateTime(this._selectedColumn.Type))
					{
						colFilters[filterCount] = new BrowserDataFilterColumnBeginsWithDateTime(
							_selectedColumn.Alias, ShortDateDataAccessPattern, selectedFilterValue);
					}
					else
					{
						colFilters[filterCount] = new BrowserDataFilterColumnBeginsWith(
							_selectedColumn.Alias, selectedFilterValue);
					}
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.EndsWith"))
				{
					if (BrowserColumnType.IsDateTime(this._selectedColumn.Type))
					{
						colFilters[filterCount] = new BrowserDataFilterColumnEndsWithDateTime(
							_selectedColumn.Alias, ShortDateDataAccessPattern, selectedFilterValue);
					}
					else
					{
						colFilters[filterCount] = new BrowserDataFilterColumnEndsWith(
							_selectedColumn.Alias, selectedFilterValue);
					}
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotBeginWith"))
				{
					if (BrowserColumnType.IsDateTime(this._selectedColumn.Type))
					{
						colFilters[filterCount] = new BrowserDataFilterNot(new BrowserDataFilterColumnBeginsWithDateTime(
							_selectedColumn.Alias, ShortDateDataAccessPattern, selectedFilterValue));
					}
					else
					{
						colFilters[filterCount] = new BrowserDataFilterNot(new BrowserDataFilterColumnBeginsWith(
							_selectedColumn.Alias, selectedFilterValue));
					}
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotEndWith"))
				{
					if (BrowserColumnType.IsDateTime(this._selectedColumn.Type))
					{
						colFilters[filterCount] = new BrowserDataFilterNot(new BrowserDataFilterColumnEndsWithDateTime(
							_selectedColumn.Alias, ShortDateDataAccessPattern, selectedFilterValue));
					}
					else
					{
						colFilters[filterCount] = new BrowserDataFilterNot(new BrowserDataFilterColumnEndsWith(
							_selectedColumn.Alias, selectedFilterValue));
					}
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Contains"))
				{
					if (BrowserColumnType.IsDateTime(this._selectedColumn.Type))
					{
						colFilters[filterCount] = new BrowserDataFilterColumnContainsDateTime(
							_selectedColumn.Alias, ShortDateDataAccessPattern, selectedFilterValue);
					}
					else
					{
						colFilters[filterCount] = new BrowserDataFilterColumnContains(
							_selectedColumn.Alias, selectedFilterValue);
					}
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.DoesNotContain"))
				{
					if (BrowserColumnType.IsDateTime(this._selectedColumn.Type))
					{
						colFilters[filterCount] = new BrowserDataFilterNot(new BrowserDataFilterColumnContainsDateTime(
							_selectedColumn.Alias, ShortDateDataAccessPattern, selectedFilterValue));
					}
					else
					{
						colFilters[filterCount] = new BrowserDataFilterNot(new BrowserDataFilterColumnContains(
							_selectedColumn.Alias, selectedFilterValue));
					}
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.GreaterThan"))
				{
					// The comparison operators take the value text as typed; no per-type
					// conversion happens here.
					colFilters[filterCount] = new BrowserDataFilterColumnGreaterThan(
						_selectedColumn.Alias, selectedFilterValue);
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.LessThan"))
				{
					colFilters[filterCount] = new BrowserDataFilterColumnLessThan(
						_selectedColumn.Alias, selectedFilterValue);
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.GreaterThanOrEqualTo"))
				{
					colFilters[filterCount] = new BrowserDataFilterColumnGreaterThanOrEqualTo(
						_selectedColumn.Alias, selectedFilterValue);
				}
				else if (selectedFilterOperator == TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.LessThanOrEqualTo"))
				{
					colFilters[filterCount] = new BrowserDataFilterColumnLessThanOrEqualTo(
						_selectedColumn.Alias, selectedFilterValue);
				}
			}
			
			return colFilters;
		}

		private void conditionFiltersControl_Modified(object sender, EventArgs e)
		{
			IBrowserDataFilter filter = null;
			// Zero rows give a null filter, one row is used directly without a conditional
			// wrapper, and two or more are combined with And or Or according to the editor's
			// condition type.
			IBrowserDataFilter[] colFilters = GetSelectedColumnFiltersFromUI();
			if (colFilters.Length > 0)
			{
				if (colFilters.Length > 1)
				{
					if (conditionFiltersControl.ConditionType == ConditionType.And)
					{
						filter = new BrowserDataFilterAnd(colFilters);
					}
					else
					{
						filter = new BrowserDataFilterOr(colFilters);
					}
				}
				else
				{
					filter = colFilters[0];
				}
			}
			
			// The form's own handler is detached while applying, so this change does not run
			// BrowserDocumentView_Data_FilterChanged, which could clear _selectedColumn and reload
			// the editor in the middle of an edit. The finally block reattaches it even if
			// applying throws.
			_view.BrowserControl.Data.FilterChanged -= new EventHandler(BrowserDocumentView_Data_FilterChanged);
			try
			{
				BrowserFilterOperations.ApplyColumnFilter(this._selectedColumn.Alias, filter, _view);
			}
			finally
			{
				_view.BrowserControl.Data.FilterChanged += new EventHandler(BrowserDocumentView_Data_FilterChanged);
			}

			// Refreshed here directly, because the detached handler did not run for this change.
			UpdateCurrentFiltersUI();
		}

		/// <summary>
		/// Only the first call creates the form; later calls return the same instance, and their
		/// windowManager argument is not used.
		/// </summary>
		public static BrowserConditionFiltersFloatingForm Instance(IWindowManager windowManager)
		{
            
			// return singleton
			if (_floatingForm == null)
			{
                _floatingForm = new BrowserConditionFiltersFloatingForm(windowManager);
			}

			return _floatingForm;
		}

		public void ActivateAndShow(bool addCondition)
		{
			// Works through the static instance; Visible is set only when the panel is hidden, so
			// an already open panel is just brought forward.
			if (!_floatingForm.DockProperties.Visible)
			{
				_floatingForm.DockProperties.Visible = true;
			}

			_floatingForm.Activate();

			if (addCondition)
			{
				conditionFiltersControl.AddCondition();
			}
		}

		private void BrowserColumnFilterControl_DefaultValue(object sender, ConditionFiltersControl.DefaultValueEventArgs e)
		{
			// The default text is picked in order: the selected column's value in the current
			// cell's row, then its value in the first row, then a type-based fallback (the "True"
			// resource for logical, 0 for numbers, the current time for date-times), and otherwise
			// an empty string.
			object o = "";

			// CurrentCell.Top is treated as 1-based: valid rows are 1 to Rows.Count, and the data
			// row read is Top - 1. With 5 rows, a Top of 5 reads row index 4, while a Top of 0
			// falls through to the first row.
			if (_view.BrowserControl.CurrentCell != null && 
				_view.BrowserControl.CurrentCell.Top > 0 && 
				_view.BrowserControl.CurrentCell.Top <= _view.BrowserControl.Data.Rows.Count)
			{
				o = _view.BrowserControl.Data.Rows[
					_view.BrowserControl.CurrentCell.Top-1,
					_view.BrowserControl.Data.Columns.IndexOf(_selectedColumn)];
			}
			else if (_view.BrowserControl.Data.Rows.Count > 0)
			{
				o = _view.BrowserControl.Data.Rows[
					0,
					_view.BrowserControl.Data.Columns.IndexOf(_selectedColumn)];
			}
			else if (BrowserColumnType.IsLogical(_selectedColumn.Type))
			{
				o = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True");
			}
			else if (BrowserColumnType.IsNumber(_selectedColumn.Type))
			{
				o = 0;
			}
			else if (BrowserColumnType.IsDateTime(_selectedColumn.Type))
			{
				o = DateTime.Now;
			}

			// Any DateTime, whether read from a row or taken from the fallback, is cut to its date
			// and formatted with the current culture's short date pattern, so the time of day is
			// dropped.
			if (o is DateTime)
			{
				// return short date for dates...
				e.DefaultValue = ((DateTime)o).Date.ToString("d");
			}
			else
			{
				e.DefaultValue = o.ToString();
			}	
		}

		private void BrowserDocumentView_Data_FilterChanged(object sender, EventArgs e)
		{
			// Checks whether the new data filter still matches what the editor shows for
			// _selectedColumn. The condition type, the pair count and each operator/value pair
			// must all agree; any difference clears _selectedColumn so UpdateControls reloads the
			// editor. For example, if the editor holds two rows and the new filter yields one
			// pair, the counts differ and the editor reloads.
			if (this._selectedColumn != null)
			{
				ArrayList filterValuePairs = new ArrayList();
				ConditionType conditionType = GetColumnFilterUIValues(this._selectedColumn, filterValuePairs);
				if (conditionType != conditionFiltersControl.ConditionType ||
					filterValuePairs.Count != conditionFiltersControl.ConditionValueCount)
				{
					this._selectedColumn = null;
				}
				else
				{
					int i = 0;
					// Stops at the first row whose operator or value text differs; reaching the
					// end means every row matched.
					while (i < filterValuePairs.Count)
					{
						string filterOperator;
						string filterValue;
						conditionFiltersControl.GetConditionValue(i, out filterOperator, out filterValue);
						if ((filterValuePairs[i] as string[])[0] != filterOperator ||
							(filterValuePairs[i] as string[])[1] != filterValue)
						{
							break;
						}
						i++;
					}
					if (i != filterValuePairs.Count)
					{
						this._selectedColumn = null;
					}
				}
			}
			// Always runs, so the summary list is refreshed after any filter change, matched or
			// not.
			UpdateControls();
		}

		private void BrowserConditionFiltersFloatingForm_Load(object sender, System.EventArgs e)
		{
			// Works on a clone, so MakeTransparent changes only this copy and not the bitmap
			// handed out by the resource manager.
			System.Drawing.Bitmap image = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetBitmap("TBFilter").Clone() as Bitmap;
			image.MakeTransparent(); //Just to make sure we get a transparent mask. 
			// The filter image sits on the left of the toggle button, opposite its right-aligned
			// text.
			this.checkBoxToggleShowConditions.Image = image;
			this.checkBoxToggleShowConditions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;		
		}
	}
}
