using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Serveur Rafraîchissant Expression
     * Serveur Rafraîchissant Des Cartes
	 */
	/// <summary>
	/// Summary description for ServerRefreshCommand.
	/// </summary>
	public class ServerRefreshCommand: ServerCommand
	{
		/// <summary>
		/// Set only through the constructor; the property has no setter, so the node is immutable
		/// after parsing.
		/// </summary>
		Expression _table;
		
		public Expression Table
		{
			get
			{
				return this._table;
			}
		}

		/// <summary>
		/// The table expression may be null for the form of the statement without one, and the back
		/// end has to handle that case.
		/// </summary>
		public ServerRefreshCommand(Expression table)
		{
			_table = table;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
