// Stand-in for the Syncfusion grid's range types (GridRangeInfo, GridRangeInfoList), written from
// what the table browser calls: a range is a block of cells, whole rows, whole columns or the table.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridRangeInfoType { Empty, Cells, Rows, Cols, Table }

	/// <summary>An immutable range of the grid; rows and columns count from 0, the headers.</summary>
	[Serializable]
	public sealed class GridRangeInfo
	{
		private readonly GridRangeInfoType _type;
		private readonly int _top, _left, _bottom, _right;

		private GridRangeInfo(GridRangeInfoType type, int top, int left, int bottom, int right)
		{
			_type = type;
			_top = Math.Min(top, bottom);
			_bottom = Math.Max(top, bottom);
			_left = Math.Min(left, right);
			_right = Math.Max(left, right);
		}

		public static GridRangeInfo Cell(int row, int col) { return new GridRangeInfo(GridRangeInfoType.Cells, row, col, row, col); }
		public static GridRangeInfo Cells(int top, int left, int bottom, int right) { return new GridRangeInfo(GridRangeInfoType.Cells, top, left, bottom, right); }
		public static GridRangeInfo Row(int row) { return Rows(row, row); }
		public static GridRangeInfo Rows(int top, int bottom) { return new GridRangeInfo(GridRangeInfoType.Rows, top, 0, bottom, 0); }
		public static GridRangeInfo Col(int col) { return Cols(col, col); }
		public static GridRangeInfo Cols(int left, int right) { return new GridRangeInfo(GridRangeInfoType.Cols, 0, left, 0, right); }
		public static GridRangeInfo Table() { return new GridRangeInfo(GridRangeInfoType.Table, 0, 0, 0, 0); }
		public static GridRangeInfo EmptyRange() { return new GridRangeInfo(GridRangeInfoType.Empty, 0, 0, 0, 0); }

		public GridRangeInfoType RangeType { get { return _type; } }
		public int Top { get { return _top; } }
		public int Left { get { return _left; } }
		public int Bottom { get { return _bottom; } }
		public int Right { get { return _right; } }
		public bool IsEmpty { get { return _type == GridRangeInfoType.Empty; } }
		public bool IsTable { get { return _type == GridRangeInfoType.Table; } }
		public bool IsRows { get { return _type == GridRangeInfoType.Rows; } }
		public bool IsCols { get { return _type == GridRangeInfoType.Cols; } }
		public bool IsCells { get { return _type == GridRangeInfoType.Cells; } }

		/// <summary>Whether the range holds the given row, in any column.</summary>
		internal bool SpansRow(int row)
		{
			return _type == GridRangeInfoType.Table || _type == GridRangeInfoType.Cols
				|| ((_type == GridRangeInfoType.Rows || _type == GridRangeInfoType.Cells) && row >= _top && row <= _bottom);
		}

		/// <summary>Whether the range holds the given column, in any row.</summary>
		internal bool SpansCol(int col)
		{
			return _type == GridRangeInfoType.Table || _type == GridRangeInfoType.Rows
				|| ((_type == GridRangeInfoType.Cols || _type == GridRangeInfoType.Cells) && col >= _left && col <= _right);
		}

		public bool Contains(int row, int col)
		{
			switch (_type)
			{
				case GridRangeInfoType.Table: return true;
				case GridRangeInfoType.Rows: return row >= _top && row <= _bottom;
				case GridRangeInfoType.Cols: return col >= _left && col <= _right;
				case GridRangeInfoType.Cells: return row >= _top && row <= _bottom && col >= _left && col <= _right;
				default: return false;
			}
		}

		/// <summary>Whether every cell of the other range lies in this one.</summary>
		public bool Contains(GridRangeInfo other)
		{
			if (other == null || other.IsEmpty || IsEmpty)
				return false;
			if (IsTable)
				return true;
			switch (other._type)
			{
				case GridRangeInfoType.Cells:
					return Contains(other._top, other._left) && Contains(other._bottom, other._right);
				case GridRangeInfoType.Rows:
					return _type == GridRangeInfoType.Rows && other._top >= _top && other._bottom <= _bottom;
				case GridRangeInfoType.Cols:
					return _type == GridRangeInfoType.Cols && other._left >= _left && other._right <= _right;
				default:
					return false;
			}
		}

		public bool IntersectsWith(GridRangeInfo other)
		{
			if (other == null || other.IsEmpty || IsEmpty)
				return false;
			if (IsTable || other.IsTable)
				return true;
			bool rows = _type == GridRangeInfoType.Cols || other._type == GridRangeInfoType.Cols
				|| (other._top <= _bottom && other._bottom >= _top);
			bool cols = _type == GridRangeInfoType.Rows || other._type == GridRangeInfoType.Rows
				|| (other._left <= _right && other._right >= _left);
			return rows && cols;
		}

		/// <summary>The range as a block of cells within a grid of the given size.</summary>
		public GridRangeInfo ExpandRange(int rowCount, int colCount)
		{
			switch (_type)
			{
				case GridRangeInfoType.Table: return Cells(0, 0, rowCount, colCount);
				case GridRangeInfoType.Rows: return Cells(_top, 0, _bottom, colCount);
				case GridRangeInfoType.Cols: return Cells(0, _left, rowCount, _right);
				default: return this;
			}
		}

		public override bool Equals(object obj)
		{
			GridRangeInfo o = obj as GridRangeInfo;
			if ((object)o == null || o._type != _type)
				return false;
			switch (_type)
			{
				case GridRangeInfoType.Empty:
				case GridRangeInfoType.Table: return true;
				case GridRangeInfoType.Rows: return o._top == _top && o._bottom == _bottom;
				case GridRangeInfoType.Cols: return o._left == _left && o._right == _right;
				default: return o._top == _top && o._bottom == _bottom && o._left == _left && o._right == _right;
			}
		}

		public override int GetHashCode()
		{
			return ((int)_type * 397) ^ (_top * 31 + _left) ^ (_bottom * 17 + _right) << 8;
		}

		public static bool operator ==(GridRangeInfo a, GridRangeInfo b)
		{
			return (object)a == null ? (object)b == null : a.Equals(b);
		}

		public static bool operator !=(GridRangeInfo a, GridRangeInfo b) { return !(a == b); }

		public override string ToString()
		{
			switch (_type)
			{
				case GridRangeInfoType.Cells: return string.Format("R{0}C{1}:R{2}C{3}", _top, _left, _bottom, _right);
				case GridRangeInfoType.Rows: return string.Format("R{0}:R{1}", _top, _bottom);
				case GridRangeInfoType.Cols: return string.Format("C{0}:C{1}", _left, _right);
				case GridRangeInfoType.Table: return "Table";
				default: return "Empty";
			}
		}
	}

	/// <summary>An ordered list of ranges, such as the selection.</summary>
	[Serializable]
	public class GridRangeInfoList : IEnumerable
	{
		private readonly List<GridRangeInfo> _list = new List<GridRangeInfo>();

		[field: NonSerialized]
		internal event EventHandler Changed;

		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

		public int Count { get { return _list.Count; } }
		public GridRangeInfo this[int index] { get { return _list[index]; } }

		public int Add(GridRangeInfo range)
		{
			_list.Add(range);
			OnChanged();
			return _list.Count - 1;
		}

		public void Insert(int index, GridRangeInfo range) { _list.Insert(index, range); OnChanged(); }
		public void Remove(GridRangeInfo range) { if (_list.Remove(range)) OnChanged(); }
		public void RemoveAt(int index) { _list.RemoveAt(index); OnChanged(); }
		public void Clear() { if (_list.Count > 0) { _list.Clear(); OnChanged(); } }
		public bool Contains(GridRangeInfo range) { return _list.Contains(range); }
		public int IndexOf(GridRangeInfo range) { return _list.IndexOf(range); }

		/// <summary>Puts this list's ranges into the other list, from the given index on.</summary>
		public void CopyTo(GridRangeInfoList list, int index)
		{
			list._list.InsertRange(index, _list);
			list.OnChanged();
		}

		public bool AnyRangeContains(GridRangeInfo range)
		{
			foreach (GridRangeInfo r in _list)
				if (r.Contains(range))
					return true;
			return false;
		}

		public bool AnyRangeIntersects(GridRangeInfo range)
		{
			foreach (GridRangeInfo r in _list)
				if (r.IntersectsWith(range))
					return true;
			return false;
		}

		public GridRangeInfoList GetRangesIntersecting(GridRangeInfo range)
		{
			GridRangeInfoList result = new GridRangeInfoList();
			foreach (GridRangeInfo r in _list)
				if (r.IntersectsWith(range))
					result._list.Add(r);
			return result;
		}

		/// <summary>The ranges of the given type (whole columns, or the table).</summary>
		public GridRangeInfoList GetColRanges(GridRangeInfoType type)
		{
			return OfKind(type);
		}

		public GridRangeInfoList GetRowRanges(GridRangeInfoType type)
		{
			return OfKind(type);
		}

		private GridRangeInfoList OfKind(GridRangeInfoType type)
		{
			GridRangeInfoList result = new GridRangeInfoList();
			foreach (GridRangeInfo r in _list)
				if (r.RangeType == type || r.IsTable)
					result._list.Add(r);
			return result;
		}

		public IEnumerator GetEnumerator() { return _list.ToArray().GetEnumerator(); }
	}
}
