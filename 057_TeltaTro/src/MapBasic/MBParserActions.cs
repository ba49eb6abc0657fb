/*
 * Parses a group of MapBasic statements by recursive descent and holds the entry point that runs a
 * whole parse. Each statement method reads tokens through the shared lookahead field, using Expect
 * for required tokens and Get to consume a token once lookahead has matched it. It builds a
 * command object from its fields and hands it back through an out parameter. Parse resets the
 * error state, builds a Scanner over the source buffer, primes lookahead and calls MapBasic(),
 * then throws a ParseException if any errors were counted.
 */
namespace TeltaTro.MapBasic
{
    using System.Text;

    using TeltaTro.MapBasic.Program;

    /// <summary>
    /// MapBasic Parser Implementation.
    /// </summary>
    public partial class MBParser : IParser
    {
        #region Special Statement Parsing Rules (Delegates)

        /// <summary>
        /// Requires at least one control point: two coordinate clauses, then an optional expression
        /// after a token of kind 96. A token of kind 11 comes before each further point. A required
        /// coordinate system clause follows, then optional clauses in any order.
        /// </summary>
        private void SetDigitizerCommand(out Statement statement)
        {

            Expect(485);
            OnOffClause mode = null;
            Expression x = null;
            SetDigitizerCommand sdc = new SetDigitizerCommand();
            CoordinateClause terminal;
            CoordinateClause screen;
            CoordinateClause(out terminal);
            CoordinateClause(out screen);
            // The expression after kind 96 is optional; if it is absent, x stays null and the
            // point is added without it.
            if (lookahead.kind == 96)
            {
                Get();
                Expression(out x);
            }
            sdc.AddControlPoint(terminal, screen, x);
            while (lookahead.kind == 11)
            {
                Get();
                // Without this reset, a point with no kind-96 expression would reuse the previous
                // point's expression, because x is shared across iterations.
                x = null;
                CoordinateClause(out terminal);
                CoordinateClause(out screen);
                if (lookahead.kind == 96)
                {
                    Get();
                    Expression(out x);
                }
                sdc.AddControlPoint(terminal, screen, x);
            }
            CoordSysClause coordSysClause;
            CoordSysClause(out coordSysClause);
            sdc.Csys = coordSysClause;
            // Each case assigns its property directly, so a repeated clause overwrites the earlier
            // one; for example, two kind-143 clauses leave Width set to the second expression.
            while (StartOf(88))
            {
                switch (lookahead.kind)
                {
                case 70:
                    {
                        Get();
                        Expression(out x);
                        sdc.Units = x;
                        break;
                    }
                case 143:
                    {
                        Get();
                        Expression(out x);
                        sdc.Width = x;
                        break;
                    }
                case 144:
                    {
                        Get();
                        Expression(out x);
                        sdc.Height = x;
                        break;
                    }
                // The kind-296 clause needs two expressions separated by kind 11, stored as
                // ResolutionX and then ResolutionY.
                case 296:
                    {
                        Get();
                        Expression(out x);
                        sdc.ResolutionX = x;
                        Expect(11);
                        Expression(out x);
                        sdc.ResolutionY = x;
                        break;
                    }
                // Like kind 296, kind 214 needs a pair of expressions: the first goes to
                // ClickButton and the second, after kind 11, to DoubleClickButton.
                case 214:
                    {
                        Get();
                        Expression(out x);
                        sdc.ClickButton = x;
                        Expect(11);
                        Expression(out x);
                        sdc.DoubleClickButton = x;
                        break;
                    }
                case 486:
                    {
                        Get();
                        OnOffClause(out mode);
                        sdc.Mode = mode;
                        break;
                    }
                }
            }

            statement = sdc;
        }

        /// <summary>
        /// After two required tokens, exactly one form is accepted: kind 74 sets automatic to true
        /// and leaves x null, or an expression starting in set 7 gives x with automatic false.
        /// </summary>
        private void SetDateWindowCommand(out Statement statement)
        {

            Expect(204);
            Expect(85);
            Expression x = null;
            bool automatic = false;
            if (lookahead.kind == 74)
            {
                Get();
                automatic = true;
            }
            else if (StartOf(7))
            {
                Expression(out x);
            }
            else
            {
                // On neither form the error is recorded and parsing continues, so the command is
                // still built with a null expression and automatic false.
                Error(736);
            }

            statement = new SetDateWindowCommand(x, automatic);
        }

        /// <summary>
        /// Reads two expressions separated by kind 208; the one before it becomes lhs and the one
        /// after it becomes rhs in the command.
        /// </summary>
        private void SetCommandInfoCommand(out Statement statement)
        {

            Expect(460);
            Expect(244);
            Expression lhs = null;
            Expression rhs = null;
            Expression(out lhs);
            Expect(208);
            Expression(out rhs);

            statement = new SetCommandInfoCommand(lhs, rhs);
        }

        /// <summary>
        /// After an optional window expression introduced by kind 85, the statement has one of two
        /// forms. It is either kind 483 with an on/off clause stored as Redraw, or a run of option
        /// clauses handled by the loop.
        /// </summary>
        private void SetCartographicLegendCommand(out Statement statement)
        {

            Expect(198);
            Expect(261);

            SetCartographicLegendCommand scl = new SetCartographicLegendCommand();
            Expression x = null;
            OnOffClause redrawOnOffClause = null;

            if (lookahead.kind == 85)
            {
                Get();
                Expression(out x);
                scl.WindowID = x;
            }
            if (lookahead.kind == 483)
            {
                Get();
                OnOffClause(out redrawOnOffClause);
                scl.Redraw = redrawOnOffClause;
            }
            else if (StartOf(89))
            {
                while (StartOf(90))
                {
                    switch (lookahead.kind)
                    {
                    // Kind 155 must be followed by kind 156 and then a size word: kind 157 gives
                    // Small, kind 158 gives Large, and anything else records error 737.
                    case 155:
                        {
                            Get();
                            Expect(156);
                            if (lookahead.kind == 157)
                            {
                                Get();
                                scl.StyleSize = TeltaTro.MapBasic.Program.StyleSize.Small;
                            }
                            else if (lookahead.kind == 158)
                            {
                                Get();
                                scl.StyleSize = TeltaTro.MapBasic.Program.StyleSize.Large;
                            }
                            else
                            {
                                Error(737);
                            }

                            break;
                        }
                    // The Portrait and Landscape flags are always set as a pair, so the last
                    // orientation clause wins. For example, kind 178 then kind 179 ends with
                    // Landscape true and Portrait false. Any Columns set by the first clause stays
                    // set.
                    case 178:
                        {
                            Get();
                            scl.Portrait = true;
                            scl.Landscape = false;

                            if (lookahead.kind == 159)
                            {
                                Get();
                                Expression(out x);
                                scl.Columns = x;
                            }
                            break;
                        }
                    case 179:
                        {
                            Get();
                            scl.Portrait = false;
                            scl.Landscape = true;

                            if (lookahead.kind == 150)
                            {
                                Get();
                                Expression(out x);
                                scl.Lines = x;
                            }
                            break;
                        }
                    // Collects one or more frame expressions after kind 161, calling AddFrame for
                    // each one and reading another while kind 11 follows.
                    case 195:
                        {
                            Get();
                            Expect(161);
                            Expression(out x);
                            scl.AddFrame(x);
                            while (lookahead.kind == 11)
                            {
                                Get();
                                Expression(out x);
                                scl.AddFrame(x);
                            }
                            break;
                        }
                    case 482:
                        {
                            Get();
                            scl.Refresh = true;
                            break;
                        }
                    case 483:
                        {
                            break;
                        }
                    case 484:
                        {
                            Get();
                            scl.Align = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Reached when lookahead is neither kind 483 nor a token in set 89; scl is still
                // returned with whatever WindowID was parsed.
                Error(738);
            }

            statement = scl;
        }

        /// <summary>
        /// After an optional window expression, accepts any number of clauses of kinds 193, 255 and
        /// 289 in any order. A repeated clause overwrites the earlier value, just as in the
        /// digitizer options.
        /// </summary>
        private void SetBrowseCommand(out Statement statement)
        {

            Expect(254);
            Expression x = null;
            OnOffClause onOffClause = null;
            SetBrowseCommand sbc = new SetBrowseCommand();

            if (lookahead.kind == 85)
            {
                Get();
                Expression(out x);
                sbc.WindowID = x;
            }
            while (lookahead.kind == 193 || lookahead.kind == 255 || lookahead.kind == 289)
            {
                if (lookahead.kind == 289)
                {
                    Get();
                    OnOffClause(out onOffClause);
                    sbc.Grid = onOffClause;
                }
                else if (lookahead.kind == 255)
                {
                    Get();
                    Expression(out x);
                    sbc.Row = x;
                }
                else
                {
                    Get();
                    Expression(out x);
                    sbc.Column = x;
                }
            }

            statement = sbc;
        }

        /// <summary>
        /// Takes one expression after two required tokens and wraps it in the command unchanged.
        /// </summary>
        private void SetAreaUnitsCommand(out Statement statement)
        {

            Expect(421);
            Expect(70);
            Expression unitsExpression = null;
            Expression(out unitsExpression);

            statement = new SetAreaUnitsCommand(unitsExpression);
        }

        /// <summary>
        /// Same shape as SetAreaUnitsCommand: two required tokens, then one expression passed to
        /// the constructor.
        /// </summary>
        private void SetApplicationWindowCommand(out Statement statement)
        {

            Expect(459);
            Expect(85);
            Expression expression = null;
            Expression(out expression);

            statement = new SetApplicationWindowCommand(expression);
        }

        /// <summary>
        /// Expects kind 85 and then parses the window reference with IntegerExpression rather than
        /// the general Expression rule.
        /// </summary>
        private void UpdateWindow(out Statement statement)
        {

            Expect(85);
            Expression expression = null;
            IntegerExpression(out expression);

            statement = new UpdateWindowCommand(expression);
        }

        /// <summary>
        /// Parses a table identifier, kind 207, then one or more assignments, each a column
        /// identifier, kind 26 and a value expression. Kind 11 separates further assignments, which
        /// are passed to AddColumnExpression in source order.
        /// </summary>
        private void UpdateTable(out Statement statement)
        {

            Expression tableExpression = null;
            Expression columnExpression = null;
            Expression valueExpression = null;
            Expression rowidExpression = null;
            Expression idnumExpression = null;

            IdentifierExpression(out tableExpression);
            Expect(207);
            IdentifierExpression(out columnExpression);
            Expect(26);
            Expression(out valueExpression);
            UpdateTableCommand utc = new UpdateTableCommand();
            utc.Table = tableExpression;
            utc.AddColumnExpression(columnExpression, valueExpression);
            while (lookahead.kind == 11)
            {
                Get();
                IdentifierExpression(out columnExpression);
                Expect(26);
                Expression(out valueExpression);
                utc.AddColumnExpression(columnExpression, valueExpression);
            }
            // The optional kind-210 clause has the same identifier, kind 26, expression shape, and
            // sets Rowid and Idnum together.
            if (lookahead.kind == 210)
            {
                Get();
                IdentifierExpression(out rowidExpression);
                Expect(26);
                Expression(out idnumExpression);
                utc.Rowid = rowidExpression;
                utc.Idnum = idnumExpression;
            }

            statement = utc;
        }

        #endregion

        #region Parsing Entry Point

        /// <summary>
        /// Resets the error buffer and count at each call so that a second Parse on the same parser
        /// does not report errors from an earlier run.
        /// </summary>
        TeltaTro.MapBasic.Program.ParseTree Parse()
        {
            _errorReport = new StringBuilder();
            _errorCount = 0;

            _scanner = new Scanner(_sourceBuffer);
            lookahead = new Token();
            // MapBasic() and every statement rule read lookahead before consuming anything, so one
            // token must be fetched before the first rule runs.
            Get(); 
            MapBasic();

            // Errors are gathered while parsing continues and are reported together. The exception
            // carries the tree as built so far, the full error text and the source path.
            if (_errorCount > 0)
            {
                throw new ParseException(_parseTree, _errorReport.ToString(), _sourcePath);
            }

            // _lineAdjust is reset only on this success path; when the exception is thrown, it
            // keeps whatever value parsing left in it.
            _lineAdjust = 0;
            return _parseTree;
        }

        #endregion
    }
}
