/*
 * Describes a rectangular selection over browser data as a kind plus inclusive top, left, bottom
 * and right bounds. Values are built only through the static factory methods, because the
 * constructor is private and nothing changes the fields afterwards. Row and column ranges store
 * zero on the axis they ignore, and a table range stores zero everywhere, so the kind matters as
 * much as the numbers. Equality, hashing and both operators compare the kind and all four bounds,
 * and ArrayEquals and Contains build on them.
 */
using System;

namespace TeltaTro.Browser
{
    /// <summary>
    /// Specifies a range for browser data.
    /// </summary>
    public class BrowserDataRange
    {
        /// <summary>
        /// The type of range being specified.
        /// </summary>
        public enum RangeType
        {
            /// <summary>
            /// A single cell or a rectangle of cells.
            /// </summary>
            Cell,

            /// <summary>
            /// A range of rows.
            /// </summary>
            Row,

            /// <summary>
            /// A range of columns.
            /// </summary>
            Column,

            /// <summary>
            /// A range of all the cells displayed in the Browser window.
            /// </summary>
            Table
        }

        private RangeType _type;

        private int _top;

        private int _bottom;

        private int _left;

        private int _right;

        /// <summary>
        /// The cell represented by the specified row and column indexes.
        /// </summary>
        public static BrowserDataRange Cell(int row, int column)
        {
            return new BrowserDataRange(row, column, row, column, RangeType.Cell);
        }

        /// <summary>
        /// No ordering of the arguments is checked, so a bottom above top gives a Height of zero or
        /// less.
        /// </summary>
        public static BrowserDataRange Cells(int top, int left, int bottom, int right)
        {
            return new BrowserDataRange(top, left, bottom, right, RangeType.Cell);
        }
        /// <summary>
        /// The single row at the specified index.
        /// </summary>
        public static BrowserDataRange Row(int index)
        {
            // The column bounds are fixed at zero, so Width reports 1 even though a row range
            // spans every column.
            return new BrowserDataRange(index, 0, index, 0, RangeType.Row);
        }

        public static BrowserDataRange Rows(int from, int to) {
            return new BrowserDataRange(from, 0, to, 0, RangeType.Row);
        }
        /// <summary>
        /// The single column at the specified index.
        /// </summary>
        public static BrowserDataRange Column(int index)
        {
            return new BrowserDataRange(0, index, 0, index, RangeType.Column);
        }

        public static BrowserDataRange Columns(int from, int to) {
            return new BrowserDataRange(0, from, 0, to, RangeType.Column);
        }

        /// <summary>
        /// All the cells displayed in the Browser window.
        /// </summary>
        public static BrowserDataRange Table()
        {
            // All bounds are zero, so Height and Width report 1, and Contains returns false
            // whenever this range is the receiver.
            return new BrowserDataRange(0, 0, 0, 0, RangeType.Table);
        }



        /// <summary>
        /// Parameters come in the order top, left, bottom, right, which is not the order the fields
        /// are declared in, so callers must keep to this order.
        /// </summary>
        private BrowserDataRange(int top, int left, int bottom, int right, RangeType type)
        {
            _type = type;
            _top = top;
            _left = left;
            _bottom = bottom;
            _right = right;
        }

        public RangeType Type
        {
            get { return _type; }
        }

        public int Top
        {
            get { return _top; }
        }

        public int Bottom
        {
            get { return _bottom; }
        }

        public int Left
        {
            get { return _left; }
        }

        public int Right
        {
            get { return _right; }
        }


        public int Height
        {
            // Bounds are inclusive, so Rows(2, 5) gives 5 - 2 + 1 = 4.
            get { return Bottom - Top + 1; }
        }

        public int Width
        {
            get { return Right - Left + 1; }
        }

        public override bool Equals(object obj)
        {
            BrowserDataRange rhs = obj as BrowserDataRange;

            if (rhs == null)
            {
                return false;
            }

            // The kind must match too, because Row(0), Column(0) and Cell(0, 0) all store four
            // zero bounds yet compare as different.
            return Type == rhs.Type && Top == rhs.Top && Left == rhs.Left && Bottom == rhs.Bottom && Right == rhs.Right;
        }


        public override int GetHashCode()
        {
            int hash = 17;

            // Each step works out to hash = 38 * hash + field, and in the default unchecked
            // context a large result wraps around rather than throwing.
            hash += 37 * hash + Type.GetHashCode();
            hash += 37 * hash + Top.GetHashCode();
            hash += 37 * hash + Left.GetHashCode();
            hash += 37 * hash + Bottom.GetHashCode();
            hash += 37 * hash + Right.GetHashCode();
            return hash;
        }

        public static bool operator ==(BrowserDataRange lhs, BrowserDataRange rhs)
        {
            // Casting to object makes these null tests skip this operator, which would otherwise
            // call itself without end.
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }

            if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(BrowserDataRange lhs, BrowserDataRange rhs)
        {
            return !(lhs == rhs);
        }

        public bool Contains(BrowserDataRange dataRange) {
            // dataRange must not be null, and ranges of different kinds never contain one another.
            if (Type != dataRange.Type) {
                return false;
            }
            switch (Type) {
                case RangeType.Cell:
                    // For example, Cells(1, 1, 4, 4) contains Cell(2, 3) because 3 >= 1, 2 >= 1, 3
                    // <= 4 and 2 <= 4.
                    return dataRange.Left >= Left && dataRange.Top >= Top && dataRange.Right <= Right && dataRange.Bottom <= Bottom;
                case RangeType.Row:
                    return dataRange.Top >= Top && dataRange.Bottom <= Bottom;
                case RangeType.Column:
                    return dataRange.Left >= Left && dataRange.Right <= Right;
                // Table ranges land here, so Contains returns false even when both ranges are
                // tables.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Two null arrays are equal. Otherwise elements are compared by position with the ==
        /// operator, so order matters and two null elements in the same slot count as equal.
        /// </summary>
        public static bool ArrayEquals(BrowserDataRange[] range1, BrowserDataRange[] range2) {
            if (range1 == null && range2 == null) {
                return true;
            }
            if (range1 == null || range2 == null) {
                return false;
            }
            if (range1.Length != range2.Length) {
                return false;
            }

            for (int i = 0; i < range1.Length; i++) {
                if (range1[i] != range2[i]) {
                    return false;
                }
            }
            return true;
        }

    }
}
