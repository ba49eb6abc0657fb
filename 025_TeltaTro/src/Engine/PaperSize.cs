/*
 * Mutable value type holding a paper width, a height and the PaperUnit they are measured in. The
 * two-argument constructor uses one value for both sides, so new PaperSize(10, unit) is a 10 by 10
 * square. The setters apply no range checks.
 */
using TeltaTro.Geometry;

namespace TeltaTro.Engine
{
	public struct PaperSize
	{
		private double _dWidth;

		private double _dHeight;

		private PaperUnit _unit;

		public double Width
		{
			get
			{
				return _dWidth;
			}
			set
			{
				_dWidth = value;
			}
		}

		public double Height
		{
			get
			{
				return _dHeight;
			}
			set
			{
				_dHeight = value;
			}
		}

		public PaperUnit Unit
		{
			get
			{
				return _unit;
			}
			set
			{
				_unit = value;
			}
		}

		public PaperSize(double value, PaperUnit unit)
		{
			_dWidth = value;
			_dHeight = value;
			_unit = unit;
		}

		public PaperSize(double width, double height, PaperUnit unit)
		{
			_dWidth = width;
			_dHeight = height;
			_unit = unit;
		}
	}
}
