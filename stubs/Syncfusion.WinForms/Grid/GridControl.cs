// Stand-in for the Syncfusion grid control, written on a plain Windows Forms control: it draws the
// rows and columns its model gives (header row 0 and header column 0 stay in place while the rest
// scrolls), selects cells, rows and columns with the mouse, resizes and moves columns, keeps a
// current cell that can be edited, and raises the grid events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	[Flags]
	public enum BeginUpdateOptions { None = 0, Invalidate = 1, InvalidateAndScroll = 2, Scroll = 4, All = 7 }
}

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>Where the visible cells of a grid view lie.</summary>
	public class GridViewLayout
	{
		private readonly GridControlBase _grid;
		internal GridViewLayout(GridControlBase grid) { _grid = grid; }

		public event EventHandler LayoutChanged;

		public int LastVisibleRow { get; internal set; }
		public int LastVisibleCol { get; internal set; }
		public bool HasPartialVisibleRows { get; internal set; }
		public bool HasPartialVisibleCols { get; internal set; }

		public Point ClientRowColToPoint(int rowIndex, int colIndex)
		{
			return new Point(_grid.ColToX(colIndex), _grid.RowToY(rowIndex));
		}

		public Point ClientRowColToPoint(int rowIndex, int colIndex, GridCellSizeKind kind)
		{
			return ClientRowColToPoint(rowIndex, colIndex);
		}

		internal void OnLayoutChanged()
		{
			if (LayoutChanged != null)
				LayoutChanged(_grid, EventArgs.Empty);
		}
	}

	/// <summary>The cell that has the focus frame and takes typing.</summary>
	public class GridCurrentCell
	{
		private readonly GridControlBase _grid;
		private TextBox _editor;

		internal GridCurrentCell(GridControlBase grid) { _grid = grid; }

		public int RowIndex { get; private set; } = -1;
		public int ColIndex { get; private set; } = -1;
		public bool IsActive { get; private set; }
		public bool IsEditing { get { return _editor != null; } }

		/// <summary>Makes the given cell current and active, raising CurrentCellActivated.</summary>
		public bool MoveTo(int rowIndex, int colIndex)
		{
			if (rowIndex < 0 || colIndex < 0 || rowIndex > _grid.RowCount || colIndex > _grid.ColCount)
				return false;
			if (IsActive && rowIndex == RowIndex && colIndex == ColIndex)
				return true;
			if (IsActive && !Deactivate(false))
				return false;
			return Activate(rowIndex, colIndex);
		}

		public bool Activate(int rowIndex, int colIndex)
		{
			if (IsActive && (rowIndex != RowIndex || colIndex != ColIndex))
				Deactivate(false);
			_grid.InvalidateCell(RowIndex, ColIndex);
			SetPosition(rowIndex, colIndex);
			IsActive = true;
			if ((_grid.AllowScrollCurrentCellInView & (GridScrollCurrentCellReason.Activate | GridScrollCurrentCellReason.MoveTo)) != 0)
				_grid.ScrollCellInView(rowIndex, colIndex);
			_grid.InvalidateCell(rowIndex, colIndex);
			_grid.RaiseCurrentCellActivated();
			return true;
		}

		/// <summary>Ends editing (keeping the text unless discard) and raises CurrentCellDeactivated.</summary>
		public bool Deactivate(bool discardChanges)
		{
			if (!IsActive)
				return true;
			if (IsEditing)
			{
				if (discardChanges)
					CancelEdit();
				else
					EndEdit();
			}
			IsActive = false;
			_grid.InvalidateCell(RowIndex, ColIndex);
			_grid.RaiseCurrentCellDeactivated(RowIndex, ColIndex);
			return true;
		}

		/// <summary>Moves the current cell without activating it or raising events.</summary>
		public void SetPositionNoActivate(int rowIndex, int colIndex)
		{
			_grid.InvalidateCell(RowIndex, ColIndex);
			SetPosition(rowIndex, colIndex);
			IsActive = false;
			_grid.InvalidateCell(rowIndex, colIndex);
		}

		private void SetPosition(int rowIndex, int colIndex)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			_grid.Model.CurrentCellRow = rowIndex;
			_grid.Model.CurrentCellCol = colIndex;
		}

		/// <summary>Opens a text box over the current cell, unless the grid or cell is read only.</summary>
		public bool BeginEdit() { return BeginEdit(null); }

		/// <summary>Opens the editor; a given text replaces the cell's text, as typing into the cell does.</summary>
		internal bool BeginEdit(string initialText)
		{
			if (!IsActive || IsEditing || RowIndex < 1 || ColIndex < 1 || _grid.ReadOnly)
				return false;
			GridStyleInfo style = _grid.GetViewStyle(RowIndex, ColIndex);
			if (style.ReadOnly)
				return false;
			_grid.ScrollCellInView(RowIndex, ColIndex);
			Rectangle r = _grid.CellRectangle(RowIndex, ColIndex);
			_editor = new TextBox();
			_editor.BorderStyle = BorderStyle.None;
			_editor.Font = _grid.Font;
			_editor.Text = _grid.Model.GetCellModel(style.CellType).GetFormattedText(style, style.CellValue, (int)GridTextInfoTypes.Value);
			_editor.SetBounds(r.X + 2, r.Y + 2, Math.Max(10, r.Width - 4), Math.Max(10, r.Height - 4));
			_editor.KeyDown += EditorKeyDown;
			_editor.LostFocus += delegate { if (IsEditing) EndEdit(); };
			_grid.Controls.Add(_editor);
			_editor.Focus();
			if (initialText != null)
			{
				_editor.Text = initialText;
				_editor.SelectionStart = _editor.Text.Length;
			}
			else
				_editor.SelectAll();
			return true;
		}

		private void EditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				EndEdit();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CancelEdit();
				e.Handled = true;
			}
		}

		/// <summary>Hands the edited text, turned into the cell's value type, to the model's SaveCellInfo.</summary>
		public bool EndEdit()
		{
			if (!IsEditing)
				return true;
			TextBox editor = _editor;
			_editor = null;
			string text = editor.Text;
			RemoveEditor(editor);
			GridStyleInfo style = _grid.Model.GetCellStyle(RowIndex, ColIndex);
			object value = text;
			if (style.CellValueType != null && style.CellValueType != typeof(string))
			{
				try
				{
					Type t = Nullable.GetUnderlyingType(style.CellValueType) ?? style.CellValueType;
					value = text.Length == 0 ? null : Convert.ChangeType(text, t);
				}
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
				{
					return false;
				}
			}
			style.CellValue = value;
			_grid.Model.SaveCell(RowIndex, ColIndex, style);
			return true;
		}

		public void CancelEdit()
		{
			if (!IsEditing)
				return;
			TextBox editor = _editor;
			_editor = null;
			RemoveEditor(editor);
		}

		private void RemoveEditor(TextBox editor)
		{
			_grid.Controls.Remove(editor);
			editor.Dispose();
			_grid.InvalidateCell(RowIndex, ColIndex);
			_grid.Focus();
		}
	}

	/// <summary>Selecting and clearing ranges of a grid view's model.</summary>
	public class GridSelections
	{
		private readonly GridControlBase _grid;
		internal GridSelections(GridControlBase grid) { _grid = grid; }

		public GridRangeInfoList Ranges { get { return _grid.Model.SelectedRanges; } }

		public void SelectRange(GridRangeInfo range, bool select)
		{
			_grid.ChangeSelection(range, delegate
			{
				if (select)
				{
					if (!Ranges.Contains(range))
						Ranges.Add(range);
				}
				else
				{
					Ranges.Remove(range);
				}
			});
		}

		public void Clear(bool notify)
		{
			if (Ranges.Count == 0)
				return;
			if (notify)
				_grid.ChangeSelection(GridRangeInfo.EmptyRange(), delegate { Ranges.Clear(); });
			else
			{
				Ranges.Clear();
				_grid.Model.Changed(false);
			}
		}
	}

	/// <summary>A view of a grid model.</summary>
	[ToolboxItem(false)]
	public class GridControlBase : Control, ISupportInitialize
	{
		private GridModel _model;
		private readonly GridViewLayout _viewLayout;
		private readonly GridCurrentCell _currentCell;
		private readonly GridSelections _selections;
		private readonly VScrollBar _vScroll = new VScrollBar();
		private readonly HScrollBar _hScroll = new HScrollBar();
		private readonly Dictionary<GridCellModelBase, GridCellRendererBase> _renderers = new Dictionary<GridCellModelBase, GridCellRendererBase>();
		private int _topRow = 1, _leftCol = 1, _updateCount;
		private bool _syncingScroll;

		// Mouse state
		private enum Drag { None, Cells, ColSize, RowSize, ColMove }
		private Drag _drag;
		private int _dragIndex, _dragStart, _dragSize, _anchorRow, _anchorCol, _dropCol = -1;
		private GridRangeInfo _dragRange;

		public GridControlBase() : this(null) { }

		public GridControlBase(GridModel model)
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
				| ControlStyles.Selectable | ControlStyles.UserPaint, true);
			_viewLayout = new GridViewLayout(this);
			_currentCell = new GridCurrentCell(this);
			_selections = new GridSelections(this);
			BackColor = SystemColors.Window;
			_vScroll.Dock = DockStyle.Right;
			_hScroll.Dock = DockStyle.Bottom;
			_vScroll.Scroll += delegate { if (!_syncingScroll) TopRowIndex = _vScroll.Value + 1; };
			_hScroll.Scroll += delegate { if (!_syncingScroll) LeftColIndex = _hScroll.Value + 1; };
			Controls.Add(_vScroll);
			Controls.Add(_hScroll);
			Model = model ?? new GridModel();
		}

		#region Model and view
		public GridModel Model
		{
			get { return _model; }
			set
			{
				if (_model != null)
					_model.Views.Remove(this);
				_model = value;
				_model.Views.Add(this);
				_renderers.Clear();
				ModelChanged(true);
			}
		}

		public GridViewLayout ViewLayout { get { return _viewLayout; } }
		public GridCurrentCell CurrentCell { get { return _currentCell; } }
		public GridSelections Selections { get { return _selections; } }
		public GridCellModelCollection CellModels { get { return _model.CellModels; } }

		public int RowCount { get { return _model.RowCount; } }
		public int ColCount { get { return _model.ColCount; } }
		public GridModelRowColOperations Rows { get { return _model.Rows; } }
		public GridModelRowColOperations Cols { get { return _model.Cols; } }
		public GridRowColSizes RowHeights { get { return _model.RowHeights; } }
		public GridRowColSizes ColWidths { get { return _model.ColWidths; } }
		public int DefaultRowHeight { get { return _model.DefaultRowHeight; } set { _model.DefaultRowHeight = value; } }
		public int DefaultColWidth { get { return _model.DefaultColWidth; } set { _model.DefaultColWidth = value; } }
		public IEnumerable RowHeightEntries { get { return _model.RowHeightEntries; } }
		public IEnumerable ColWidthEntries { get { return _model.ColWidthEntries; } }
		public ICollection RowHiddenEntries { get { return _model.RowHiddenEntries; } }
		public ICollection ColHiddenEntries { get { return _model.ColHiddenEntries; } }
		public bool ReadOnly { get { return _model.ReadOnly; } set { _model.ReadOnly = value; } }
		public Color AlphaBlendSelectionColor { get { return _model.Options.AlphaBlendSelectionColor; } set { _model.Options.AlphaBlendSelectionColor = value; } }

		public GridBorderStyle DefaultGridBorderStyle { get; set; } = GridBorderStyle.Solid;
		public GridScrollCurrentCellReason AllowScrollCurrentCellInView { get; set; } = GridScrollCurrentCellReason.All;
		public bool AllowDragSelectedCols { get; set; }
		public bool ExcelLikeSelectionFrame { get; set; }
		public bool ExcelLikeCurrentCell { get; set; }
		public bool NumberedColHeaders { get; set; } = true;
		public bool NumberedRowHeaders { get; set; } = true;
		public bool HorizontalThumbTrack { get; set; } = true;
		public bool VerticalThumbTrack { get; set; } = true;
		public bool ThemesEnabled { get; set; }
		/// <summary>True while the grid draws for printing or into another surface; marks meant for the screen are left out.</summary>
		public bool PrintingMode { get; set; }

		/// <summary>Whether this view draws the header column; false for a right-hand split pane.</summary>
		internal bool ShowRowHeaders = true;
		/// <summary>Whether this view draws the header row; false for a lower split pane.</summary>
		internal bool ShowColHeaders = true;

		private GridScrollbarMode _hMode = GridScrollbarMode.Automatic, _vMode = GridScrollbarMode.Automatic;
		public GridScrollbarMode HScrollBehavior { get { return _hMode; } set { _hMode = value; UpdateScrollBars(); } }
		public GridScrollbarMode VScrollBehavior { get { return _vMode; } set { _vMode = value; UpdateScrollBars(); } }
		public bool HScroll { get; set; } = true;
		public bool VScroll { get; set; } = true;

		/// <summary>The area the cells are drawn in, without the scroll bars.</summary>
		public Rectangle GridBounds
		{
			get
			{
				Rectangle r = ClientRectangle;
				if (_vScroll.Visible) r.Width -= _vScroll.Width;
				if (_hScroll.Visible) r.Height -= _hScroll.Height;
				return r;
			}
		}

		/// <summary>First scrolling row shown below the header row.</summary>
		public int TopRowIndex
		{
			get { return _topRow; }
			set
			{
				int v = Math.Max(1, Math.Min(value, Math.Max(1, RowCount)));
				if (v == _topRow)
					return;
				_topRow = v;
				Relayout();
				Invalidate();
				SyncSplitPanes();
			}
		}

		/// <summary>First scrolling column shown right of the header column.</summary>
		public int LeftColIndex
		{
			get { return _leftCol; }
			set
			{
				int v = Math.Max(1, Math.Min(value, Math.Max(1, ColCount + 1)));
				if (v == _leftCol)
					return;
				_leftCol = v;
				Relayout();
				Invalidate();
				SyncSplitPanes();
			}
		}

		/// <summary>Set by the splitter so that panes in one row scroll together, and in one column.</summary>
		internal event EventHandler ScrollPositionChanged;

		private void SyncSplitPanes()
		{
			if (ScrollPositionChanged != null)
				ScrollPositionChanged(this, EventArgs.Empty);
		}

		public void BeginInit() { _updateCount++; }
		public void EndInit() { if (_updateCount > 0) _updateCount--; ModelChanged(true); }

		public void BeginUpdateModel(BeginUpdateOptions options, bool suspendLayout) { _updateCount++; }

		public void EndUpdateModel(bool invalidate, bool layout)
		{
			if (_updateCount > 0)
				_updateCount--;
			if (_updateCount == 0)
			{
				if (layout)
					Relayout();
				if (invalidate)
					Invalidate();
			}
		}

		/// <summary>Forgets the counts asked of the model, so they are asked again.</summary>
		public void ResetVolatileData() { _model.Reset(); }

		/// <summary>Leaves no cell current.</summary>
		public void ResetCurrentCellInfo()
		{
			_currentCell.CancelEdit();
			_currentCell.SetPositionNoActivate(-1, -1);
		}

		internal void ModelChanged(bool layout)
		{
			if (_updateCount > 0)
				return;
			if (layout)
			{
				if (_topRow > Math.Max(1, RowCount)) _topRow = Math.Max(1, RowCount);
				if (_leftCol > ColCount + 1) _leftCol = ColCount + 1;
				Relayout();
			}
			Invalidate();
		}

		internal GridStyleInfo GetViewStyle(int rowIndex, int colIndex)
		{
			GridStyleInfo style = _model.GetCellStyle(rowIndex, colIndex);
			if (rowIndex > 0 && colIndex > 0 && _model.SelectedRanges.AnyRangeContains(GridRangeInfo.Cell(rowIndex, colIndex))
				&& !(rowIndex == _currentCell.RowIndex && colIndex == _currentCell.ColIndex))
				style.BackColor = Blend(AlphaBlendSelectionColor, style.BackColor);
			OnPrepareViewStyleInfo(new GridPrepareViewStyleInfoEventArgs(rowIndex, colIndex, style));
			return style;
		}

		private static Color Blend(Color over, Color back)
		{
			int a = over.A;
			return Color.FromArgb(255, (over.R * a + back.R * (255 - a)) / 255, (over.G * a + back.G * (255 - a)) / 255, (over.B * a + back.B * (255 - a)) / 255);
		}

		private GridCellRendererBase GetRenderer(string cellType)
		{
			GridCellModelBase cellModel = _model.GetCellModel(cellType);
			GridCellRendererBase renderer;
			if (!_renderers.TryGetValue(cellModel, out renderer))
				_renderers[cellModel] = renderer = cellModel.CreateRenderer(this);
			return renderer;
		}

		public bool IsRightToLeft() { return RightToLeft == RightToLeft.Yes; }
		public Color GetBackgroundColor() { return BackColor; }
		public Color GetBackColor(Color color) { return color; }
		#endregion

		#region Geometry
		internal int RowHeight(int row)
		{
			if (row < 0 || row > RowCount || _model.HideRows[row] || (row == 0 && !ShowColHeaders))
				return 0;
			return _model.RowHeights.GetSize(row);
		}

		internal int ColWidth(int col)
		{
			if (col < 0 || col > ColCount || _model.HideCols[col] || (col == 0 && !ShowRowHeaders))
				return 0;
			return _model.ColWidths.GetSize(col);
		}

		/// <summary>Top of the row in client coordinates; rows scrolled above the view lie at the header's bottom.</summary>
		internal int RowToY(int row)
		{
			if (row <= 0)
				return 0;
			int y = RowHeight(0);
			if (row < _topRow)
				return y;
			for (int r = _topRow; r < row; r++)
				y += RowHeight(r);
			return y;
		}

		internal int ColToX(int col)
		{
			if (col <= 0)
				return 0;
			int x = ColWidth(0);
			if (col < _leftCol)
				return x;
			for (int c = _leftCol; c < col; c++)
				x += ColWidth(c);
			return x;
		}

		internal Rectangle CellRectangle(int row, int col)
		{
			return new Rectangle(ColToX(col), RowToY(row), ColWidth(col), RowHeight(row));
		}

		/// <summary>The client rectangle covered by the visible part of the range.</summary>
		public Rectangle RangeInfoToRectangle(GridRangeInfo range)
		{
			if (range == null || range.IsEmpty)
				return Rectangle.Empty;
			GridRangeInfo cells = range.ExpandRange(RowCount, ColCount);
			Rectangle bounds = GridBounds;
			int top = cells.Top <= 0 ? 0 : RowToY(Math.Max(cells.Top, cells.Top < _topRow ? _topRow : cells.Top));
			int bottom = cells.Bottom < _topRow && cells.Bottom > 0 ? RowHeight(0) : Math.Min(bounds.Bottom, RowToY(Math.Min(cells.Bottom, _viewLayout.LastVisibleRow)) + RowHeight(Math.Min(cells.Bottom, _viewLayout.LastVisibleRow)));
			int left = cells.Left <= 0 ? 0 : ColToX(cells.Left);
			int right = cells.Right < _leftCol && cells.Right > 0 ? ColWidth(0) : Math.Min(bounds.Right, ColToX(Math.Min(cells.Right, _viewLayout.LastVisibleCol)) + ColWidth(Math.Min(cells.Right, _viewLayout.LastVisibleCol)));
			if (cells.Top == 0 && cells.Bottom == 0) bottom = RowHeight(0);
			if (cells.Left == 0 && cells.Right == 0) right = ColWidth(0);
			return Rectangle.FromLTRB(left, top, Math.Max(left, right), Math.Max(top, bottom));
		}

		/// <summary>The cell at the client point; false when the point is on no cell.</summary>
		public bool PointToRowCol(Point pt, out int rowIndex, out int colIndex)
		{
			rowIndex = colIndex = -1;
			Rectangle bounds = GridBounds;
			if (!bounds.Contains(pt))
				return false;
			int y = RowHeight(0);
			if (pt.Y < y)
				rowIndex = 0;
			else
				for (int r = _topRow; r <= RowCount && y <= pt.Y; r++)
				{
					int h = RowHeight(r);
					if (pt.Y < y + h) { rowIndex = r; break; }
					y += h;
				}
			int x = ColWidth(0);
			if (pt.X < x)
				colIndex = 0;
			else
				for (int c = _leftCol; c <= ColCount && x <= pt.X; c++)
				{
					int w = ColWidth(c);
					if (pt.X < x + w) { colIndex = c; break; }
					x += w;
				}
			return rowIndex >= 0 && colIndex >= 0;
		}

		internal void ScrollCellInView(int row, int col)
		{
			Rectangle bounds = GridBounds;
			if (row >= 1 && row < _topRow)
				TopRowIndex = row;
			else if (row >= 1)
				while (row > _topRow && RowToY(row) + RowHeight(row) > bounds.Bottom)
					TopRowIndex = _topRow + 1;
			if (col >= 1 && col < _leftCol)
				LeftColIndex = col;
			else if (col >= 1)
				while (col > _leftCol && ColToX(col) + ColWidth(col) > bounds.Right)
					LeftColIndex = _leftCol + 1;
		}

		/// <summary>Works out the last visible row and column and sets up the scroll bars.</summary>
		private void Relayout()
		{
			if (_model == null || IsDisposed)
				return;
			int oldRow = _viewLayout.LastVisibleRow, oldCol = _viewLayout.LastVisibleCol;
			UpdateScrollBars();
			Rectangle bounds = GridBounds;
			int y = RowHeight(0), last = 0;
			bool partial = false;
			for (int r = _topRow; r <= RowCount && y < bounds.Bottom; r++)
			{
				y += RowHeight(r);
				last = r;
				partial = y > bounds.Bottom;
			}
			_viewLayout.LastVisibleRow = last;
			_viewLayout.HasPartialVisibleRows = partial;
			int x = ColWidth(0);
			last = 0;
			partial = false;
			for (int c = _leftCol; c <= ColCount && x < bounds.Right; c++)
			{
				x += ColWidth(c);
				last = c;
				partial = x > bounds.Right;
			}
			_viewLayout.LastVisibleCol = last;
			_viewLayout.HasPartialVisibleCols = partial;
			_viewLayout.OnLayoutChanged();
		}

		public void UpdateScrollBars()
		{
			if (_model == null)
				return;
			_syncingScroll = true;
			int rows = RowCount, cols = ColCount;
			_vScroll.Visible = VScroll && _vMode != GridScrollbarMode.Disabled && rows > 1;
			_hScroll.Visible = HScroll && _hMode != GridScrollbarMode.Disabled && cols > 1;
			int pageRows = Math.Max(1, (ClientSize.Height - RowHeight(0)) / Math.Max(1, DefaultRowHeight));
			_vScroll.Minimum = 0;
			_vScroll.LargeChange = pageRows;
			_vScroll.Maximum = Math.Max(0, rows - 1 + pageRows - 1);
			_vScroll.Value = Math.Min(Math.Max(0, _topRow - 1), _vScroll.Maximum);
			_hScroll.Minimum = 0;
			_hScroll.LargeChange = 1;
			_hScroll.Maximum = Math.Max(0, cols - 1);
			_hScroll.Value = Math.Min(Math.Max(0, _leftCol - 1), _hScroll.Maximum);
			_syncingScroll = false;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Relayout();
		}
		#endregion

		#region Painting
		public void InvalidateRange(GridRangeInfo range) { Invalidate(RangeInfoToRectangle(range)); }

		public void RefreshRange(GridRangeInfo range)
		{
			InvalidateRange(range);
			Update();
		}

		internal void InvalidateCell(int row, int col)
		{
			if (row >= 0 && col >= 0)
				Invalidate(Rectangle.Inflate(CellRectangle(row, col), 2, 2));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_updateCount > 0)
				return;
			PaintCells(e.Graphics, e.ClipRectangle);
		}

		/// <summary>Draws the grid as it shows on screen into another surface, such as a print page.</summary>
		public void DrawGrid(Graphics g, Rectangle clientRectangle, bool printBackground)
		{
			bool printing = PrintingMode;
			PrintingMode = true;
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.SetClip(clientRectangle);
			g.TranslateTransform(clientRectangle.X, clientRectangle.Y);
			if (printBackground)
				using (SolidBrush b = new SolidBrush(BackColor))
					g.FillRectangle(b, 0, 0, clientRectangle.Width, clientRectangle.Height);
			PaintCells(g, new Rectangle(Point.Empty, clientRectangle.Size));
			g.Restore(state);
			PrintingMode = printing;
		}

		private void PaintCells(Graphics g, Rectangle clip)
		{
			_model.ClearStyleCache();
			Rectangle bounds = GridBounds;
			List<int> rows = new List<int>();
			List<int> cols = new List<int>();
			if (RowHeight(0) > 0) rows.Add(0);
			for (int r = _topRow; r <= Math.Max(_viewLayout.LastVisibleRow, _topRow) && r <= RowCount; r++) rows.Add(r);
			if (ColWidth(0) > 0) cols.Add(0);
			for (int c = _leftCol; c <= Math.Max(_viewLayout.LastVisibleCol, _leftCol) && c <= ColCount; c++) cols.Add(c);
			foreach (int r in rows)
			{
				int h = RowHeight(r);
				if (h == 0) continue;
				int y = RowToY(r);
				if (y > bounds.Bottom) break;
				foreach (int c in cols)
				{
					int w = ColWidth(c);
					if (w == 0) continue;
					int x = ColToX(c);
					if (x > bounds.Right) break;
					Rectangle cell = new Rectangle(x, y, w, h);
					if (!cell.IntersectsWith(clip))
						continue;
					GridStyleInfo style = GetViewStyle(r, c);
					GetRenderer(style.CellType).Draw(g, cell, r, c, style);
				}
			}
			if (!PrintingMode && _currentCell.IsActive && _currentCell.RowIndex > 0 && _currentCell.ColIndex > 0
				&& RowHeight(_currentCell.RowIndex) > 0 && ColWidth(_currentCell.ColIndex) > 0
				&& _currentCell.RowIndex >= _topRow && _currentCell.ColIndex >= _leftCol)
			{
				Rectangle r = CellRectangle(_currentCell.RowIndex, _currentCell.ColIndex);
				using (Pen pen = new Pen(SystemColors.WindowText, ExcelLikeCurrentCell ? 2 : 1))
					g.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
			}
			if (_drag == Drag.ColMove && _dropCol >= 0)
			{
				int x = ColToX(_dropCol);
				g.FillRectangle(SystemBrushes.Highlight, x - 1, 0, 3, bounds.Height);
			}
		}
		#endregion

		#region Selection
		internal void ChangeSelection(GridRangeInfo range, Action change)
		{
			GridSelectionChangingEventArgs changing = new GridSelectionChangingEventArgs(range);
			OnSelectionChanging(changing);
			if (changing.Cancel)
				return;
			change();
			Invalidate();
			OnSelectionChanged(new GridSelectionChangedEventArgs(range));
		}

		public event GridSelectionChangingEventHandler SelectionChanging;
		public event GridSelectionChangedEventHandler SelectionChanged;

		protected virtual void OnSelectionChanging(GridSelectionChangingEventArgs e)
		{
			if (SelectionChanging != null)
				SelectionChanging(this, e);
		}

		protected virtual void OnSelectionChanged(GridSelectionChangedEventArgs e)
		{
			foreach (GridControlBase view in _model.Views)
				if (view != this)
					view.Invalidate();
			if (SelectionChanged != null)
				SelectionChanged(this, e);
			_model.OnSelectionChanged(e.Range);
		}

		/// <summary>The range spanning the anchor and the given cell, of the kind the drag started on.</summary>
		private GridRangeInfo DragRange(int row, int col)
		{
			if (_anchorRow == 0 && _anchorCol == 0)
				return GridRangeInfo.Table();
			if (_anchorRow == 0)
				return GridRangeInfo.Cols(_anchorCol, Math.Max(1, col));
			if (_anchorCol == 0)
				return GridRangeInfo.Rows(_anchorRow, Math.Max(1, row));
			return GridRangeInfo.Cells(_anchorRow, _anchorCol, Math.Max(1, row), Math.Max(1, col));
		}

		private void SelectDragRange(GridRangeInfo range)
		{
			GridRangeInfo old = _dragRange;
			if (old == range)
				return;
			_dragRange = range;
			ChangeSelection(range, delegate
			{
				if ((object)old != null)
					Selections.Ranges.Remove(old);
				if (!Selections.Ranges.Contains(range))
					Selections.Ranges.Add(range);
			});
		}
		#endregion

		#region Events
		public event GridCellClickEventHandler CellClick;
		public event GridCellClickEventHandler CellDoubleClick;
		public event EventHandler CurrentCellActivated;
		public event GridCurrentCellDeactivatedEventHandler CurrentCellDeactivated;
		public event GridPrepareViewStyleInfoEventHandler PrepareViewStyleInfo;
		public event GridResizingColumnsEventHandler ResizingColumns;
		public event GridResizingRowsEventHandler ResizingRows;

		internal void RaiseCurrentCellActivated()
		{
			if (CurrentCellActivated != null)
				CurrentCellActivated(this, EventArgs.Empty);
		}

		internal void RaiseCurrentCellDeactivated(int row, int col)
		{
			if (CurrentCellDeactivated != null)
				CurrentCellDeactivated(this, new GridCurrentCellDeactivatedEventArgs(row, col));
		}

		internal void RaiseHidden(bool cols, GridRowColHiddenEventArgs e)
		{
			if (cols)
				OnColsHidden(e);
			else
				OnRowsHidden(e);
		}

		protected virtual void OnColsHidden(GridRowColHiddenEventArgs e) { Invalidate(); }
		protected virtual void OnRowsHidden(GridRowColHiddenEventArgs e) { Invalidate(); }

		protected virtual void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
		{
			if (PrepareViewStyleInfo != null)
				PrepareViewStyleInfo(this, e);
		}

		protected virtual void OnResizingColumns(GridResizingColumnsEventArgs e)
		{
			if (ResizingColumns != null)
				ResizingColumns(this, e);
		}

		protected virtual void OnResizingRows(GridResizingRowsEventArgs e)
		{
			if (ResizingRows != null)
				ResizingRows(this, e);
		}

		/// <summary>Sets the cursor: a sizing cursor over header borders.</summary>
		protected virtual void OnSetCursor(ref Message m)
		{
			base.WndProc(ref m);
		}

		protected override void WndProc(ref Message m)
		{
			const int WM_SETCURSOR = 0x20;
			if (m.Msg == WM_SETCURSOR)
			{
				OnSetCursor(ref m);
				return;
			}
			base.WndProc(ref m);
		}
		#endregion

		#region Mouse
		/// <summary>The column whose right border is under the point in the header row, or -1.</summary>
		private int ColBorderAt(Point pt)
		{
			if (pt.Y >= RowHeight(0) || RowHeight(0) == 0)
				return -1;
			foreach (int c in VisibleCols())
			{
				int right = ColToX(c) + ColWidth(c);
				if (Math.Abs(pt.X - right) <= 3)
					return c;
			}
			return -1;
		}

		private int RowBorderAt(Point pt)
		{
			if (pt.X >= ColWidth(0) || ColWidth(0) == 0)
				return -1;
			foreach (int r in VisibleRows())
			{
				int bottom = RowToY(r) + RowHeight(r);
				if (Math.Abs(pt.Y - bottom) <= 2)
					return r;
			}
			return -1;
		}

		private IEnumerable<int> VisibleCols()
		{
			if (ColWidth(0) > 0) yield return 0;
			for (int c = _leftCol; c <= _viewLayout.LastVisibleCol; c++)
				if (ColWidth(c) > 0) yield return c;
		}

		private IEnumerable<int> VisibleRows()
		{
			if (RowHeight(0) > 0) yield return 0;
			for (int r = _topRow; r <= _viewLayout.LastVisibleRow; r++)
				if (RowHeight(r) > 0) yield return r;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Button != MouseButtons.Left)
				return;
			int col = ColBorderAt(e.Location), row = RowBorderAt(e.Location);
			if (col >= 0)
			{
				_drag = Drag.ColSize; _dragIndex = col; _dragStart = e.X; _dragSize = ColWidth(col);
				return;
			}
			if (row >= 0)
			{
				_drag = Drag.RowSize; _dragIndex = row; _dragStart = e.Y; _dragSize = RowHeight(row);
				return;
			}
			int r, c;
			if (!PointToRowCol(e.Location, out r, out c))
				return;
			if (r == 0 && c > 0 && AllowDragSelectedCols && Selections.Ranges.AnyRangeContains(GridRangeInfo.Col(c)))
			{
				_drag = Drag.ColMove; _dragIndex = c; _dropCol = -1;
				return;
			}
			bool add = (ModifierKeys & Keys.Control) != 0, extend = (ModifierKeys & Keys.Shift) != 0;
			if (extend && _dragRange != null)
			{
				_drag = Drag.Cells;
				SelectDragRange(DragRange(r, c));
				return;
			}
			if (!add)
				Selections.Clear(true);
			_anchorRow = r; _anchorCol = c; _dragRange = null;
			if (r > 0 && c > 0)
				CurrentCell.MoveTo(r, c);
			else
			{
				if (CurrentCell.IsActive)
					CurrentCell.Deactivate(false);
				SelectDragRange(DragRange(r, c));
			}
			_drag = Drag.Cells;
			if (CellClick != null)
				CellClick(this, new GridCellClickEventArgs(r, c, e));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			switch (_drag)
			{
				case Drag.None:
					Cursor = ColBorderAt(e.Location) >= 0 ? Cursors.VSplit : RowBorderAt(e.Location) >= 0 ? Cursors.HSplit : Cursors.Default;
					break;
				case Drag.Cells:
					int r, c;
					if (PointToRowCol(e.Location, out r, out c) && (r != _anchorRow || c != _anchorCol || _dragRange != null))
					{
						if (_anchorRow > 0 && _anchorCol > 0 && (r == 0 || c == 0))
							break;
						SelectDragRange(DragRange(r, c));
					}
					break;
				case Drag.ColMove:
					int dr, dc;
					if (PointToRowCol(new Point(e.X, 1), out dr, out dc) && dc > 0)
					{
						_dropCol = e.X > ColToX(dc) + ColWidth(dc) / 2 ? dc + 1 : dc;
						Invalidate();
					}
					break;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Drag drag = _drag;
			_drag = Drag.None;
			if (drag == Drag.ColSize)
			{
				int width = Math.Max(0, _dragSize + e.X - _dragStart);
				ResizeCols(GridRangeInfo.Col(_dragIndex), width, GridResizeCellsReason.SizeUserInterface);
			}
			else if (drag == Drag.RowSize)
			{
				int height = Math.Max(0, _dragSize + e.Y - _dragStart);
				ResizeRows(GridRangeInfo.Row(_dragIndex), height, GridResizeCellsReason.SizeUserInterface);
			}
			else if (drag == Drag.ColMove && _dropCol > 0)
			{
				GridRangeInfo moved = null;
				foreach (GridRangeInfo range in Selections.Ranges)
					if (range.IsCols && range.Left <= _dragIndex && range.Right >= _dragIndex)
						moved = range;
				if (moved != null && (_dropCol < moved.Left || _dropCol > moved.Right + 1))
				{
					int count = moved.Right - moved.Left + 1;
					int target = _dropCol > moved.Right ? _dropCol - count : _dropCol;
					Cols.MoveRange(moved.Left, count, target);
					Selections.Ranges.Remove(moved);
					Selections.Ranges.Add(GridRangeInfo.Cols(target, target + count - 1));
				}
				_dropCol = -1;
				Invalidate();
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int col = ColBorderAt(e.Location), row = RowBorderAt(e.Location);
			if (col >= 0)
			{
				ResizeCols(GridRangeInfo.Col(col), -1, GridResizeCellsReason.SizeUserDouble);
				return;
			}
			if (row >= 0)
			{
				ResizeRows(GridRangeInfo.Row(row), -1, GridResizeCellsReason.SizeUserDouble);
				return;
			}
			int r, c;
			if (!PointToRowCol(e.Location, out r, out c))
				return;
			if (CellDoubleClick != null)
				CellDoubleClick(this, new GridCellClickEventArgs(r, c, e));
			if (r > 0 && c > 0)
				CurrentCell.BeginEdit();
		}

		/// <summary>Resizes columns as the user asked, unless OnResizingColumns cancels; -1 fits the widths to the text.</summary>
		private void ResizeCols(GridRangeInfo cols, int width, GridResizeCellsReason reason)
		{
			GridResizingColumnsEventArgs args = new GridResizingColumnsEventArgs(cols, Math.Max(0, width), reason);
			OnResizingColumns(args);
			if (args.Cancel)
				return;
			if (width < 0 && args.Width == 0)
				ColWidths.ResizeToFit(GridRangeInfo.Cols(cols.Left, cols.Right), GridResizeToFitOptions.IncludeHeaders);
			else
				ColWidths.SetRange(cols.Left, cols.Right, args.Width);
		}

		private void ResizeRows(GridRangeInfo rows, int height, GridResizeCellsReason reason)
		{
			GridResizingRowsEventArgs args = new GridResizingRowsEventArgs(rows, Math.Max(0, height), reason);
			OnResizingRows(args);
			if (args.Cancel)
				return;
			if (height < 0 && args.Height == 0)
				RowHeights.SetRange(rows.Top, rows.Bottom, DefaultRowHeight);
			else
				RowHeights.SetRange(rows.Top, rows.Bottom, args.Height);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			TopRowIndex = _topRow - Math.Sign(e.Delta) * 3;
		}
		#endregion

		#region Keyboard
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
				case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || CurrentCell.IsEditing)
				return;
			if (e.Control && e.KeyCode == Keys.C)
			{
				_model.CutPaste.Copy();
				e.Handled = true;
				return;
			}
			int r = Math.Max(1, CurrentCell.RowIndex), c = Math.Max(1, CurrentCell.ColIndex);
			int page = Math.Max(1, _viewLayout.LastVisibleRow - _topRow);
			switch (e.KeyCode)
			{
				case Keys.Up: r = NextVisibleRow(r, -1); break;
				case Keys.Down: r = NextVisibleRow(r, 1); break;
				case Keys.Left: c = NextVisibleCol(c, -1); break;
				case Keys.Right: c = NextVisibleCol(c, 1); break;
				case Keys.PageUp: r = Math.Max(1, r - page); break;
				case Keys.PageDown: r = Math.Min(RowCount, r + page); break;
				case Keys.Home: c = NextVisibleCol(0, 1); if (e.Control) r = NextVisibleRow(0, 1); break;
				case Keys.End: c = NextVisibleCol(ColCount + 1, -1); if (e.Control) r = NextVisibleRow(RowCount + 1, -1); break;
				case Keys.F2: CurrentCell.BeginEdit(); e.Handled = true; return;
				default: return;
			}
			if (RowCount > 0 && ColCount > 0)
			{
				Selections.Clear(true);
				CurrentCell.MoveTo(r, c);
			}
			e.Handled = true;
		}

		private int NextVisibleRow(int r, int step)
		{
			for (int i = r + step; i >= 1 && i <= RowCount; i += step)
				if (!_model.HideRows[i]) return i;
			return Math.Max(1, Math.Min(r, RowCount));
		}

		private int NextVisibleCol(int c, int step)
		{
			for (int i = c + step; i >= 1 && i <= ColCount; i += step)
				if (!_model.HideCols[i]) return i;
			return Math.Max(1, Math.Min(c, ColCount));
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar) || CurrentCell.IsEditing)
				return;
			if (CurrentCell.BeginEdit(e.KeyChar.ToString()))
				e.Handled = true;
		}
		#endregion

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			ModelChanged(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _model != null)
				_model.Views.Remove(this);
			base.Dispose(disposing);
		}
	}

	/// <summary>A grid control; it makes its own model unless given one to share.</summary>
	public class GridControl : GridControlBase
	{
		public GridControl() : base() { }
		public GridControl(GridModel model) : base(model) { }
	}
}
