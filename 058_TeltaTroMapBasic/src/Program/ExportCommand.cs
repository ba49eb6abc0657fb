/*
 * Holds an export statement: the table and file expressions, fixed at construction, plus optional
 * format, character set, delimiter, titles and overwrite settings and a DXF clause. Every optional
 * setting starts as null or false.
 */
namespace TeltaTro.MapBasic.Program
{
    public class ExportCommand : Statement
    {
        private Expression _table;
        private Expression _fileSpec;
        private bool    _haveType = false;
        private Expression      _format;
        private Expression      _charSet;
        private Expression      _delimiter;
        private bool            _titles = false;
        private bool            _overwrite = false;
        private ExportDXFClause _dxf;
        public Expression Table             { get { return _table; } }
        public Expression FileSpec          { get { return _fileSpec; } }
        /// <summary>
        /// Becomes true only as a side effect of assigning Format, even when the value is null, and
        /// nothing resets it. It therefore records whether a type was assigned, not whether Format
        /// is non-null.
        /// </summary>
        public bool	      HaveType          { get { return _haveType; } }
        public Expression Format            { get { return _format; }     set { _format = value; _haveType = true; } }
        public Expression CharSet           { get { return _charSet; }     set { _charSet = value; } }
        public Expression Delimiter         { get { return _delimiter; }     set { _delimiter = value; } }
        public bool       Titles            { get { return _titles; }     set { _titles = value; } }
        public bool       Overwrite         { get { return _overwrite; }     set { _overwrite = value; } }
        public ExportDXFClause  DXF         { get { return _dxf; }     set { _dxf = value; } }
        public ExportCommand(Expression table, Expression fileSpec) { _table = table;  _fileSpec = fileSpec;}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
