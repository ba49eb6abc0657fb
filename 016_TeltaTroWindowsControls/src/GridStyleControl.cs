/*
 * Edits a copy of a grid style through a panel of controls. The inflection count, the inflection
 * method and the rounding step feed a GridInflectionCalculator, and its recalculated inflections
 * are written back into the copied style. After each change, UpdateDataGrid rebuilds the table of
 * colour, value and percentage rows. UpdateColorBar then rebuilds the brush and rectangle lists
 * that PaintColorBar draws into the side panel. Colour and value edits are written to both the
 * style's inflections and the calculator's. The chosen method and rounding step can be read back
 * through CustomProperties and passed to the constructor to restore them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Styles;
using TeltaTro.Engine;

using TeltaTro.Raster;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Control used to specify a Grid Style.
	/// </summary>
	public partial class GridStyleControl : System.Windows.Forms.UserControl
	{


		/// <summary>
		/// Produces inflection values and percentages for a given method and count; its Method,
		/// Rounding, Inflections and InflectionPercentages are read throughout to keep the combo
		/// boxes, grid and colour bar in step.
		/// </summary>
		private TeltaTro.Raster.GridInflectionCalculator _calculator;
		private GridStyle _gridStyle = null;
		/// <summary>
		/// _brushes and _rectangles are parallel lists where entry i of each forms one band of the
		/// colour bar; UpdateColorBar fills them and PaintColorBar draws them.
		/// </summary>
		private ArrayList _brushes = new ArrayList();
		private ArrayList _rectangles = new ArrayList();

		/// <summary>
		/// The working copy made in the constructor, holding the edited result rather than the
		/// style that was passed in.
		/// </summary>
		public GridStyle GridStyle
		{
			get
			{
				return _gridStyle;
			}
		}

		/// <summary>
		/// Writes the calculator's method as a string under "method" and, only when rounding is on,
		/// RoundBy under "rounding"; these are the same keys the constructor reads, and a method
		/// matching none of the four leaves "method" unset.
		/// </summary>
		public CustomProperties CustomProperties
		{
			get
			{
				CustomProperties cp = new CustomProperties();
				if (_calculator.Method == TeltaTro.Raster.InflectionMethod.EqualCell)
					cp["method"] = "EqualCell";
				else if (_calculator.Method == TeltaTro.Raster.InflectionMethod.EqualValue)
					cp["method"] = "EqualValue";
				else if (_calculator.Method == TeltaTro.Raster.InflectionMethod.CustomCell)
					cp["method"] = "CustomCell";
				else if (_calculator.Method == TeltaTro.Raster.InflectionMethod.CustomValue)
					cp["method"] = "CustomValue";
				if (_calculator.Rounding)
					cp["rounding"] = _calculator.RoundBy;
				return cp;
			}
		}

		/// <summary>
		/// Passes null custom properties, so the control starts with CustomValue and a RoundBy of
		/// 0.0.
		/// </summary>
		public GridStyleControl(TableInfoGrid tableInfoGrid, GridStyle style)
			: this(tableInfoGrid, style, null)
		{
		}

		public GridStyleControl(TableInfoGrid tableInfoGrid, GridStyle style, CustomProperties customProperties)
		{
			// A null argument is replaced by an empty set so the ContainsKey checks below need no
			// null test.
			if (customProperties == null)
				customProperties = new CustomProperties();
			InitializeComponent();
			color.ReadOnly = true;
			
			// Edits happen on a clone; the edited style is exposed through GridStyle.
			_gridStyle = (GridStyle)style.Clone();
			_gridStyle.SetApplyAll();
			InflectionMethod method = InflectionMethod.CustomValue;
			System.ComponentModel.ComponentResourceManager resources;

			// if the requested style has no inflections, then we need to grab those from the table itself
			if(_gridStyle.Inflections.Length == 0)
			{
				// A style without inflections takes them from the first MI_STYLE row of the table.
				TeltaTro.Styles.GridStyle theTableDefaultGridStyle = GetGridStyle(tableInfoGrid.Table);
				_gridStyle.Inflections = theTableDefaultGridStyle.Inflections;
			}
			_calculator = new GridInflectionCalculator(tableInfoGrid, _gridStyle.Inflections);
            
            // The suffix test ignores case, so paths ending in "GRD" or "grc" also disable relief
            // shading.
            if (tableInfoGrid.DataPath.EndsWith("grc", true, null) || tableInfoGrid.DataPath.EndsWith("grd", true, null))
            {
                reliefShadingCheckBox1.Enabled = false;
                reliefShadingBox.Enabled = false;
            }

			// The stored "rounding" entry must be a boxed double, because the cast unboxes it and
			// any other type throws.
			if(customProperties.ContainsKey("rounding"))
				_calculator.RoundBy = (double)customProperties["rounding"];
			else
				_calculator.RoundBy = 0.0;
			// Default when no method is given: values are editable and percentages are read-only.
			method = TeltaTro.Raster.InflectionMethod.CustomValue;
			percentage.ReadOnly = true;
			value.ReadOnly = false;
			if (customProperties.ContainsKey("method"))
			{
				if ((string)customProperties["method"] == "EqualCell")
				{
					method = InflectionMethod.EqualCell;
					percentage.ReadOnly = false;
					value.ReadOnly = true;
				}
				else if ((string)customProperties["method"] == "EqualValue")
				{
					method = InflectionMethod.EqualValue;
					percentage.ReadOnly = true;
					value.ReadOnly = false;
				}
				else if ((string)customProperties["method"] == "CustomCell")
				{
					method = InflectionMethod.CustomCell;
					percentage.ReadOnly = false;
					value.ReadOnly = true;
					// CustomCell overwrites the calculator's values with its percentages before
					// the Calculate call below.
					MoveCalculatorPercentsToValues();
				}
				else if ((string)customProperties["method"] == "CustomValue")
				{
					method = InflectionMethod.CustomValue;
					percentage.ReadOnly = true;
					value.ReadOnly = false;
				}

				// An unrecognised method string keeps CustomValue but still recalculates with the
				// current inflection count.
				_calculator.Calculate(method, _calculator.InflectionCount);
			}

			// Handlers are detached so that setting SelectedIndex below does not trigger
			// recalculation; they are reattached once the controls are set.
			this.inflectionsComboBox2.SelectedIndexChanged -= new System.EventHandler(this.inflectionComboBox_SelectedIndexChanged);
			this.methodComboBox1.SelectedIndexChanged -= new System.EventHandler(this.methodComboBox_SelectedIndexChanged);
			this.roundComboBox3.SelectedIndexChanged -= new System.EventHandler(this.roundComboBox_SelectedIndexChanged);
			
			rasterStyleControl1.RasterStyle = _gridStyle;
			// The combo index is the inflection count minus 2, so 5 inflections select index 3;
			// the fifteen listed items cover counts 2 to 16.
			inflectionsComboBox2.SelectedIndex = _gridStyle.Inflections.Length - 2;	
			reliefShadingCheckBox1.Checked = _gridStyle.DisplayHillshade;		

			UpdateMethodControl();
			UpdateRoundingControl();
			UpdateDataGrid();

			this.inflectionsComboBox2.SelectedIndexChanged += new System.EventHandler(this.inflectionComboBox_SelectedIndexChanged);
			this.methodComboBox1.SelectedIndexChanged += new System.EventHandler(this.methodComboBox_SelectedIndexChanged);
			this.roundComboBox3.SelectedIndexChanged += new System.EventHandler(this.roundComboBox_SelectedIndexChanged);

            // Each label appends a data limit in N4 format to its resource text, so 12.5 shows as
            // 12.5000.
            resources = new System.ComponentModel.ComponentResourceManager(typeof(GridStyleControl));
            this.maxLabel7.Text = resources.GetString("maxLabel7.Text") + " " + _calculator.MaxDataValue.ToString("N4");
            this.minLabel8.Text = resources.GetString("minLabel8.Text") + " " + _calculator.MinDataValue.ToString("N4");
		}

		/// <summary>
		/// Takes a TeltaTro Table and extracts the GridStyle from it
		/// </summary>
		/// <param name="table">table to extract grid style from</param>
		/// <returns>Grid Style from dataset</returns>
		private GridStyle GetGridStyle(Table table)
		{
			// Returns the style in the first row of the MI_STYLE column, or null if there are no
			// rows or that style is not a GridStyle.
			GridStyle gridStyle = null;;
			using (MIDataReader rdr = table.ExecuteReader("MI_STYLE"))
			{
				if (rdr.Read())
					gridStyle = rdr.GetStyle(0) as GridStyle;
				rdr.Close();
			}
			return gridStyle;
		}

		/// <summary>
		/// Sets the method combo and the editable column from the calculator's method: cell methods
		/// make percentages editable and value methods make values editable. Setting SelectedIndex
		/// fires methodComboBox_SelectedIndexChanged when the handler is attached and the index
		/// changes.
		/// </summary>
		private void UpdateMethodControl()
		{
			switch (_calculator.Method)
			{
				case InflectionMethod.EqualCell:
					methodComboBox1.SelectedIndex = 0;
					percentage.ReadOnly = false;
					value.ReadOnly = true;
					break;
				case InflectionMethod.EqualValue:
					methodComboBox1.SelectedIndex = 1;
					percentage.ReadOnly = true;
					value.ReadOnly = false;
					break;
				case InflectionMethod.CustomCell:
					methodComboBox1.SelectedIndex = 2;
					percentage.ReadOnly = false;
					value.ReadOnly = true;
					break;
				case InflectionMethod.CustomValue:
					methodComboBox1.SelectedIndex = 3;
					percentage.ReadOnly = true;
					value.ReadOnly = false;
					break;
			}
		}

		/// <summary>
		/// Rounding maps to combo index log10(RoundBy) + 6, so RoundBy 100 gives 2 + 6 = 8; index 0
		/// is used when rounding is off.
		/// </summary>
		private void UpdateRoundingControl() 
		{
			if(_calculator.Rounding)
			{
				roundComboBox3.SelectedIndex = (int)Math.Log10(_calculator.RoundBy) + 6;
			}
			else
			{
				roundComboBox3.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Switching to CustomCell from any method except EqualCell first overwrites the
		/// calculator's values with its percentages.
		/// </summary>
		private void methodComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			InflectionMethod method = GetInflectionMethod();
			if(method == InflectionMethod.CustomCell && _calculator.Method != InflectionMethod.EqualCell)
				MoveCalculatorPercentsToValues();

			// The inflections returned by Calculate replace the style's, keeping the current
			// count.
			_gridStyle.Inflections = _calculator.Calculate(method, _gridStyle.Inflections.Length);
			if (method == TeltaTro.Raster.InflectionMethod.CustomValue ||
				method == TeltaTro.Raster.InflectionMethod.EqualValue)
			{
				percentage.ReadOnly = true;
				value.ReadOnly = false;
			}
			else
			{
				percentage.ReadOnly = false;
				value.ReadOnly = true;
			}
			UpdateDataGrid();
		}

		/// <summary>
		/// The index order matches UpdateMethodControl; any other index, including -1, yields
		/// CustomValue.
		/// </summary>
		private InflectionMethod GetInflectionMethod()
		{
			int selectedItem = methodComboBox1.SelectedIndex;
			if (selectedItem == 0)
				return InflectionMethod.EqualCell;
			if (selectedItem == 1)
				return InflectionMethod.EqualValue;
			if (selectedItem == 2)
				return InflectionMethod.CustomCell;
			return InflectionMethod.CustomValue;
		}

		private void inflectionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Inverse of the constructor mapping: index 3 requests 5 inflections.
			int selectedItem = inflectionsComboBox2.SelectedIndex + 2;
			_gridStyle.Inflections = _calculator.Calculate(_calculator.Method, selectedItem);			
			UpdateDataGrid();
		}

		private void roundComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Inverse of UpdateRoundingControl: index 4 gives 10^-2 = 0.01 and index 8 gives 100.
			_calculator.RoundBy = Math.Pow(10.0, roundComboBox3.SelectedIndex - 6);
			_gridStyle.Inflections = _calculator.Calculate(_calculator.Method, _gridStyle.Inflections.Length);
			UpdateDataGrid();			
		}

		private void hillshadeCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			_gridStyle.DisplayHillshade = reliefShadingCheckBox1.Checked;
		}

		/// <summary>
		/// Only cells in the colour column are handled; header clicks arrive with RowIndex -1 and
		/// are ignored. The grid is rebuilt even when the dialog is cancelled.
		/// </summary>
		private void dataGridView1_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 0 && e.RowIndex >= 0)
			{
				DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
				ColorDialog dialog = new ColorDialog();
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					_gridStyle.Inflections[e.RowIndex].Color = dialog.Color;
					_calculator.Inflections[e.RowIndex].Color = dialog.Color;
				}
				UpdateDataGrid();
			}
		}

		/// <summary>
		/// Column 1 holds values and column 2 holds percentages; each column has its own edit path.
		/// </summary>
		private void dataGridView1_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 1)
			{
				DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
				// Starting from the current value means a failed parse, or a cell-based method,
				// writes the old value back.
				double newValue = _gridStyle.Inflections[e.RowIndex].Value;
				try
				{
					// Typed values are accepted only under value methods; the method then switches
					// to its custom variant, and parse exceptions are swallowed.
					if (GetInflectionMethod() != InflectionMethod.CustomCell && GetInflectionMethod() != InflectionMethod.EqualCell)
					{
						newValue = Double.Parse((String)cell.Value);
						ChangeMethodToCustom();
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					// Both inflection arrays get the value, the calculator recalculates, and only
					// this row's value and percentage cells are refreshed.
					_gridStyle.Inflections[e.RowIndex].Value = newValue;
					_calculator.Inflections[e.RowIndex].Value = newValue;
					_calculator.Calculate(GetInflectionMethod(), _calculator.InflectionCount);
					dataGridView1.Rows[e.RowIndex].Cells[1].Value = newValue;
					dataGridView1.Rows[e.RowIndex].Cells[2].Value = 
						_calculator.InflectionPercentages[e.RowIndex];
				}
			}
			if (e.ColumnIndex == 2)
			{
				DataGridViewTextBoxCell cell = 
					(DataGridViewTextBoxCell)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
				// Starts from the current percentage, which is written back into the cell if
				// parsing fails.
				double newValue = _calculator.InflectionPercentages[e.RowIndex];
				try
				{
					if (GetInflectionMethod() == InflectionMethod.CustomCell || GetInflectionMethod() == InflectionMethod.EqualCell)
					{
						newValue = Double.Parse((String)cell.Value);
						ChangeMethodToCustom();
					}
				}
				catch (Exception)
				{
					dataGridView1.Rows[e.RowIndex].Cells[2].Value = newValue;
				}
				finally
				{
					// The calculator's values are replaced by its percentages, the edited row's
					// value is set to the new percentage, and the recalculated inflections become
					// the style's.
					MoveCalculatorPercentsToValues();
					_calculator.Inflections[e.RowIndex].Value = newValue;
					_gridStyle.Inflections = _calculator.Calculate(GetInflectionMethod(), _calculator.InflectionCount);
					dataGridView1.Rows[e.RowIndex].Cells[1].Value = _calculator.Inflections[e.RowIndex].Value;
				}
			}
			// Clears any text typed into a colour cell, so that cell shows only its back colour.
			if (e.ColumnIndex == 0)
				dataGridView1.Rows[e.RowIndex].Cells[0].Value = "";
			UpdateColorBar();
		}

		/// <summary>
		/// EqualValue and CustomValue become CustomValue, while the cell methods become CustomCell
		/// after percentages are copied into values. UpdateMethodControl can then fire the method
		/// combo handler, which recalculates again.
		/// </summary>
		private void ChangeMethodToCustom()
		{
			InflectionMethod newMethod = InflectionMethod.CustomCell;
			if (_calculator.Method == InflectionMethod.CustomValue)
				newMethod = InflectionMethod.CustomValue;
			if (_calculator.Method == InflectionMethod.EqualValue)
				newMethod = InflectionMethod.CustomValue;
			if (newMethod == InflectionMethod.CustomCell)
				MoveCalculatorPercentsToValues();
			_calculator.Calculate(newMethod, _calculator.InflectionCount);
			UpdateMethodControl();
		}

		/// <summary>
		/// Copies percentage i into value i for each of the calculator's inflections.
		/// </summary>
		private void MoveCalculatorPercentsToValues()
		{
			for (int i = 0; i < _calculator.InflectionCount; i++)
			{
				_calculator.Inflections[i].Value = _calculator.InflectionPercentages[i];
			}
		}
		#region Updating UI

		/// <summary>
		/// Clears any selection as soon as it is made, so no row stays highlighted.
		/// </summary>
		private void dataGridView1_CellSelected(object sender, System.EventArgs e)
		{
			dataGridView1.ClearSelection();
		}

		/// <summary>
		/// The rows are rebuilt from scratch, one per style inflection.
		/// </summary>
		private void UpdateDataGrid()
		{
			dataGridView1.Rows.Clear();
			dataGridView1.Rows.Add(_gridStyle.Inflections.Length);

			dataGridView1.RowHeadersVisible = false;
		
			for(int i = 0; i < _gridStyle.Inflections.Length; i++)
			{
				dataGridView1.Rows[i].Cells[0].Style.BackColor = _gridStyle.Inflections[i].Color;

				// A colour with alpha 0 is shown with alpha 255 and the same RGB, so transparent
				// inflections stay visible.
				if (dataGridView1.Rows[i].Cells[0].Style.BackColor.A == 0)
					dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(255, _gridStyle.Inflections[i].Color);

				dataGridView1.Rows[i].Cells[1].Value = _gridStyle.Inflections[i].Value;
				dataGridView1.Rows[i].Cells[2].Value = _calculator.InflectionPercentages[i];
			}
			dataGridView1.Invalidate();
			dataGridView1.Refresh();
			UpdateColorBar();
		}

		private void flipColorsButton_Click(object sender, System.EventArgs e)
		{
			_gridStyle.Inflections = _calculator.FlipColors();
			UpdateDataGrid();
		}

		/// <summary>
		/// Lays out a 14-by-350 bar. The range is the data range, widened to the first and last
		/// inflection values, and each value maps to (value - min) / diff * 350, truncated. With
		/// min 0, max 100 and values 20 and 60, the bands are a solid first colour from 0 to 70, a
		/// gradient from 70 to 210, and the solid last colour from 210 to 350.
		/// </summary>
		private void UpdateColorBar()
		{
			int height = 350;
			int width = 14;
			int y = 0;
			_brushes.Clear();
			_rectangles.Clear();
			double maxValue = _calculator.MaxDataValue;
			double minValue = _calculator.MinDataValue;
			if (maxValue < _calculator.Inflections[_calculator.InflectionCount - 1].Value)
				maxValue = _calculator.Inflections[_calculator.InflectionCount - 1].Value;
			if (minValue > _calculator.Inflections[0].Value)
				minValue = _calculator.Inflections[0].Value;
				
			double diff = maxValue - minValue;

			// The loop runs InflectionCount + 1 times: a leading band, one band between each pair
			// of inflections, and a trailing band.
			for (int i = 0; i <= _calculator.InflectionCount; i++)
			{
				if (i == 0)
				{
					int boundary = (int)((_calculator.Inflections[i].Value - minValue) / diff * height);
					if (boundary != 0)
					{
						System.Drawing.Rectangle styleRectangle1 = new Rectangle(0, 0, width, boundary);
						System.Drawing.Drawing2D.LinearGradientBrush styleGradient1 =
							new System.Drawing.Drawing2D.LinearGradientBrush(styleRectangle1,
																	  Color.FromArgb(255, _calculator.Inflections[i].Color),
						                                              Color.FromArgb(255, _calculator.Inflections[i].Color),
																	  System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						styleGradient1.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
						_brushes.Add(styleGradient1);
						_rectangles.Add(styleRectangle1);
						// y marks the bottom of the last band added; a skipped zero-height band
						// leaves it unchanged, so the next band starts there.
						y = boundary;
					}
				}
				else if (i > 0 && i < _calculator.InflectionCount)
				{
					int start = y;
					int boundary = (int)((_calculator.Inflections[i].Value - minValue) / diff * height);
					if (boundary - start != 0)
					{
						System.Drawing.Rectangle styleRectangle1 = new Rectangle(0, start, width, boundary - start);
						System.Drawing.Drawing2D.LinearGradientBrush styleGradient1 =
							new System.Drawing.Drawing2D.LinearGradientBrush(styleRectangle1,
																	  Color.FromArgb(255, _calculator.Inflections[i-1].Color),
						                                              Color.FromArgb(255, _calculator.Inflections[i].Color),
																	  System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						styleGradient1.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
						_brushes.Add(styleGradient1);
						_rectangles.Add(styleRectangle1);
						y = boundary;
					}
				}
				else
				{
					int start = y;
					int boundary = height;
					if (boundary - start != 0)
					{
						Rectangle styleRectangle1 = new Rectangle(0, start, width, boundary - start);
						System.Drawing.Drawing2D.LinearGradientBrush styleGradient1 =
							new System.Drawing.Drawing2D.LinearGradientBrush(styleRectangle1,
																	  Color.FromArgb(255, _calculator.Inflections[i-1].Color),
						                                              Color.FromArgb(255, _calculator.Inflections[i-1].Color),
																	  System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						styleGradient1.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
						_brushes.Add(styleGradient1);
						_rectangles.Add(styleRectangle1);
					}
				}
			}
			// Invalidate followed by Update repaints the panel through PaintColorBar immediately.
			panel1.Invalidate();
			panel1.Update();			
		}

		/// <summary>
		/// Fills each stored rectangle with its matching brush, in the order UpdateColorBar added
		/// them.
		/// </summary>
		private void PaintColorBar(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			for (int i = 0; i < _brushes.Count; i++)
			{
				e.Graphics.FillRectangle((System.Drawing.Brush)_brushes[i], (Rectangle)_rectangles[i]);
			}
		}

		#endregion
	}
}
