using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/* $SetDateWindowCommand$
	 * Ensemble De Fenêtres De Date Expression Booléen
	 */
	/// <summary>
	/// Summary description for SetDateWindowCommand.
	/// </summary>
	public class SetDateWindowCommand: Statement
	{
		private Expression _nYear;
		/// <summary>
		/// True selects the offset form of the statement; the year expression is stored
		/// unevaluated.
		/// </summary>
		private bool _offSet;

		public Expression NYear
		{
			get
			{
				return this._nYear;
			}
		}
		public bool OffSet
		{
			get
			{
				return this._offSet;
			}
		}

		/// <summary>
		/// Both values are read-only after construction.
		/// </summary>
		public SetDateWindowCommand(Expression nYear, bool offSet)
		{
			_nYear = nYear;
			_offSet = offSet;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	}
}
