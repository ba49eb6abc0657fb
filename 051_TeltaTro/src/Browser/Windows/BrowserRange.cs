using System;

namespace TeltaTro.Browser.Windows
{
    /// <summary>
    /// A range of cells from a browser data view
    /// </summary>
    public class BrowserRange
    {
        private RangeType _type;
        private int _top;
        private int _bottom;
        private int _left;
        private int _right;

        public static BrowserRange Cell(int row, int column)
        {
            return new BrowserRange(row, column, row, column, RangeType.Cell);
        }

        /// <summary>
        /// Bounds are stored as given, without reordering.
        /// </summary>
        public static BrowserRange Cells(int top, int left, int bottom, int right)
        {
            return new BrowserRange(top, left, bottom, right, RangeType.Cell);
        }

        public static BrowserRange Row(int index)
        {
            // Row ranges keep both column bounds at 0, so Width is always 1 and only Height
            // carries information.
            return new BrowserRange(index, 0, index, 0, RangeType.Row);
        }

        public static BrowserRange Rows(int from, int to)
        {
            return new BrowserRange(from, 0, to, 0, RangeType.Row);
        }

        public static BrowserRange Column(int index)
        {
            // Column ranges keep both row bounds at 0, so Height is always 1.
            return new BrowserRange(0, index, 0, index, RangeType.Column);
        }

        public static BrowserRange Columns(int from, int to)
        {
            return new BrowserRange(0, from, 0, to, RangeType.Column);
        }

        public static BrowserRange Table()
        {
            // All bounds are zero, so only Type separates this from Cell(0, 0), Row(0) and
            // Column(0) in Equals.
            return new BrowserRange(0, 0, 0, 0, RangeType.Table);
        }

        private BrowserRange(int top, int left, int bottom, int right, RangeType type) 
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

        /// <summary>
        /// Bounds are inclusive: Rows(2, 5) gives 5 - 2 + 1 = 4. Bounds are not checked, so a
        /// bottom below top gives zero or less.
        /// </summary>
        public int Height
        {
            get { return Bottom - Top + 1; }
        }

        public int Width
        {
            get { return Right - Left + 1; }
        }

        public override bool Equals(object obj)
        {
            BrowserRange other = obj as BrowserRange;
            if (other == null)
            {
                return false;
            }
            return Type == other.Type &&
                Top == other.Top &&
                Left == other.Left &&
                Bottom == other.Bottom &&
                Right == other.Right;
        }

        /// <summary>
        /// Uses the same fields as Equals, so equal ranges hash equally. Overflow wraps in the
        /// default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash += 37 * hash + Type.GetHashCode();
            hash += 37 * hash + Top.GetHashCode();
            hash += 37 * hash + Left.GetHashCode();
            hash += 37 * hash + Bottom.GetHashCode();
            hash += 37 * hash + Right.GetHashCode();
            return hash;
        }

        /// <summary>
        /// The operands are cast to object so the null checks compare references instead of calling
        /// this operator again.
        /// </summary>
        public static bool operator ==(BrowserRange lhs, BrowserRange rhs)
        {
            // If both are null, return true.
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            //If either one of the pair is null then return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(BrowserRange lhs, BrowserRange rhs)
        {
            return !(lhs == rhs);
        }

        ///<summary>
        ///An enumeration used to identify the type of a <see cref="BrowserRange"/>.
        ///CELL - A range defining a cell or collection of cell's.
        ///ROW - A range defining a set of one or more rows.
        ///COLUMN - A range defining a set of one or more columns.
        ///TABLE - A range defining the entire table.
        ///</summary>
        public enum RangeType
        {
            Cell,
            Row,
            Column,
            Table
        }
    }     
}
