using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/* $SetAreaUnitsCommand$
	 * Ensemble De Zone Unités Expression
	 */
	/// <summary>
	/// Summary description for SetAreaUnitsCommand.
	/// </summary>
	public class SetAreaUnitsCommand: Statement
	{
		private Expression _unit;

		public Expression Unit
		{
			get
			{
				return this._unit;
			}
		}

		/// <summary>
		/// The unit is stored unevaluated as an Expression and cannot be changed after
		/// construction.
		/// </summary>
		public SetAreaUnitsCommand(Expression unit)
		{
			_unit = unit;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	}
}
