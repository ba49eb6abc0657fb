/*
 * Encodes a list of strings as one string of length-prefixed parts and reads them back one at a
 * time. ConcatenateStrings writes each part as its decimal length, a separator, then the text,
 * with a separator between parts. The parser walks the buffer with the cursor _currentChar,
 * collecting first the digits and then the part text in _builder, which Current exposes.
 * GetEnumerator returns a fresh parser over the same buffer, so each enumeration starts from
 * position zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Collections.Specialized;

namespace TeltaTro.Data.Common
{
    /// <summary>
    /// Utility classes for serializing/deserializing lists of strings
    /// into a single string (TeltaTro compound key).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ConcatenatedKeyStringParser: IEnumerator<string>, IEnumerable<string>
    {
        public static string ConcatenateStrings(params string[] components)
        {
            StringCollection strings = new StringCollection();
            foreach(string component in components)
                strings.Add(component);
            return ConcatenateStrings(strings);
        }

        public static string ConcatenateStrings(StringCollection components)
        {
            // A null or empty list yields null rather than an empty string.
            if(components == null || components.Count == 0)
                return null;
            // Example: ("ab", null, "c") gives "2:ab:0:1:c".
            StringBuilder result = new StringBuilder();
            bool first = true;
            foreach(string component in components)
            {
                if(!first)
                    result.Append(COMPONENT_SEPARATOR);
                // A null part is written as a bare "0"; the separator before the next part doubles as
                // its length separator, and a trailing one gets its own below.
                if(component == null)
                    result.Append(0);
                else
                {
                    result.Append(component.Length.ToString(CultureInfo.InvariantCulture));
                    result.Append(LENGTH_SEPARATOR);
                    result.Append(component);
                }
                first = false;
            }
            // Example: ("a", null) gives "1:a:0:". Without this final separator, MoveNext would
            // reach the end of the buffer after the "0" and throw.
            if(components[components.Count - 1] == null)
                result.Append(LENGTH_SEPARATOR);
            return result.ToString();
        }

        /// <summary>
        /// Each enumeration gets its own parser over the same buffer; Reset rewinds
        /// it.
        /// </summary>
        public ConcatenatedKeyStringParser(string buffer)
        {
            this._buffer = buffer;
        }

        /// <summary>
        /// Before the first MoveNext, and after MoveNext returns false, the builder is empty, so
        /// this is "".
        /// </summary>
        public string Current => this._builder.ToString();

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this._buffer = null;
                this._builder = null;
            }
        }

        object System.Collections.IEnumerator.Current => this.Current;

        /// <summary>
        /// Trace of "2:ab:0:1:c": it reads "2", requires ':', copies "ab" and skips ':'. Then it
        /// reads "0", skips ':' and yields "", then reads "1" and yields "c". Missing digits, a
        /// missing separator, or a length running past the end throw ArgumentException, and an
        /// over-long digit run makes Int32.Parse throw.
        /// </summary>
        public bool MoveNext()
        {
            this._builder.Length = 0;
            if (this._currentChar == this._buffer.Length)
                return false;
            while(_currentChar < _buffer.Length && Char.IsDigit(_buffer[_currentChar]))
                _builder.Append(_buffer[_currentChar++]);
            if(_builder.Length == 0)
                throw new ArgumentException(Resources.ResourceManager.GetString("CompositeKeyParsingError", _buffer, _currentChar.ToString(CultureInfo.InvariantCulture)));
            if(_currentChar == _buffer.Length || _buffer[_currentChar] != LENGTH_SEPARATOR)
                throw new ArgumentException(Resources.ResourceManager.GetString("CompositeKeyParsingError", _buffer, _currentChar.ToString(CultureInfo.InvariantCulture)));
            ++_currentChar;
            int length = Int32.Parse(_builder.ToString(), CultureInfo.InvariantCulture);
            _builder.Length = 0;
            // Rejects a prefix that claims more characters than remain, e.g. "5:ab".
            if(_buffer.Length < length + _currentChar)
                throw new ArgumentException(Resources.ResourceManager.GetString("CompositeKeyParsingError", _buffer, _currentChar.ToString(CultureInfo.InvariantCulture)));
            _builder.Append(_buffer, _currentChar, length);
            _currentChar += length;
            // The separator is skipped only if present; after a zero-length part the next part's
            // digits follow directly, as in "0:1:c".
            if(_currentChar < _buffer.Length && _buffer[_currentChar] == COMPONENT_SEPARATOR)
                ++_currentChar;
            return true;
        }

        /// <summary>
        /// Only the cursor is rewound; Current keeps the last part until the next MoveNext clears
        /// the builder.
        /// </summary>
        public void Reset() => this._currentChar = 0;
        public IEnumerator<string> GetEnumerator() => new ConcatenatedKeyStringParser(this._buffer);
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>
        /// Both separators are the same character. Parts are cut by the length prefix, so a part
        /// may itself contain ':'.
        /// </summary>
        private static char COMPONENT_SEPARATOR = ':';
        private static char LENGTH_SEPARATOR = ':';

        private string _buffer;
        private int _currentChar = 0;
        private StringBuilder _builder = new StringBuilder();

    }
}
