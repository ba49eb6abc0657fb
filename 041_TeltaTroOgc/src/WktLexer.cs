/*
 * Splits WKT text into tokens: each '(', ',' or ')' stands alone, and any other run of characters
 * ends at whitespace or a separator. The lexer is its own enumerator, so Current is the token last
 * read; Look tests it without regard to case, Match requires and skips it, and GetToken takes it
 * and advances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace TeltaTro.Ogc
{
	internal class WktLexer : IEnumerator<string>, IEnumerable<string>
	{
		private static string SEPARATORS = "(,)";
		private static string WHITESPACE = " \t\r\n";
		private StringBuilder _builder = new StringBuilder();
		private string _buffer;
		private int _currentChar;
		public WktLexer(string buffer) { _buffer = buffer; }
		public string Current { get { return _builder.ToString(); } }
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_buffer = null;
				_builder = null;
			}
		}
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext()
		{
			_builder.Length = 0;
			while ((_currentChar < _buffer.Length) && WHITESPACE.IndexOf(_buffer[_currentChar]) >= 0)
				_currentChar++;
			// Once only whitespace remains this returns false, and Current stays empty.
			if (_currentChar == _buffer.Length) return false;
			// For "POINT (1 2)" successive calls yield POINT, (, 1, 2 and ).
			if (SEPARATORS.IndexOf(_buffer[_currentChar]) >= 0)
				_builder.Append(_buffer[_currentChar++]);
			else
				while ((_currentChar < _buffer.Length) &&
					(WHITESPACE.IndexOf(_buffer[_currentChar]) == -1) &&
					(SEPARATORS.IndexOf(_buffer[_currentChar]) == -1))
					_builder.Append(_buffer[_currentChar++]);
			return true;
		}
		public bool Look(string tok)
		{
			return Current.Equals(tok, StringComparison.OrdinalIgnoreCase);
		}
		public bool Match(string tok)
		{
			if (Look(tok))
				return MoveNext();
			// A mismatch reports the expected token, the one found and the whole input.
			throw new OgcException(((TeltaTro.L10N.Resources)Resources.ResourceManager).GetString(
				OgcMessageKey.WktParseError, tok, Current, _buffer));
		}
		public string GetToken()
		{
			string result = Current;
			MoveNext();
			return result;
		}
		public void Reset()
		{
			// Only the position rewinds; Current keeps its token until MoveNext is called.
			_currentChar = 0;
		}
		public IEnumerator<string> GetEnumerator()
		{
			return this;
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this;
		}
	}
}
