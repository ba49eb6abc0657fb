namespace TeltaTro.Browser
{
	/// <summary>
	/// Key of a cached cell: its row and the stable key of its column.
	/// </summary>
	internal struct Cell
	{
		private int _row;
		private int _column;

		public Cell(int row, int column)
		{
			_row = row;
			_column = column;
		}

		public int Row
		{
			get { return _row; }
		}

		public int Column
		{
			get { return _column; }
		}

		public override bool Equals(object obj)
		{
			return obj is Cell && ((Cell)obj)._row == _row && ((Cell)obj)._column == _column;
		}

		public override int GetHashCode()
		{
			return (_row * 397) ^ _column;
		}
	}
}
