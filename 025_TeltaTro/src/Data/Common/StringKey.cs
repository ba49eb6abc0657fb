using System;

namespace TeltaTro.Data.Common
{
	/// <summary>
	/// Keys are equal when their Value strings are equal, compared ordinally and with case.
	/// </summary>
	public class StringKey : IKey
	{
		string _stringValue;

		public StringKey ()
		{
		}

		public StringKey(string key)
		{
			_stringValue = key;
		}

		public IKey Clone ()
		{
			return new StringKey ( _stringValue );
		}

		/// <summary>
		/// Gets or sets string used as key.
		/// </summary>
		public string Value
		{
			get { return _stringValue; }
			set { _stringValue = value; }
		}

		object ICloneable.Clone()
		{
			return Clone ();
		}

		/// <summary>
		/// Test for equalithy.
		/// </summary>
		public override bool Equals( Object obj )
		{
			if ( obj == null )
				return false;
			var comparer = obj as StringKey;
			// If the object is not a StringKey, the cast gives null and the result is false.
			return this == comparer;
		}

		public override int GetHashCode()
		{
			// A null Value throws here, even though Equals allows it.
			return Value.GetHashCode();
		}

		public override String ToString()
		{
			return Value;
		}

		public static bool operator==(StringKey lhs, StringKey rhs)
		{
			// Check if they are the same instance
			if ( ReferenceEquals(lhs, rhs) )
				return true;
 
			// Ensure both are not null to prevent null pointer exception
			if ((object)lhs == null || (object)rhs == null)
				return false;
                
			return lhs.Value == rhs.Value;
		}

		public static bool operator!=(StringKey lhs, StringKey rhs)
		{
			return !(lhs == rhs);
		}
	}
}
