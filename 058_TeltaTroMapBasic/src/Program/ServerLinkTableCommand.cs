namespace TeltaTro.MapBasic.Program
{

	/* 
	 * $ServerLinkTableCommand$
	 * Relier Une Table Avec Les Conditions De Requête Expression Dans D'autres Sources De Données Using Expression Expression Vers Expression Sauf Que Expression Expression Expression Paramètre Et Booléen
	 */
	/// <summary>
	/// Summary description for ServerLinkTableCommand.
	/// </summary>
	public class ServerLinkTableCommand: ServerCommand
	{
	    /// <summary>
	    /// All clauses start null and ReadOnly starts false, the bool default, when the script
	    /// omits them.
	    /// </summary>
	    private Expression  _sQLQuery;
	    private Expression  _using;
	    private Expression  _into;
	    private Expression  _toolkit;
	    private Expression  _file;
	    /// <summary>
	    /// A plain bool, so the node cannot tell an explicit false from an omitted clause.
	    /// </summary>
	    private bool  _readOnly;
	    

	    
	    

		public Expression SQLQuery
		{
			get
			{
				return this._sQLQuery;
			}
			set
			{
				this._sQLQuery = value;
			}
		}
		public Expression Using
		{
			get
			{
				return this._using;
			}
			set
			{
				this._using = value;
			}
		}
		public Expression Into
		{
			get
			{
				return this._into;
			}
			set
			{
				this._into = value;
			}
		}
		public Expression Toolkit
		{
			get
			{
				return this._toolkit;
			}
			set
			{
				this._toolkit = value;
			}
		}
		public Expression File
		{
			get
			{
				return this._file;
			}
			set
			{
				this._file = value;
			}
		}
		public bool ReadOnly
		{
			get
			{
				return this._readOnly;
			}
			set
			{
				this._readOnly = value;
			}
		}

		public ServerLinkTableCommand()
		{
		}

		/// <summary>
		/// Dispatches to the target's link-table overload.
		/// </summary>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

	}
}
