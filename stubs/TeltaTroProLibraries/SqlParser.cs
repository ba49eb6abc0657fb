// Stand-in for the desktop host program's SQL parser (TeltaTro.Controls.ViewModels): splits the
// statements of a script into their clauses (Select/Insert/Update/Delete, From, Where, Into,
// Group By, Order By, Hide, Set, Values) and names the tables of each clause.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TeltaTro.Types;

namespace TeltaTro.Controls.ViewModels
{
    public class SqlTable
    {
        public string Name { get; set; }

        public string Alias { get; set; }
    }

    /// <summary>
    /// A clause: its text (without the keyword), where it starts in the script, and the tables it
    /// names (for From, Into and the table of an Update).
    /// </summary>
    public class SqlClause
    {
        public string ClauseText { get; set; }

        public int BeginIndex { get; set; }

        public List<SqlTable> Tables { get; set; }
    }

    public class SqlStatement
    {
        public string ClauseText { get; set; }

        public SqlClause From { get; set; }

        public SqlClause Where { get; set; }

        public SqlClause Into { get; set; }

        public SqlClause Hide { get; set; }

        public SqlClause Table { get; set; }

        public SqlClause Set { get; set; }
    }

    public class Sql
    {
        public ScriptType ScriptType { get; set; }

        public List<SqlStatement> SelectStatements { get; } = new List<SqlStatement>();

        public List<SqlStatement> InsertStatements { get; } = new List<SqlStatement>();

        public List<SqlStatement> UpdateStatements { get; } = new List<SqlStatement>();

        public List<SqlStatement> DeleteStatements { get; } = new List<SqlStatement>();
    }

    public static class SqlParser
    {
        private static readonly Regex Keyword = new Regex(@"\b(select|insert|update|delete|from|where|into|group\s+by|order\s+by|hide|set|values)\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// The statements of a script; the first statement gives the script's type. Keywords inside
        /// quotes are not clauses.
        /// </summary>
        public static Sql Parse(string script)
        {
            var keywords = Keyword.Matches(script).Cast<Match>().Where(m => !InQuotes(script, m.Index)).ToList();
            var sql = new Sql();
            SqlStatement statement = null;
            List<SqlStatement> statements = null;
            for (int i = 0; i < keywords.Count; i++)
            {
                var keyword = Regex.Replace(keywords[i].Value.ToLowerInvariant(), @"\s+", " ");
                var textStart = keywords[i].Index + keywords[i].Length;
                var textEnd = i + 1 < keywords.Count ? keywords[i + 1].Index : script.Length;
                var clause = new SqlClause { ClauseText = script.Substring(textStart, textEnd - textStart).Trim(), BeginIndex = keywords[i].Index };
                switch (keyword)
                {
                    case "select":
                    case "insert":
                    case "update":
                    case "delete":
                        // A Select after Insert ... Into belongs to the insert.
                        if (keyword == "select" && statements == sql.InsertStatements && statement != null)
                        {
                            break;
                        }
                        var type = keyword == "select" ? ScriptType.Select : keyword == "insert" ? ScriptType.Insert : keyword == "update" ? ScriptType.Update : ScriptType.Delete;
                        if (statement == null)
                        {
                            sql.ScriptType = type;
                        }
                        statement = new SqlStatement { ClauseText = StatementText(script, keywords, i) };
                        statements = type == ScriptType.Select ? sql.SelectStatements : type == ScriptType.Insert ? sql.InsertStatements : type == ScriptType.Update ? sql.UpdateStatements : sql.DeleteStatements;
                        statements.Add(statement);
                        if (type == ScriptType.Update)
                        {
                            clause.Tables = TablesOf(clause.ClauseText);
                            statement.Table = clause;
                        }
                        break;
                    case "from":
                        if (statement != null) { clause.Tables = TablesOf(clause.ClauseText); statement.From = clause; }
                        break;
                    case "where":
                        if (statement != null) statement.Where = clause;
                        break;
                    case "into":
                        if (statement != null) { clause.Tables = TablesOf(clause.ClauseText); statement.Into = clause; }
                        break;
                    case "hide":
                        if (statement != null) statement.Hide = clause;
                        break;
                    case "set":
                        if (statement != null) statement.Set = clause;
                        break;
                }
            }
            if (statement == null)
            {
                throw new FormatException("No Select, Insert, Update or Delete statement.");
            }
            return sql;
        }

        private static bool InQuotes(string script, int index)
        {
            return script.Take(index).Count(c => c == '"') % 2 == 1;
        }

        /// <summary>
        /// The text of the statement that starts at keyword i, up to the next statement.
        /// </summary>
        private static string StatementText(string script, List<Match> keywords, int i)
        {
            var end = keywords.Skip(i + 1).FirstOrDefault(k => Regex.IsMatch(k.Value, "^(insert|update|delete)$", RegexOptions.IgnoreCase)
                || (Regex.IsMatch(k.Value, "^select$", RegexOptions.IgnoreCase) && !Regex.IsMatch(keywords[i].Value, "^insert$", RegexOptions.IgnoreCase)));
            var length = (end != null ? end.Index : script.Length) - keywords[i].Index;
            return script.Substring(keywords[i].Index, length).Trim();
        }

        /// <summary>
        /// The tables of a clause: of each comma-separated part, outside parentheses, the first
        /// word is the name and the next (after an optional "As") the alias (e.g. "States s,
        /// Cities" gives States as s, and Cities).
        /// </summary>
        private static List<SqlTable> TablesOf(string text)
        {
            var cut = text.IndexOf('(');
            if (cut >= 0)
            {
                text = text.Substring(0, cut);
            }
            return text.Split(',').Select(p => p.Trim().Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(w => !w.Equals("as", StringComparison.OrdinalIgnoreCase)).ToArray())
                .Where(w => w.Length > 0).Select(w => new SqlTable { Name = w[0].Trim('`', '"'), Alias = w.Length > 1 ? w[1].Trim('`', '"') : null }).ToList();
        }
    }
}
