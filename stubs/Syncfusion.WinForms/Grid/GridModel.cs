// Stand-in for the Syncfusion grid model: the row and column counts, sizes, hidden states, column
// styles and selection of a virtual grid whose cells come from its QueryCellInfo event. Several grid
// views (split panes) can show one model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public interface IGridVolatileData
	{
		void Reset();
		void ResetRowCount();
		void ResetColCount();
	}

	public class GridRowHeight { internal GridRowHeight(int rowIndex, int height) { RowIndex = rowIndex; Height = height; } public int RowIndex { get; private set; } public int Height { get; private set; } }
	public class GridColWidth { internal GridColWidth(int colIndex, int width) { ColIndex = colIndex; Width = width; } public int ColIndex { get; private set; } public int Width { get; private set; } }
	public class GridRowHidden { internal GridRowHidden(int rowIndex) { RowIndex = rowIndex; } public int RowIndex { get; private set; } }
	public class GridColHidden { internal GridColHidden(int colIndex) { ColIndex = colIndex; } public int ColIndex { get; private set; } }

	/// <summary>Row heights or column widths: a default size with sizes set for single rows or columns.</summary>
	public class GridRowColSizes
	{
		private readonly GridModel _model;
		private readonly bool _cols;
		internal SortedDictionary<int, int> Sizes = new SortedDictionary<int, int>();

		internal GridRowColSizes(GridModel model, bool cols) { _model = model; _cols = cols; }

		internal int Default { get { return _cols ? _model.DefaultColWidth : _model.DefaultRowHeight; } }

		public int this[int index]
		{
			get { return GetSize(index); }
			set { SetRange(index, index, new[] { value }); }
		}

		public bool IsDefault(int index) { return !Sizes.ContainsKey(index); }

		public int GetSize(int index)
		{
			int size;
			return Sizes.TryGetValue(index, out size) ? size : Default;
		}

		public int[] GetRange(int from, int to)
		{
			int[] values = new int[Math.Max(0, to - from + 1)];
			for (int i = 0; i < values.Length; i++)
				values[i] = GetSize(from + i);
			return values;
		}

		/// <summary>Sets the sizes from the array, the last value repeating for the rest of the range.</summary>
		public void SetRange(int from, int to, int[] values)
		{
			if (values == null || values.Length == 0 || to < from)
				return;
			int[] saved = GetRange(from, to);
			for (int i = from; i <= to; i++)
				Sizes[i] = Math.Max(0, values[Math.Min(i - from, values.Length - 1)]);
			_model.OnSizesChanged(_cols, from, to, saved);
		}

		public void SetRange(int from, int to, int value) { SetRange(from, to, new[] { value }); }

		/// <summary>Makes each row or column of the range as big as its largest cell in the range.</summary>
		public void ResizeToFit(GridRangeInfo range, GridResizeToFitOptions options)
		{
			GridRangeInfo cells = range.ExpandRange(_model.RowCount, _model.ColCount);
			int first = _cols ? cells.Left : cells.Top, last = _cols ? cells.Right : cells.Bottom;
			if (last < first)
				return;
			int[] sizes = new int[last - first + 1];
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				for (int r = cells.Top; r <= cells.Bottom; r++)
				{
					for (int c = cells.Left; c <= cells.Right; c++)
					{
						if ((r == 0 || c == 0) && (options & GridResizeToFitOptions.IncludeHeaders) == 0)
							continue;
						GridStyleInfo style = _model.GetCellStyle(r, c);
						Size s = _model.GetCellModel(style.CellType).QueryPreferredSize(g, r, c, style,
							_cols ? GridQueryBounds.Width : GridQueryBounds.Height);
						int i = (_cols ? c : r) - first;
						sizes[i] = Math.Max(sizes[i], _cols ? s.Width : s.Height);
					}
				}
			}
			for (int i = 0; i < sizes.Length; i++)
			{
				if ((options & GridResizeToFitOptions.NoShrinkSize) != 0)
					sizes[i] = Math.Max(sizes[i], GetSize(first + i));
				if (sizes[i] > 0)
					SetRange(first + i, first + i, new[] { sizes[i] });
			}
		}
	}

	/// <summary>The hidden states of the rows or columns, indexed by row or column.</summary>
	public class GridRowColHiddenStates
	{
		private readonly GridModel _model;
		private readonly bool _cols;
		internal SortedDictionary<int, bool> Hidden = new SortedDictionary<int, bool>();

		internal GridRowColHiddenStates(GridModel model, bool cols) { _model = model; _cols = cols; }

		/// <summary>Whether the row or column is hidden; any index outside the grid reads as shown.</summary>
		public bool this[int index]
		{
			get { return Hidden.ContainsKey(index); }
			set { SetRange(index, index, value); }
		}

		public bool[] GetRange(int from, int to)
		{
			bool[] values = new bool[Math.Max(0, to - from + 1)];
			for (int i = 0; i < values.Length; i++)
				values[i] = this[from + i];
			return values;
		}

		public void SetRange(int from, int to, bool value) { SetRange(from, to, new[] { value }); }

		public void SetRange(int from, int to, bool[] values)
		{
			if (values == null || values.Length == 0 || to < from)
				return;
			bool[] saved = GetRange(from, to);
			for (int i = from; i <= to; i++)
			{
				if (values[Math.Min(i - from, values.Length - 1)])
					Hidden[i] = true;
				else
					Hidden.Remove(i);
			}
			_model.OnHiddenChanged(_cols, from, to, saved);
		}
	}

	/// <summary>Operations on the rows or the columns of a model.</summary>
	public class GridModelRowColOperations
	{
		private readonly GridModel _model;
		private readonly bool _cols;

		internal GridModelRowColOperations(GridModel model, bool cols) { _model = model; _cols = cols; }

		public GridRowColHiddenStates Hidden { get { return _cols ? _model.HideCols : _model.HideRows; } }
		public GridRowColSizes Size { get { return _cols ? _model.ColWidths : _model.RowHeights; } }

		/// <summary>Moves count rows or columns from the given index so that they start at the target index.</summary>
		public void MoveRange(int from, int count, int target)
		{
			if (count <= 0 || from == target)
				return;
			_model.Move(_cols, from, count, target);
		}
	}

	public class GridModelOptions
	{
		public Color AlphaBlendSelectionColor { get; set; } = Color.FromArgb(64, SystemColors.Highlight);
	}

	/// <summary>Copies the selected cells as tab-separated text.</summary>
	public class GridModelCutPaste
	{
		private readonly GridModel _model;
		internal GridModelCutPaste(GridModel model) { _model = model; }

		/// <summary>The cells to copy: the selection's bounding block, or the current cell.</summary>
		internal GridRangeInfo CopyRange
		{
			get
			{
				GridRangeInfo bounds = null;
				foreach (GridRangeInfo r in _model.SelectedRanges)
				{
					GridRangeInfo cells = r.ExpandRange(_model.RowCount, _model.ColCount);
					bounds = bounds == null ? cells : GridRangeInfo.Cells(Math.Min(bounds.Top, cells.Top), Math.Min(bounds.Left, cells.Left),
						Math.Max(bounds.Bottom, cells.Bottom), Math.Max(bounds.Right, cells.Right));
				}
				if (bounds == null && _model.CurrentCellRow > 0 && _model.CurrentCellCol > 0)
					bounds = GridRangeInfo.Cell(_model.CurrentCellRow, _model.CurrentCellCol);
				return bounds;
			}
		}

		public bool CanCopy() { return CopyRange != null; }

		public string GetCopyText()
		{
			GridRangeInfo range = CopyRange;
			if (range == null)
				return null;
			StringBuilder text = new StringBuilder();
			for (int r = Math.Max(range.Top, 1); r <= range.Bottom; r++)
			{
				if (_model.HideRows[r])
					continue;
				bool first = true;
				for (int c = Math.Max(range.Left, 1); c <= range.Right; c++)
				{
					if (_model.HideCols[c])
						continue;
					if (!first)
						text.Append('\t');
					first = false;
					GridStyleInfo style = _model.GetCellStyle(r, c);
					text.Append(_model.GetCellModel(style.CellType).GetFormattedText(style, style.CellValue, (int)GridTextInfoTypes.Value));
				}
				text.Append("\r\n");
			}
			return text.ToString();
		}

		public void Copy()
		{
			string text = GetCopyText();
			if (!string.IsNullOrEmpty(text))
				Clipboard.SetText(text);
		}
	}

	/// <summary>The state of a model that SaveBinary writes.</summary>
	[Serializable]
	internal class GridModelState
	{
		public int DefaultRowHeight, DefaultColWidth, RowCount, ColCount;
		public bool ReadOnly;
		public SortedDictionary<int, int> RowHeights, ColWidths;
		public SortedDictionary<int, bool> HiddenRows, HiddenCols;
		public Dictionary<int, string> ColDescriptions = new Dictionary<int, string>();
		public List<GridRangeInfo> Selection = new List<GridRangeInfo>();
		public int AlphaBlendArgb;
	}

	/// <summary>The data and layout behind one or more grid views.</summary>
	public class GridModel : IGridVolatileData
	{
		private int _rowCount, _colCount;
		private int _queriedRows = -1, _queriedCols = -1;
		private int _defaultRowHeight = 19, _defaultColWidth = 64;
		private readonly GridRowColSizes _rowHeights, _colWidths;
		private readonly GridRowColHiddenStates _hideRows, _hideCols;
		private readonly GridModelRowColOperations _rows, _cols;
		private readonly GridRangeInfoList _selectedRanges = new GridRangeInfoList();
		private readonly Dictionary<int, GridStyleInfo> _colStyles = new Dictionary<int, GridStyleInfo>();
		/// <summary>Column base styles asked of QueryCellInfo, kept until the model changes.</summary>
		private readonly Dictionary<int, GridStyleInfo> _colBaseStyles = new Dictionary<int, GridStyleInfo>();
		private readonly GridModelOptions _options = new GridModelOptions();
		private readonly GridModelCutPaste _cutPaste;
		private readonly GridCellModelCollection _cellModels = new GridCellModelCollection();
		internal readonly List<GridControlBase> Views = new List<GridControlBase>();
		internal int CurrentCellRow = -1, CurrentCellCol = -1;

		public GridModel()
		{
			_rowHeights = new GridRowColSizes(this, false);
			_colWidths = new GridRowColSizes(this, true);
			_hideRows = new GridRowColHiddenStates(this, false);
			_hideCols = new GridRowColHiddenStates(this, true);
			_rows = new GridModelRowColOperations(this, false);
			_cols = new GridModelRowColOperations(this, true);
			_cutPaste = new GridModelCutPaste(this);
			_cellModels[GridCellTypeName.Header] = new GridHeaderCellModel(this);
			_cellModels[GridCellTypeName.TextBox] = new GridCellModelBase(this);
		}

		#region Events
		public event GridQueryCellInfoEventHandler QueryCellInfo;
		public event GridSaveCellInfoEventHandler SaveCellInfo;
		public event GridRowColCountEventHandler QueryRowCount;
		public event GridRowColCountEventHandler QueryColCount;
		public event GridRangeMovedEventHandler ColsMoved;
		public event GridRangeMovedEventHandler RowsMoved;
		public event GridRowColHiddenEventHandler ColsHidden;
		public event GridRowColHiddenEventHandler RowsHidden;
		public event GridRowColSizeChangedEventHandler ColWidthsChanged;
		public event GridRowColSizeChangedEventHandler RowHeightsChanged;
		public event GridSelectionChangedEventHandler SelectionChanged;
		#endregion

		/// <summary>Number of data rows; row 0 is the header row. Asked of QueryRowCount when handled.</summary>
		public int RowCount
		{
			get
			{
				if (_queriedRows < 0)
				{
					GridRowColCountEventArgs e = new GridRowColCountEventArgs(_rowCount);
					if (QueryRowCount != null)
						QueryRowCount(this, e);
					_queriedRows = Math.Max(0, e.Count);
				}
				return _queriedRows;
			}
			set { _rowCount = value; _queriedRows = -1; Changed(true); }
		}

		/// <summary>Number of data columns; column 0 is the row header column.</summary>
		public int ColCount
		{
			get
			{
				if (_queriedCols < 0)
				{
					GridRowColCountEventArgs e = new GridRowColCountEventArgs(_colCount);
					if (QueryColCount != null)
						QueryColCount(this, e);
					_queriedCols = Math.Max(0, e.Count);
				}
				return _queriedCols;
			}
			set { _colCount = value; _queriedCols = -1; Changed(true); }
		}

		public int DefaultRowHeight { get { return _defaultRowHeight; } set { _defaultRowHeight = value; Changed(true); } }
		public int DefaultColWidth { get { return _defaultColWidth; } set { _defaultColWidth = value; Changed(true); } }
		public GridRowColSizes RowHeights { get { return _rowHeights; } }
		public GridRowColSizes ColWidths { get { return _colWidths; } }
		public GridRowColHiddenStates HideRows { get { return _hideRows; } }
		public GridRowColHiddenStates HideCols { get { return _hideCols; } }
		public GridModelRowColOperations Rows { get { return _rows; } }
		public GridModelRowColOperations Cols { get { return _cols; } }
		public GridRangeInfoList SelectedRanges { get { return _selectedRanges; } }
		public GridModelOptions Options { get { return _options; } }
		public GridModelCutPaste CutPaste { get { return _cutPaste; } }
		public GridCellModelCollection CellModels { get { return _cellModels; } }
		public IGridVolatileData VolatileData { get { return this; } }
		public bool ReadOnly { get; set; }

		/// <summary>Style kept for a whole column, such as its description.</summary>
		public ColStyleCollection ColStyles { get { return new ColStyleCollection(this); } }

		public class ColStyleCollection
		{
			private readonly GridModel _model;
			internal ColStyleCollection(GridModel model) { _model = model; }
			public GridStyleInfo this[int colIndex]
			{
				get
				{
					GridStyleInfo style;
					if (!_model._colStyles.TryGetValue(colIndex, out style))
						_model._colStyles[colIndex] = style = new GridStyleInfo();
					return style;
				}
			}
		}

		public IEnumerable RowHeightEntries { get { foreach (KeyValuePair<int, int> p in new List<KeyValuePair<int, int>>(_rowHeights.Sizes)) yield return new GridRowHeight(p.Key, p.Value); } }
		public IEnumerable ColWidthEntries { get { foreach (KeyValuePair<int, int> p in new List<KeyValuePair<int, int>>(_colWidths.Sizes)) yield return new GridColWidth(p.Key, p.Value); } }
		public ICollection RowHiddenEntries { get { List<GridRowHidden> l = new List<GridRowHidden>(); foreach (int i in _hideRows.Hidden.Keys) l.Add(new GridRowHidden(i)); return l; } }
		public ICollection ColHiddenEntries { get { List<GridColHidden> l = new List<GridColHidden>(); foreach (int i in _hideCols.Hidden.Keys) l.Add(new GridColHidden(i)); return l; } }

		internal Font Font
		{
			get { return Views.Count > 0 ? Views[0].Font : Control.DefaultFont; }
		}

		#region Volatile data
		public void Reset() { _queriedRows = _queriedCols = -1; Changed(true); }
		public void ResetRowCount() { _queriedRows = -1; Changed(true); }
		public void ResetColCount() { _queriedCols = -1; Changed(true); }
		#endregion

		internal GridCellModelBase GetCellModel(string cellType)
		{
			GridCellModelBase model;
			if (cellType != null && _cellModels.TryGetValue(cellType, out model))
				return model;
			return _cellModels[GridCellTypeName.TextBox];
		}

		/// <summary>
		/// The style of a cell: the defaults for its kind, then for data cells the column's base
		/// style (asked of QueryCellInfo with row -1), then what QueryCellInfo puts in for the cell.
		/// </summary>
		public GridStyleInfo GetCellStyle(int rowIndex, int colIndex)
		{
			GridStyleInfo baseStyle = rowIndex > 0 && colIndex > 0 ? GetColBaseStyle(colIndex) : null;
			GridStyleInfo style = new GridStyleInfo(baseStyle, new GridStyleInfoIdentity(rowIndex, colIndex));
			if (rowIndex == 0 || colIndex == 0)
			{
				style.CellType = GridCellTypeName.Header;
				style.BackColor = SystemColors.Control;
				style.TextColor = SystemColors.ControlText;
				style.Font.Bold = true;
			}
			style.ReadOnly = ReadOnly;
			if (QueryCellInfo != null)
				QueryCellInfo(this, new GridQueryCellInfoEventArgs(rowIndex, colIndex, style));
			return style;
		}

		/// <summary>Forgets the column base styles, so they are asked again.</summary>
		internal void ClearStyleCache() { _colBaseStyles.Clear(); }

		private GridStyleInfo GetColBaseStyle(int colIndex)
		{
			GridStyleInfo style;
			if (_colBaseStyles.TryGetValue(colIndex, out style))
				return style;
			style = new GridStyleInfo(null, new GridStyleInfoIdentity(-1, colIndex));
			if (QueryCellInfo != null)
				QueryCellInfo(this, new GridQueryCellInfoEventArgs(-1, colIndex, style));
			_colBaseStyles[colIndex] = style;
			return style;
		}

		/// <summary>Hands an edited cell to SaveCellInfo; false when no handler took it.</summary>
		internal bool SaveCell(int rowIndex, int colIndex, GridStyleInfo style)
		{
			GridSaveCellInfoEventArgs e = new GridSaveCellInfoEventArgs(rowIndex, colIndex, style);
			if (SaveCellInfo != null)
				SaveCellInfo(this, e);
			Changed(false);
			return e.Handled;
		}

		internal void OnSizesChanged(bool cols, int from, int to, int[] saved)
		{
			GridRowColSizeChangedEventArgs e = new GridRowColSizeChangedEventArgs(from, to, saved);
			if (cols && ColWidthsChanged != null)
				ColWidthsChanged(this, e);
			if (!cols && RowHeightsChanged != null)
				RowHeightsChanged(this, e);
			Changed(true);
		}

		internal void OnHiddenChanged(bool cols, int from, int to, bool[] saved)
		{
			GridRowColHiddenEventArgs e = new GridRowColHiddenEventArgs(from, to, saved);
			foreach (GridControlBase view in Views.ToArray())
				view.RaiseHidden(cols, e);
			if (cols && ColsHidden != null)
				ColsHidden(this, e);
			if (!cols && RowsHidden != null)
				RowsHidden(this, e);
			Changed(true);
		}

		internal void OnSelectionChanged(GridRangeInfo range)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, new GridSelectionChangedEventArgs(range));
		}

		/// <summary>Moves the sizes, hidden states and styles kept for the moved rows or columns.</summary>
		internal void Move(bool cols, int from, int count, int target)
		{
			Func<int, int> map = delegate (int i)
			{
				if (i >= from && i < from + count)
					return target + (i - from);
				if (target > from && i >= from + count && i < target + count)
					return i - count;
				if (target < from && i >= target && i < from)
					return i + count;
				return i;
			};
			GridRowColSizes sizes = cols ? _colWidths : _rowHeights;
			GridRowColHiddenStates hidden = cols ? _hideCols : _hideRows;
			SortedDictionary<int, int> newSizes = new SortedDictionary<int, int>();
			foreach (KeyValuePair<int, int> p in sizes.Sizes)
				newSizes[map(p.Key)] = p.Value;
			sizes.Sizes = newSizes;
			SortedDictionary<int, bool> newHidden = new SortedDictionary<int, bool>();
			foreach (KeyValuePair<int, bool> p in hidden.Hidden)
				newHidden[map(p.Key)] = p.Value;
			hidden.Hidden = newHidden;
			if (cols)
			{
				Dictionary<int, GridStyleInfo> styles = new Dictionary<int, GridStyleInfo>(_colStyles);
				_colStyles.Clear();
				foreach (KeyValuePair<int, GridStyleInfo> p in styles)
					_colStyles[map(p.Key)] = p.Value;
			}
			GridRangeMovedEventArgs e = new GridRangeMovedEventArgs(from, count, target, true);
			if (cols && ColsMoved != null)
				ColsMoved(this, e);
			if (!cols && RowsMoved != null)
				RowsMoved(this, e);
			Changed(true);
		}

		/// <summary>Tells the views to lay out again (when sizes or counts changed) and repaint.</summary>
		internal void Changed(bool layout)
		{
			_colBaseStyles.Clear();
			foreach (GridControlBase view in Views.ToArray())
				view.ModelChanged(layout);
		}

		#region Saving
		/// <summary>Writes the counts, sizes, hidden states, column descriptions and selection.</summary>
		public void SaveBinary(Stream stream)
		{
			GridModelState state = new GridModelState();
			state.DefaultRowHeight = _defaultRowHeight;
			state.DefaultColWidth = _defaultColWidth;
			state.RowCount = _rowCount;
			state.ColCount = _colCount;
			state.ReadOnly = ReadOnly;
			state.RowHeights = _rowHeights.Sizes;
			state.ColWidths = _colWidths.Sizes;
			state.HiddenRows = _hideRows.Hidden;
			state.HiddenCols = _hideCols.Hidden;
			foreach (KeyValuePair<int, GridStyleInfo> p in _colStyles)
				state.ColDescriptions[p.Key] = p.Value.Description;
			foreach (GridRangeInfo r in _selectedRanges)
				state.Selection.Add(r);
			state.AlphaBlendArgb = _options.AlphaBlendSelectionColor.ToArgb();
			new BinaryFormatter().Serialize(stream, state);
		}

		/// <summary>A new model with what SaveBinary wrote; it has no event handlers yet.</summary>
		public static GridModel LoadBinary(Stream stream)
		{
			GridModelState state = (GridModelState)new BinaryFormatter().Deserialize(stream);
			GridModel model = new GridModel();
			model._defaultRowHeight = state.DefaultRowHeight;
			model._defaultColWidth = state.DefaultColWidth;
			model._rowCount = state.RowCount;
			model._colCount = state.ColCount;
			model.ReadOnly = state.ReadOnly;
			model._rowHeights.Sizes = new SortedDictionary<int, int>(state.RowHeights);
			model._colWidths.Sizes = new SortedDictionary<int, int>(state.ColWidths);
			model._hideRows.Hidden = new SortedDictionary<int, bool>(state.HiddenRows);
			model._hideCols.Hidden = new SortedDictionary<int, bool>(state.HiddenCols);
			foreach (KeyValuePair<int, string> p in state.ColDescriptions)
				model.ColStyles[p.Key].Description = p.Value;
			foreach (GridRangeInfo r in state.Selection)
				model._selectedRanges.Add(r);
			model._options.AlphaBlendSelectionColor = Color.FromArgb(state.AlphaBlendArgb);
			return model;
		}
		#endregion
	}
}
