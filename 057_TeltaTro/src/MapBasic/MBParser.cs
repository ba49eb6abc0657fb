/*
 * Holds the parser's state for MapBasic source: the current token, the module, global and local
 * symbol scopes, the current callable and an error report. The constructor builds a parse tree
 * with one module, makes the local scope the module's table and makes the tree's main sub the
 * current callable. Error reporting goes through StrErr: the SemErr overloads turn a code or
 * message into text, take the position from the current token where none is given, and pass it on.
 * StrErr adds one formatted line to the report and increments the error count.
 */
using TeltaTro.MapBasic;
using TeltaTro.MapBasic.MBEncoding;
using TeltaTro.MapBasic.Program;
using TeltaTro.MapBasic.Symbols;
using System;
using System.CodeDom.Compiler;
using System.Text;

namespace TeltaTro.MapBasic
{
    public partial class MBParser : IParser
    {

        #region Constants

        private const int maxT = 552;
        private const Boolean IncludeFlag = true;
        private const Boolean ExcludeFlag = false;

        #endregion

        #region Members

        private Token token, lookahead;

        /// <summary>
        /// Added to every line number that StrErr reports.
        /// </summary>
        private uint _lineAdjust;

        private string _sourcePath;

        private char[] _sourceBuffer;

        private System.Text.Encoding _mbEncoding;

        private Scanner _scanner;

        private Module _module;

        private SymbolTable _globalSyms;

        private SymbolTable _moduleSyms;

        private SymbolTable _localSyms;

        /// <summary>
        /// Starts as the same object as _implicitMainSub.
        /// </summary>
        private DefinedSub _mainSub;

        private DefinedSub _implicitMainSub;

        private Callable _currentCallable;

        private StringBuilder _errorReport;

        private uint _errorCount;

        private Program.ParseTree _parseTree;

        /// <summary>
        /// Returns 0 until a current token exists; Column does the same.
        /// </summary>
        public Int32 Line
        {
            get
            {
                if (token != null)
                {
                    return token.line;
                }
                return 0;
            }
        }

        public Int32 Column
        {
            get
            {
                if (token != null)
                {
                    return token.col;
                }
                return 0;
            }
        }

        public UInt32 ErrorCount
        {
            get { return _errorCount; }
        }

        public Char[] Source
        {
            get { return _sourceBuffer; }
        }

        public Program.ParseTree ParseTree { get { return _parseTree; } }

        #endregion

        #region Initialization

        public MBParser() : this(AppEncoding.GetDefaultEncoding())
        {
        
        }

        /// <summary>
        /// Parses source decoded with the given encoding. The parse tree gets one module, whose
        /// symbols are the top-level scope, and the implicit main sub that takes top-level statements.
        /// </summary>
        public MBParser(System.Text.Encoding mbEncoding)
        {
            _mbEncoding = mbEncoding;
            _parseTree = new Program.ParseTree();
            _globalSyms = _parseTree.Globals;
            // The module must be created before its symbol table can be read on the next line.
            _module = new Program.Module(_parseTree, null);
            _moduleSyms = _module.Symbols;
            // Local and module scope are the same table until _localSyms is reassigned.
            _localSyms = _moduleSyms;
            _implicitMainSub = _parseTree.MainSub;
            _mainSub = _implicitMainSub;
            _currentCallable = _mainSub;
        }
        #endregion

        #region Additional methods

        public void RequireCondition(Program.Expression expr)
        {
            // A null expression is accepted without an error. A non-null expression whose type is
            // not LogicalType is reported at the current token, with the type's name in the
            // message.
            if (expr != null && !(expr.Type is TeltaTro.MapBasic.Symbols.LogicalType))
            {
                this.SemErr(string.Format("This expression of type {0} is being used as a control condition here and must be of type Logical.", expr.Type.Name));
                return;
            }
        }

        private void ChangeKeywordToIdentifier(Token t)
        {
            // A token starting with a letter gets kind 1 if its uppercased text is not a scanner
            // keyword. For example, "seek" becomes "SEEK", which the next check also sets to kind
            // 1 even if it is a keyword.
            if (char.IsLetter(t.val, 0) && !this._scanner.IsaKeyword(t.val.ToUpper()))
            {
                t.kind = 1;
                return;
            }
            if (char.IsLetter(t.val, 0) && t.val.ToUpper() == "SEEK")
            {
            	t.kind = 1;
            }
        }

        public void StrErr(String s, int line, int col)
        {
            this._errorReport.Append(String.Format("-- line {0} col {1}: {2}{3}", line + this._lineAdjust, col, s, System.Environment.NewLine));
            this._errorCount++;
        }

        public void SemErr(int n, int line, int col)
        {
            String s;
            // Codes 1 to 9 have fixed messages; any other code, such as 42, gives "error 42".
            switch (n)
            {
                case 1: s = "CALL of undeclared procedure."; break;
                case 2: s = "Actual parameters are missing."; break; 
                case 3: s = "There are too many actual parameters."; break;
                case 4: s = "Actual parameter does not match the type of the expected parameter."; break;
                case 5: s = "Types do not match."; break;
                case 6: s = "Not a declared variable."; break;
                case 7: s = "Actual parameter must be a variable."; break;
                case 8: s = "Not declared as a Function."; break;
                case 9: s = "Not declared as a Procedure."; break;
                default: s = "error " + n; break;
            }
            StrErr(s, line, col);
        }

        public void SemErr(int n)
        {
            // Uses the current token's position, so a current token must exist; the string
            // overload below has the same requirement.
            this.SemErr(n, this.token.line, this.token.col);
        }

        public void SemErr(String s)
        {
            this.StrErr(s, this.token.line, this.token.col);
        }
        #endregion
    }
}
