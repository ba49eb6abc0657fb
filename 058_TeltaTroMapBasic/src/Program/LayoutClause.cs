/*
 * Groups a position, width and height clause with min and max flags; X, Y and PositionUnits read
 * through to the PositionClause.
 */
namespace TeltaTro.MapBasic.Program
{
	public class LayoutClause
	{
		public LayoutClause()
		{
		}

		/// <summary>
		/// Reads through _position, so X, Y and PositionUnits throw NullReferenceException until
		/// PositionClause has been set.
		/// </summary>
		public Expression X
		{
			get{return _position.X;}
		}

		public Expression Y
		{
			get{return _position.Y;}
		}
		private PositionClause _position;
		public PositionClause PositionClause
		{
			get {return _position;}
			set {_position = value;}
		}
		public Expression PositionUnits
		{
			get{return _position.Units;}
		}
		
		private WidthClause _width;
		public WidthClause WidthClause
		{
			get {return _width;}
			set {_width = value;}
		}
		private HeightClause _height;
		public HeightClause HeightClause
		{
			get {return _height;}
			set {_height = value;}
		}
		private bool _min;
		public bool Min
		{
			get {return _min;}
			set {_min = value;}
		}
		
		private bool _max;
		public bool Max
		{
			get {return _max;}
			set {_max = value;}
		}
		
		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
