// Stand-in for the Syncfusion grid's cell style, border, enum and event argument types, written
// from what the table browser calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridBorderStyle { None, Solid, Dashed, Dotted }
	public enum GridBorderWeight { VeryThin, Thin, Medium, Thick, Double }
	public enum GridShowButtons { Show, ShowCurrentRow, ShowCurrentCell, Hide }
	public enum GridScrollbarMode { Disabled, Automatic, Enabled }
	[Flags] public enum GridScrollCurrentCellReason { None = 0, MoveTo = 1, Activate = 2, Any = 4, All = 7 }
	[Flags] public enum GridResizeToFitOptions { None = 0, IncludeHeaders = 1, IncludeFooters = 2, NoShrinkSize = 4 }
	public enum GridResizeCellsReason { SizeUserInterface, SizeUserDouble, ResizeToFit }
	public enum GridCellSizeKind { VisibleCells, StaticCellWidths = 1, StaticCellHeights = 1 }
	public enum GridTriangleDirection { Up, Down, Left, Right }
	public enum GridQueryBounds { Width, Height }
	[Flags] public enum GridTextInfoTypes { None = 0, PropertyText = 1, Value = 2 }

	/// <summary>Names of the cell types the grid knows.</summary>
	public static class GridCellTypeName
	{
		public const string Header = "Header";
		public const string TextBox = "TextBox";
		public const string Static = "Static";
		public const string MonthCalendar = "MonthCalendar";
		public const string ComboBox = "ComboBox";
		public const string FormulaCell = "FormulaCell";
	}

	[Serializable]
	public class GridBorder
	{
		public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight)
		{
			Style = style;
			Color = color;
			Weight = weight;
		}

		public GridBorder(GridBorderStyle style, Color color) : this(style, color, GridBorderWeight.Thin) { }
		public GridBorder(GridBorderStyle style) : this(style, SystemColors.ControlDark, GridBorderWeight.Thin) { }

		public GridBorderStyle Style { get; private set; }
		public Color Color { get; private set; }
		public GridBorderWeight Weight { get; private set; }
	}

	/// <summary>The four borders of a cell; a null border means the grid's default lines.</summary>
	[Serializable]
	public class GridBordersInfo
	{
		public GridBorder Left { get; set; }
		public GridBorder Right { get; set; }
		public GridBorder Top { get; set; }
		public GridBorder Bottom { get; set; }
	}

	[Serializable]
	public class GridFontInfo
	{
		public bool Bold { get; set; }
		public bool Italic { get; set; }
		public bool Underline { get; set; }
		public string Facename { get; set; }
		public float Size { get; set; }

		/// <summary>The font to draw with, based on the grid's font.</summary>
		public Font ToFont(Font baseFont)
		{
			FontStyle style = (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0);
			string face = string.IsNullOrEmpty(Facename) ? baseFont.FontFamily.Name : Facename;
			float size = Size > 0 ? Size : baseFont.Size;
			if (style == baseFont.Style && face == baseFont.FontFamily.Name && size == baseFont.Size)
				return baseFont;
			return new Font(face, size, style);
		}
	}

	/// <summary>Which cell a style belongs to.</summary>
	public class GridStyleInfoIdentity
	{
		public GridStyleInfoIdentity(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}

	/// <summary>How a cell looks and what it holds. Text is the cell value shown as a string.</summary>
	[Serializable]
	public class GridStyleInfo
	{
		private GridFontInfo _font = new GridFontInfo();
		private GridBordersInfo _borders = new GridBordersInfo();
		[NonSerialized] private object _tag;
		[NonSerialized] private GridStyleInfoIdentity _identity;

		public GridStyleInfo() { }

		internal GridStyleInfo(GridStyleInfo copy, GridStyleInfoIdentity identity)
		{
			if (copy != null)
			{
				Description = copy.Description;
				CellType = copy.CellType;
				CellValue = copy.CellValue;
				CellValueType = copy.CellValueType;
				Format = copy.Format;
				ShowButtons = copy.ShowButtons;
				BackColor = copy.BackColor;
				TextColor = copy.TextColor;
				HorizontalAlignment = copy.HorizontalAlignment;
				RightToLeft = copy.RightToLeft;
				ReadOnly = copy.ReadOnly;
				_font = new GridFontInfo { Bold = copy._font.Bold, Italic = copy._font.Italic, Underline = copy._font.Underline,
					Facename = copy._font.Facename, Size = copy._font.Size };
				_tag = copy._tag;
			}
			_identity = identity;
		}

		public string Description { get; set; } = "";
		public string CellType { get; set; } = GridCellTypeName.TextBox;
		public object CellValue { get; set; }
		public Type CellValueType { get; set; }
		public string Format { get; set; } = "";
		public GridShowButtons ShowButtons { get; set; } = GridShowButtons.Show;
		public Color BackColor { get; set; } = SystemColors.Window;
		public Color TextColor { get; set; } = SystemColors.WindowText;
		public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Left;
		public RightToLeft RightToLeft { get; set; } = RightToLeft.Inherit;
		public bool ReadOnly { get; set; }
		public object Tag { get { return _tag; } set { _tag = value; } }
		public GridFontInfo Font { get { return _font; } }
		public GridBordersInfo Borders { get { return _borders; } }
		public object Identity { get { return _identity; } }

		public string Text
		{
			get { return CellValue == null ? "" : Convert.ToString(CellValue); }
			set { CellValue = value; }
		}

		/// <summary>The value formatted for display: Format applies to values that can be formatted.</summary>
		public string FormattedText
		{
			get
			{
				IFormattable f = CellValue as IFormattable;
				if (f != null && !string.IsNullOrEmpty(Format))
				{
					try { return f.ToString(Format, null); }
					catch (FormatException) { }
				}
				return Text;
			}
		}
	}

	#region Event arguments
	public class GridCellEventArgs : EventArgs
	{
		public GridCellEventArgs(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}

	public class GridQueryCellInfoEventArgs : GridCellEventArgs
	{
		public GridQueryCellInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style) : base(rowIndex, colIndex) { Style = style; }
		public GridStyleInfo Style { get; private set; }
		public bool Handled { get; set; }
	}

	public class GridSaveCellInfoEventArgs : GridQueryCellInfoEventArgs
	{
		public GridSaveCellInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style) : base(rowIndex, colIndex, style) { }
	}

	public class GridPrepareViewStyleInfoEventArgs : GridCellEventArgs
	{
		public GridPrepareViewStyleInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style) : base(rowIndex, colIndex) { Style = style; }
		public GridStyleInfo Style { get; private set; }
	}

	public class GridRowColCountEventArgs : EventArgs
	{
		public GridRowColCountEventArgs(int count) { Count = count; }
		public int Count { get; set; }
		public bool Handled { get; set; }
	}

	public class GridRangeMovedEventArgs : EventArgs
	{
		public GridRangeMovedEventArgs(int from, int count, int target, bool success) { From = from; Count = count; Target = target; Success = success; }
		public int From { get; private set; }
		/// <summary>Whether the rows or columns were moved.</summary>
		public bool Success { get; private set; }
		public int Count { get; private set; }
		public int Target { get; private set; }
	}

	public class GridRowColHiddenEventArgs : EventArgs
	{
		public GridRowColHiddenEventArgs(int from, int to, bool[] savedValues) { From = from; To = to; SavedValues = savedValues; }
		public int From { get; private set; }
		public int To { get; private set; }
		/// <summary>The hidden states the rows or columns had before the change.</summary>
		public bool[] SavedValues { get; private set; }
	}

	public class GridRowColSizeChangedEventArgs : EventArgs
	{
		public GridRowColSizeChangedEventArgs(int from, int to, int[] savedValues) { From = from; To = to; SavedValues = savedValues; }
		public int From { get; private set; }
		public int To { get; private set; }
		/// <summary>The sizes the rows or columns had before the change.</summary>
		public int[] SavedValues { get; private set; }
	}

	public class GridSelectionChangingEventArgs : CancelEventArgs
	{
		public GridSelectionChangingEventArgs(GridRangeInfo range) { Range = range; }
		public GridRangeInfo Range { get; private set; }
	}

	public class GridSelectionChangedEventArgs : EventArgs
	{
		public GridSelectionChangedEventArgs(GridRangeInfo range) { Range = range; }
		public GridRangeInfo Range { get; private set; }
	}

	public class GridCellClickEventArgs : GridCellEventArgs
	{
		public GridCellClickEventArgs(int rowIndex, int colIndex, MouseEventArgs mouseEventArgs) : base(rowIndex, colIndex)
		{
			MouseEventArgs = mouseEventArgs;
		}
		public MouseEventArgs MouseEventArgs { get; private set; }
	}

	public class GridCurrentCellDeactivatedEventArgs : EventArgs
	{
		public GridCurrentCellDeactivatedEventArgs(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}

	public class GridResizingColumnsEventArgs : CancelEventArgs
	{
		public GridResizingColumnsEventArgs(GridRangeInfo columns, int width, GridResizeCellsReason reason)
		{
			Columns = columns; Width = width; Reason = reason;
		}
		public GridRangeInfo Columns { get; private set; }
		public int Width { get; set; }
		public GridResizeCellsReason Reason { get; private set; }
	}

	public class GridResizingRowsEventArgs : CancelEventArgs
	{
		public GridResizingRowsEventArgs(GridRangeInfo rows, int height, GridResizeCellsReason reason)
		{
			Rows = rows; Height = height; Reason = reason;
		}
		public GridRangeInfo Rows { get; private set; }
		public int Height { get; set; }
		public GridResizeCellsReason Reason { get; private set; }
	}

	public delegate void GridQueryCellInfoEventHandler(object sender, GridQueryCellInfoEventArgs e);
	public delegate void GridSaveCellInfoEventHandler(object sender, GridSaveCellInfoEventArgs e);
	public delegate void GridPrepareViewStyleInfoEventHandler(object sender, GridPrepareViewStyleInfoEventArgs e);
	public delegate void GridRowColCountEventHandler(object sender, GridRowColCountEventArgs e);
	public delegate void GridRangeMovedEventHandler(object sender, GridRangeMovedEventArgs e);
	public delegate void GridRowColHiddenEventHandler(object sender, GridRowColHiddenEventArgs e);
	public delegate void GridRowColSizeChangedEventHandler(object sender, GridRowColSizeChangedEventArgs e);
	public delegate void GridSelectionChangingEventHandler(object sender, GridSelectionChangingEventArgs e);
	public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
	public delegate void GridCellClickEventHandler(object sender, GridCellClickEventArgs e);
	public delegate void GridCurrentCellDeactivatedEventHandler(object sender, GridCurrentCellDeactivatedEventArgs e);
	public delegate void GridResizingColumnsEventHandler(object sender, GridResizingColumnsEventArgs e);
	public delegate void GridResizingRowsEventHandler(object sender, GridResizingRowsEventArgs e);
	#endregion
}
