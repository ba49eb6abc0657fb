using System;
using System.Collections.Generic;
using System.Drawing;
using TeltaTro.Data;
using TeltaTro.Styles;

namespace TeltaTro.Raster
{
	/// <summary>
	/// Places the inflections (breaks) of a grid's colour ramp, by equal or custom cell shares or
	/// values, from the cell values of the grid, and reports the share of cells at or below each.
	/// </summary>
	public class GridInflectionCalculator
	{
		private double[] _cells;
		private Inflection[] _inflections;
		private InflectionMethod _method = InflectionMethod.CustomValue;
		private double _roundBy;

		public GridInflectionCalculator(TableInfoGrid tableInfoGrid, Inflection[] inflections)
			: this(ReadCells(tableInfoGrid.DataPath), inflections)
		{
		}

		private GridInflectionCalculator(double[] cells, Inflection[] inflections)
		{
			_cells = cells;
			Array.Sort(_cells);
			_inflections = CloneAll(inflections);
		}

		private static double[] ReadCells(string gridFile)
		{
			GridRead grid = new GridRead(gridFile, null);
			List<double> cells = new List<double>();
			grid.StartRead();
			try
			{
				for (int row = 0; row < grid.GridInfo.Height; row++)
					for (int col = 0; col < grid.GridInfo.Width; col++)
					{
						bool isNull;
						double value;
						if (grid.GetValue(col, row, out isNull, out value) && !isNull)
							cells.Add(value);
					}
			}
			finally
			{
				grid.EndRead();
			}
			return cells.ToArray();
		}

		public InflectionMethod Method
		{
			get { return _method; }
		}

		/// <summary>
		/// The step the values are rounded to; zero or less means no rounding.
		/// </summary>
		public double RoundBy
		{
			get { return _roundBy; }
			set { _roundBy = value; }
		}

		public bool Rounding
		{
			get { return _roundBy > 0.0; }
		}

		public Inflection[] Inflections
		{
			get { return _inflections; }
		}

		public int InflectionCount
		{
			get { return _inflections.Length; }
		}

		public double MinDataValue
		{
			get { return _cells.Length == 0 ? 0.0 : _cells[0]; }
		}

		public double MaxDataValue
		{
			get { return _cells.Length == 0 ? 0.0 : _cells[_cells.Length - 1]; }
		}

		/// <summary>
		/// The percentage of cells whose value is at or below each inflection's value.
		/// </summary>
		public double[] InflectionPercentages
		{
			get
			{
				double[] percentages = new double[_inflections.Length];
				for (int i = 0; i < _inflections.Length; i++)
					percentages[i] = PercentAtOrBelow(_inflections[i].Value);
				return percentages;
			}
		}

		/// <summary>
		/// Places <paramref name="count"/> inflections by the method and returns a copy of them.
		/// Under the custom cell method the inflection values hold the wanted cell percentages.
		/// </summary>
		public Inflection[] Calculate(InflectionMethod method, int count)
		{
			Inflection[] result = new Inflection[count];
			for (int i = 0; i < count; i++)
			{
				double at = count == 1 ? 0.0 : (double)i / (count - 1);
				double value;
				switch (method)
				{
					case InflectionMethod.EqualCell:
						value = ValueAtPercent(at * 100.0);
						break;
					case InflectionMethod.EqualValue:
						value = MinDataValue + at * (MaxDataValue - MinDataValue);
						break;
					case InflectionMethod.CustomCell:
						value = ValueAtPercent(i < _inflections.Length ? _inflections[i].Value : 100.0);
						break;
					default:
						value = i < _inflections.Length ? _inflections[i].Value : MaxDataValue;
						break;
				}
				if (Rounding && method != InflectionMethod.CustomValue)
					value = Math.Round(value / _roundBy) * _roundBy;
				result[i] = new Inflection(value, ColorAt(at));
			}
			_inflections = result;
			_method = method;
			return CloneAll(result);
		}

		/// <summary>
		/// Reverses the order of the colours over the inflections and returns a copy of them.
		/// </summary>
		public Inflection[] FlipColors()
		{
			int n = _inflections.Length;
			for (int i = 0; i < n / 2; i++)
			{
				Color c = _inflections[i].Color;
				_inflections[i].Color = _inflections[n - 1 - i].Color;
				_inflections[n - 1 - i].Color = c;
			}
			return CloneAll(_inflections);
		}

		private double PercentAtOrBelow(double value)
		{
			if (_cells.Length == 0)
				return 0.0;
			int lo = 0, hi = _cells.Length;
			while (lo < hi)
			{
				int mid = (lo + hi) / 2;
				if (_cells[mid] <= value) lo = mid + 1; else hi = mid;
			}
			return 100.0 * lo / _cells.Length;
		}

		private double ValueAtPercent(double percent)
		{
			if (_cells.Length == 0)
				return 0.0;
			int index = (int)Math.Ceiling(percent / 100.0 * _cells.Length) - 1;
			return _cells[Math.Max(0, Math.Min(_cells.Length - 1, index))];
		}

		/// <summary>
		/// The colour of the current ramp at a fraction (0 to 1) of its length.
		/// </summary>
		private Color ColorAt(double at)
		{
			int n = _inflections.Length;
			if (n == 0)
				return Color.Black;
			if (n == 1)
				return _inflections[0].Color;
			double pos = at * (n - 1);
			int i = Math.Min(n - 2, (int)pos);
			double f = pos - i;
			Color a = _inflections[i].Color, b = _inflections[i + 1].Color;
			return Color.FromArgb(
				(int)Math.Round(a.A + (b.A - a.A) * f), (int)Math.Round(a.R + (b.R - a.R) * f),
				(int)Math.Round(a.G + (b.G - a.G) * f), (int)Math.Round(a.B + (b.B - a.B) * f));
		}

		private static Inflection[] CloneAll(Inflection[] inflections)
		{
			Inflection[] copy = new Inflection[inflections.Length];
			for (int i = 0; i < copy.Length; i++)
				copy[i] = (Inflection)inflections[i].Clone();
			return copy;
		}
	}
}
