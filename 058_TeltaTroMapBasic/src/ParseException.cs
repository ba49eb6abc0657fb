/*
 * Wraps a parse failure as an application exception that keeps the parse tree it came from.
 */
using System;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic
{
	/// <summary>
	/// Summary description for ParseException.
	/// </summary>
	public class ParseException:ApplicationException
	{
		private ParseTree _parseTree;
		public ParseTree ParseTree {get { return _parseTree; }}

		public ParseException(ParseTree parseTree, string errorReport, string source) : base (errorReport)
		{
			_parseTree = parseTree;
			// Overwrites the inherited Exception.Source with the given source string.
			Source = source;
		}

	}
}
