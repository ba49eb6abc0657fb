using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Class representing the Create Cartographic Legend command statement
	/// </summary>
	public class CreateCartographicLegendCommand : AddCartographicFrameCommand
	{
		private HeightClause _height;
		private WidthClause _width;
		/// <summary>
		/// Portrait and Landscape are separate flags, and nothing here stops both from being true.
		/// </summary>
		private bool _behind;
		private bool _portrait;
		private bool _landscape;
		private Expression _windowTitle;
		private PositionClause _position;
		private OnOffClause _scrollBars;
		/// <summary>
		/// Defaults to None, meaning no style-size option was given.
		/// </summary>
		private StyleSize _styleSize = StyleSize.None;

		/// <summary>
		/// Height clause
		/// </summary>
		public HeightClause Height
		{
			get {return _height;}
			set {_height = value;}
		}

		/// <summary>
		/// Width clause
		/// </summary>
		public WidthClause Width
		{
			get {return _width;}
			set {_width = value;}
		}

		/// <summary>
		/// Behind flag
		/// </summary>
		public bool Behind
		{
			get {return _behind;}
			set {_behind = value;}
		}

		/// <summary>
		/// Portrait flag
		/// </summary>
		public bool Portrait
		{
			get {return _portrait;}
			set {_portrait = value;}
		}

		/// <summary>
		/// Landscape flag
		/// </summary>
		public bool Landscape
		{
			get {return _landscape;}
			set {_landscape = value;}
		}

		/// <summary>
		/// Position clause
		/// </summary>
		public PositionClause Position
		{
			get {return _position;}
			set {_position = value;}
		}

		/// <summary>
		/// Scroll bars clause
		/// </summary>
		public OnOffClause ScrollBars
		{
			get {return _scrollBars;}
			set {_scrollBars = value;}
		}

		/// <summary>
		/// Window title
		/// </summary>
		public Expression WindowTitle
		{
			get {return _windowTitle;}
			set {_windowTitle = value;}
		}

		/// <summary>
		/// Style size
		/// </summary>
		public StyleSize StyleSize
		{
			get {return _styleSize;}
			set {_styleSize = value;}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public CreateCartographicLegendCommand()
		{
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
