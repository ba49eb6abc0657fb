using System;


namespace TeltaTro.MapBasic.Symbols
{

	/// <summary>
	/// Char Data Type
	/// </summary>
	public class CharType : DataType
	{
		/// <summary>
		/// Width
		/// </summary>
		public Program.Expression Width {get {return _width;}}

		/// <summary>
		/// Width stays as an unevaluated expression and may be null if the parser passes none.
		/// </summary>
		private Program.Expression _width;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="width"></param>
		public CharType(Program.Expression width) : base ("Char")
		{
			_width = width;
		}

		/// <summary>
		/// CanAccept
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public override bool CanAccept(DataType type)
		{
			// Only string-like types can be assigned into a Char. Width plays no part, so Char(10)
			// and Char(20) accept each other.
			return (type is StringType || type is IdentifierType || type is CharType);
		}

		/// <summary>
		/// CanBecome
		/// </summary>
		/// <param name="newType"></param>
		/// <returns></returns>
		public override bool CanBecome(DataType newType)
		{
			// Mirrors CanAccept, so the assignment rule is symmetric for these three types.
			return (newType is StringType || newType is IdentifierType || newType is CharType);
		}
	}
}
