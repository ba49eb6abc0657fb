/*
 * Statement node for disaggregating objects. DisaggSeen is fixed at construction and has no
 * setter, while the table, into-table expression, All and Collection flags and the optional data
 * clause are all set afterward through properties.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsDisaggregateCommand.
	/// </summary>
	public class ObjectsDisaggregateCommand: Statement
	{
		private Expression _table;
		public Expression Table { get { return _table; } set { _table = value; } }
		private Expression _intoTable;
		public Expression IntoTable { get { return _intoTable; } set { _intoTable = value; } }
		/// <summary>
		/// All and Collection stay false unless a setter changes them.
		/// </summary>
		private bool _all = false;
		public bool All { get { return _all; } set { _all = value; } }
		private bool _collection = false;
		public bool Collection { get { return _collection; } set { _collection = value; } }
		private ObjectsDataClause _data;
		public ObjectsDataClause Data { get { return _data; } set { _data = value; } }
		private bool _disaggSeen = false;
		public bool DisaggSeen { get { return _disaggSeen; } }
		
		public ObjectsDisaggregateCommand(bool disaggSeen)
		{
			_disaggSeen = disaggSeen;
		}

		public override void Gen(Target target) { target.Gen(this); }
	}
}
