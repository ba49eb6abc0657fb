using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/*
	 * Bindant Un Colonne Colonne Nombre Var VariableRef Et VariableRef Ou Expression 
	 * Variable VariableRef Colonne Colonne Nombre Colonne Colonne Nombre Et VariableRef
	 * Statut VariableRef
	 * 
	 */
	/// <summary>
	/// Summary description for ServerBindColumnCommand.
	/// </summary>
	public class ServerBindColumnCommand: ServerCommand
	{
	    /// <summary>
	    /// Set by the parser from the clauses of the bind statement; every field stays null until
	    /// its clause is parsed, so the back end must test each before use.
	    /// </summary>
	    private Expression  _columnNumber;
	    private VariableRef  _var;
	    private VariableRef _statusVar;

		public Expression ColumnNumber
		{
			get
			{
				return this._columnNumber;
			}
			set
			{
				this._columnNumber = value;
			}
		}
		public VariableRef Var
		{
			get
			{
				return this._var;
			}
			set
			{
				this._var = value;
			}
		}
		public VariableRef StatusVar
		{
			get
			{
				return this._statusVar;
			}
			set
			{
				this._statusVar = value;
			}
		}

		public ServerBindColumnCommand()
		{
		}

		/// <summary>
		/// Double dispatch: the overload of Target.Gen picked here is the one for this node type,
		/// so a back end gets the concrete command without a type switch.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
