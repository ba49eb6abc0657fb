/*
 * Option holder for an ASCII table type: charset and delimiter expressions plus a titles flag. The
 * flag is false until set. It is built empty, filled through setters, and then emitted by the
 * target in Gen.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class TableTypeASCIICommand : TableType
    {
        private Expression _charset;
        private Expression _delimiter;
        private bool _titles;

        public Expression Charset { get { return _charset; } set { _charset = value; } }
        public Expression Delimiter { get { return _delimiter; } set { _delimiter = value; } }
        public bool Titles { get { return _titles; } set { _titles = value; } }

        public TableTypeASCIICommand() : base() { }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
