using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Class representing the Create Cutter command statement
	/// </summary>
	public class CreateCutterCommand : Statement
	{
		/// <summary>
		/// Flag to indicate whether or not Into keyword was seen
		/// </summary>
		public bool IntoSeen
		{
			get {return _intoSeen;}
		}
		/// <summary>
		/// Defaults to false. The constructor only ever moves it to true.
		/// </summary>
		private bool _intoSeen = false;

		/// <summary>
		/// Constructor with flag
		/// </summary>
		/// <param name="intoSeen">Flag to indicate whether or not Into keyword was seen</param>
		public CreateCutterCommand(bool intoSeen)
		{
			// The check is redundant: assigning a false value would leave the field false anyway.
			if (intoSeen)
				_intoSeen = intoSeen;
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
