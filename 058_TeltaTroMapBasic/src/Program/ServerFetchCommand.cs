/*
 * Holds the parsed parts of a server fetch statement: table, fetch instruction, path and record
 * number. Nothing here evaluates or checks them; Gen hands the node to a target, which reads them
 * back.
 */
namespace TeltaTro.MapBasic.Program
{

	/*
	 * Extrayez Un Rapporter L'instruction Expression Pourquoi Expression Et Expression
	 */
	/// <summary>
	/// Summary description for ServerFetchCommand.
	/// </summary>
	public class ServerFetchCommand: ServerCommand
	{
	    private Expression  _table;
	    private FetchInstruction  _fetch;
	    private Expression  _path;
	    private Expression  _recno;

	    
	    

		public Expression Table
		{
			get
			{
				return this._table;
			}
			set
			{
				this._table = value;
			}
		}
		public FetchInstruction Fetch
		{
			get
			{
				return this._fetch;
			}
			set
			{
				this._fetch = value;
			}
		}
		public Expression Path
		{
			get
			{
				return this._path;
			}
			set
			{
				this._path = value;
			}
		}
		public Expression Recno
		{
			get
			{
				return this._recno;
			}
			set
			{
				this._recno = value;
			}
		}

		public ServerFetchCommand()
		{
			// Fetch starts as FetchInstruction.Undefined, so a statement whose fetch form was
			// never set still carries a named value.
			_fetch = FetchInstruction.Undefined;
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

	}
}
