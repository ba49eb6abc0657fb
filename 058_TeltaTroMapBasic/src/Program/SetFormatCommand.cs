using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Ensemble De Format Expression Pour L'expression Des Numéros
	 */
	/// <summary>
	/// Summary description for SetFormatCommand.
	/// </summary>
	public class SetFormatCommand: Statement
	{
		/// <summary>
		/// Either format may be null when the statement sets only the other one.
		/// </summary>
		private Expression _date;
		private Expression _number;
		
		public Expression Date
		{
			get
			{
				return this._date;
			}
			set
			{
				this._date = value;
			}
		}
		public Expression Number
		{
			get
			{
				return this._number;
			}
			set
			{
				this._number = value;
			}
		}

		public SetFormatCommand()
		{
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	}
}
