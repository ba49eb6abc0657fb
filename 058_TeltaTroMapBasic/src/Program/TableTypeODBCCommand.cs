/*
 * Option holder for an ODBC table type. It holds the table, connection number, connection string
 * and toolkit expressions, plus an on/off clause for caching. None of them is set in the
 * constructor, so each stays null until assigned. Gen sends the object to the target's ODBC
 * overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class TableTypeODBCCommand : TableType
    {
        private Expression _table;
        private Expression _connectionNumber;
        private Expression _connectionString;
        private Expression _toolkit;
        private OnOffClause _cache;

        public Expression Table { get { return _table; } set { _table = value; } }
        public Expression ConnectionNumber { get { return _connectionNumber; } set { _connectionNumber = value; } }
        public Expression ConnectionString { get { return _connectionString; } set { _connectionString = value; } }
        public Expression Toolkit { get { return _toolkit; } set { _toolkit = value; } }
        public OnOffClause Cache { get { return _cache; } set { _cache = value; } }

        public TableTypeODBCCommand() : base() { }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
