using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Class representing Create Arc command statement
	/// </summary>
	public class CreateArcCommand : Statement
	{
		/// <summary>
		/// The parser fills these through the setters. The default constructor leaves every part
		/// null, including the points and angles.
		/// </summary>
		private Expression _windowId;
		private VariableRef _variable;
		private Expression _x1;
		private Expression _y1;
		private Expression _x2;
		private Expression _y2;
		private Expression _startAngle;
		private Expression _endAngle;
		private Expression _pen;

		/// <summary>
		/// Window ID
		/// </summary>
		public Expression WindowId
		{
			get {return _windowId;}
			set {_windowId = value;}
		}

		/// <summary>
		/// Variable reference
		/// </summary>
		public VariableRef Variable
		{
			get {return _variable;}
			set {_variable = value;}
		}

		/// <summary>
		/// X-coordinate for point 1
		/// </summary>
		public Expression X1
		{
			get {return _x1;}
			set {_x1 = value;}
		}
	
		/// <summary>
		/// Y-coordinate for point 1
		/// </summary>
		public Expression Y1
		{
			get {return _y1;}
			set {_y1 = value;}
		}
	
		/// <summary>
		/// X-coordinate for point 2
		/// </summary>
		public Expression X2
		{
			get {return _x2;}
			set {_x2 = value;}
		}
	
		/// <summary>
		/// Y-coordinate for point 2
		/// </summary>
		public Expression Y2
		{
			get {return _y2;}
			set {_y2 = value;}
		}

		/// <summary>
		/// Start angle
		/// </summary>
		public Expression StartAngle
		{
			get {return _startAngle;}
			set {_startAngle = value;}
		}
		
		/// <summary>
		/// End angle
		/// </summary>
		public Expression EndAngle
		{
			get {return _endAngle;}
			set {_endAngle = value;}
		}

		/// <summary>
		/// Pen
		/// </summary>
		public Expression Pen
		{
			get {return _pen;}
			set {_pen = value;}
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public CreateArcCommand()
		{
		}

		/// <summary>
		/// Generates the object's string representation.
		/// </summary>
		public override void Gen(Target target)
		{
			// Dispatches to the target overload for CreateArcCommand, which decides how any parts
			// still null are written.
			target.Gen(this);
		}
	}

}
