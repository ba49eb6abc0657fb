using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/* $SetCommandInfoCommand$
	 * Ensemble De Informations De Commandes Expression Expression
	 */
	/// <summary>
	/// Summary description for SetCommandInfoCommand.
	/// </summary>
	public class SetCommandInfoCommand: Statement
	{
		private Expression _attribute;
		private Expression _val;

		public Expression Attribute
		{
			get
			{
				return this._attribute;
			}
		}
		public Expression Val
		{
			get
			{
				return this._val;
			}
		}

		/// <summary>
		/// Both operands are fixed at construction; neither property has a setter.
		/// </summary>
		public SetCommandInfoCommand(Expression attribute, Expression val)
		{
			_attribute = attribute;
			_val = val;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
