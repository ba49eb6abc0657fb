/*
 * Statement node for deleting from a table. The constructor fixes the object flag and the table,
 * while the idnum and rowid expressions stay null until set. Gen passes the node to the Target.
 */
namespace TeltaTro.MapBasic.Program
{ 
	public class DeleteCommand : Statement
	{
		#region Private Members
		/// <summary>
		/// ObjectSeen has no setter, so this flag is read-only once the node is built.
		/// </summary>
		bool _objectSeen = false;
		Expression _table;
		Expression _idnum = null, _rowid = null;
		#endregion

		#region Public Interface
		public bool ObjectSeen
		{
			get
			{
				return _objectSeen;
			}
		}

		public Expression Table
		{
			get
			{
				return _table;
			}
		}

		public Expression Idnum
		{
			get
			{
				return _idnum;
			}
			set
			{
				_idnum = value;
			}
		}
		
		public Expression Rowid
		{
			get
			{
				return _rowid;
			}
			set
			{
				_rowid = value;
			}
		}

		public DeleteCommand(bool objectSeen, Expression table)
		{
			_objectSeen = objectSeen;
			_table = table;
		}
		
		public override void Gen( TeltaTro.MapBasic.Targets.Target target )
		{
			target.Gen( this );
		}
		#endregion
	}
}
