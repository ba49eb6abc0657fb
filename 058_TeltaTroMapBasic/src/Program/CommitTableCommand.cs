/*
 * Collects the options of a table-commit statement as a mutable set of expressions and flags; the
 * constructor requires only the table expression. The options fall into groups: a file spec with
 * Type, Native and Dbf plus their charsets; the Access* properties; a connection number with an
 * ODBC table; a coordinate system and version; and flags for interactive, automatic, collision and
 * update handling. Nothing here checks that the chosen groups fit together, and Gen passes the
 * whole node to the Target's CommitTableCommand overload.
 */
using System;

using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class CommitTableCommand : Statement
	{
		private Expression _table;
		public Expression Table {get {return _table;}}

		private Expression _fileSpec;
		public Expression FileSpec {get {return _fileSpec;} set{_fileSpec = value;}}

		/// <summary>
		/// The explicit false initializers match the C# default; _applyUpdates and _discardUpdates
		/// have no initializer and rely on that default.
		/// </summary>
		private bool _type = false;
		public bool Type {get {return _type;} set{_type = value;}}

		private bool _native = false;
		public bool Native {get {return _native;} set{_native = value;}}

		private bool _dbf = false;
		public bool Dbf {get {return _dbf;} set{_dbf = value;}}

		private Expression _nativeCharSet;
		public Expression NativeCharSet {get {return _nativeCharSet;} set{_nativeCharSet = value;}}

		private Expression _dbfCharSet;
		public Expression DbfCharSet {get {return _dbfCharSet;} set{_dbfCharSet = value;}}

		private Expression _accessFileSpec;
		public Expression AccessFileSpec {get {return _accessFileSpec;} set{_accessFileSpec = value;}}

		private Expression _accessVersion;
		public Expression AccessVersion {get {return _accessVersion;} set{_accessVersion = value;}}

		private Expression _accessTable;
		public Expression AccessTable {get {return _accessTable;} set{_accessTable = value;}}

		private Expression _accessPassword;
		public Expression AccessPassword {get {return _accessPassword;} set{_accessPassword = value;}}

        private Expression _accessCharSet;
        public Expression AccessCharSet { get { return _accessCharSet; } set { _accessCharSet = value; } }

		private bool _query = false;
		public bool Query {get {return _query;} set{_query = value;}}

		private Expression _connectionNumber;
		public Expression ConnectionNumber {get {return _connectionNumber;} set{_connectionNumber = value;}}

		private Expression _odbcTable;
		public Expression OdbcTable {get {return _odbcTable;} set{_odbcTable = value;}}

		private CoordSysClause _coordSys;
		public CoordSysClause CoordSys {get {return _coordSys;} set{_coordSys = value;}}

		private Expression _version;
		public Expression Version {get {return _version;} set{_version = value;}}

		private bool _automatic = false;
		public bool Automatic {get {return _automatic;} set{_automatic = value;}}

		private bool _interactive = false;
		public bool Interactive {get {return _interactive;} set{_interactive = value;}}

		private bool _noCollision = false;
		public bool NoCollision {get {return _noCollision;} set{_noCollision = value;}}

		private bool _applyUpdates;
		public bool ApplyUpdates { get { return _applyUpdates; } set { _applyUpdates = value; } }

		private bool _discardUpdates;
		public bool DiscardUpdates { get { return _discardUpdates; } set { _discardUpdates = value; } }

		/// <summary>
		/// Only the table is fixed here, and Table has no setter; every other member can be filled
		/// in later through its setter.
		/// </summary>
		public CommitTableCommand(Expression table) 
		{
			_table = table;
		}

		/// <summary>
		/// Dispatch uses the static type, so the Target overload for CommitTableCommand receives
		/// the node.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
