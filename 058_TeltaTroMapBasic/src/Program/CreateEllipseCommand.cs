using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Class representing the Create Ellipse command statement
	/// </summary>
	public class CreateEllipseCommand : Statement
	{
		private IntoWinOrVarClause _into;
		/// <summary>
		/// IntoWinOrVar property
		/// </summary>
		public IntoWinOrVarClause IntoWinOrVar
		{
			get {return _into;}
			set {_into = value;}
		}

		private CoordinateClause _point1;
		/// <summary>
		/// Point1 property
		/// </summary>
		public CoordinateClause Point1 {get {return _point1;}}

		private CoordinateClause _point2;
		/// <summary>
		/// Point2 property
		/// </summary>
		public CoordinateClause Point2 {get {return _point2;}}

		private Expression _pen;
		/// <summary>
		/// Pen property
		/// </summary>
		public Expression Pen
		{
			get {return _pen;}
			set {_pen = value;}
		}

		private Expression _brush;
		/// <summary>
		/// Brush property
		/// </summary>
		public Expression Brush
		{
			get {return _brush;}
			set {_brush = value;}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="point1">The first point</param>
		/// <param name="point2">The second point</param>
		public CreateEllipseCommand(CoordinateClause point1, CoordinateClause point2)
		{
			_point1 = point1;
			_point2 = point2;
		}

		/// <summary>
		/// Generates the object's string representation.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
