/*
 * Option holder for an Access table type with charset, password, table, database and version
 * expressions. The class sets none of these in its constructor, so each stays null until assigned
 * through its setter. Gen passes the whole object to the target, which reads the values it needs.
 */
using System;

using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class TableTypeAccessCommand : TableType
    {
        private Expression _charset;
        private Expression _password;
        private Expression _table;
        private Expression _database;
        private Expression _version;

        public Expression Charset { get { return _charset; } set { _charset = value; } }
        public Expression Password { get { return _password; } set { _password = value; } }
        public Expression Table { get { return _table; } set { _table = value; } }
        public Expression Database { get { return _database; } set { _database = value; } }
        public Expression Version { get { return _version; } set { _version = value; } }

        public TableTypeAccessCommand() : base() { }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
