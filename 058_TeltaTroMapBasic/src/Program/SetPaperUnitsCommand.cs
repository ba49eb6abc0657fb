using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Set Paper Units Unité D'impression Expression
	 */
	/// <summary>
	/// Summary description for SetPaperUnitsCommand.
	/// </summary>
	public class SetPaperUnitsCommand : Statement
	{
		private Expression _unit;

		public Expression Unit
		{
			get
			{
				return this._unit;
			}
			set
			{
				this._unit = value;
			}
		}

		/// <summary>
		/// The unit is given at construction but can be replaced through the setter.
		/// </summary>
		public SetPaperUnitsCommand(Expression unit)
		{
			_unit = unit;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
