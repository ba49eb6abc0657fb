using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Ensemble De Paramètre De Barres De Progression OnOffClause
	 */
	/// <summary>
	/// Summary description for SetProgressBarsCommand.
	/// </summary>
	public class SetProgressBarsCommand: Statement
	{
		private OnOffClause _setting;
		public OnOffClause Setting
		{
			get
			{
				return this._setting;
			}
			set
			{
				this._setting = value;
			}
		}

		/// <summary>
		/// The on/off setting is given at construction and can still be replaced.
		/// </summary>
		public SetProgressBarsCommand(OnOffClause setting)
		{
			_setting = setting;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	}
}
