/*
 * Abstract statement base that adds only a settable Type expression for its subclasses.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for TableType.
	/// </summary>
	public abstract class TableType: Statement
	{
		private Expression _type;
		public Expression Type { get {return _type; } set { _type = value; } }
		public TableType() {}
	}
}
