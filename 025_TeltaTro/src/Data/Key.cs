namespace TeltaTro.Data
{
    using System;
    using TeltaTro.AllTypeWrapper;

    /// <summary>
    /// The Key object describes values that are used internally for keeping track of objects in a set and keep them unique in operations that rely on such values (i.e object ID). 
    /// </summary>
    [Serializable]
    public sealed class Key : IKey, ICloneable
    {
        internal string m_strKey;

        /// Initialization of new instance
        internal Key(mMIDataKey wKey)
        {
            // The wrapped key is kept only in serialized form. Equality, hashing, ordering and
            // cloning all work on this string.
            m_strKey  = wKey.Serialize();
        }

        /// <summary>
        /// Initialization of new instance
        /// </summary>
        public Key()
        {
            m_strKey = null;
        }

		/// <summary>
		/// Key constructor that creates a key from a serialized keyvalue
		/// </summary>
		/// <param name="serializedKey"></param>
		public Key(string serializedKey)
		{
			m_strKey = serializedKey;
		}

		/// <summary>
		/// Performs an equality comparison on two objects of the same type
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// The is test is false for null, so a null or non-Key argument returns false.
			// Otherwise the overloaded operator decides.
			if (!(obj is Key))
				return false;
          
			if (obj == null)
				return false;
			else
				return this == (Key) obj;
		}	

		/// <summary>
		/// Gets a hash code for this object
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// A key with a null Value hashes to 0. Two such keys also compare equal under the ==
			// operator.
			return Value == null ? 0 : Value.GetHashCode();
		}

		/// <summary>Value of the Key as a serialized string.</summary>
		public string Value
		{
			get
			{
				return m_strKey;
			}
			set
			{
				m_strKey = value;
			}
		}

		/// <summary>
		/// Clones the key
		/// </summary>
		/// <returns>Returns the new key cloned from this key.</returns>
		public Key Clone()
		{
			// Clone a de-serialized key
			return new Key( m_strKey );
		}

		/// <summary>
		/// Interface based cloning function.
		/// </summary>
		/// <returns></returns>
		IKey IKey.Clone()
		{ return this.Clone(); }

		/// <summary>
		/// Interface based cloning function.
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{ return this.Clone(); }

		/// <summary>
		/// Assigns one key to another.
		/// </summary>
		/// <param name="rhs">Key being assigned.</param>
		public bool Assign( Key rhs )
		{
			// Only the serialized string is copied. A null rhs throws a NullReferenceException.
			this.m_strKey = rhs.m_strKey;
			return true;
		}

		/// <summary>
		/// Convert this object into its String representaion.
		/// </summary>
		/// <returns>This Object as String</returns>
		public override string ToString()
		{
			return m_strKey;
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// One key can be equal to another key.
		/// </summary>
		/// 
		/// <param name="lhs">Key to compare on the left of the comparison.</param>
		/// <param name="rhs">Key to compare on the right of the comparison.</param>
		/// 
		/// <returns>Returns true when the keys are equal, otherwise false.</returns>
		//--------------------------------------------------------------------
		public static bool operator ==( Key lhs, Key rhs )
		{
			// The casts to object keep these null checks from recursing into this operator.
			if( ( ( object )lhs == null ) && ( ( object )rhs == null ) )
				return true;
			else if( ( ( object )lhs == null ) || ( ( object )rhs == null ) )
				return false;

			string strLeft = lhs.Value;
			string strRight = rhs.Value;

			return ( string.Compare(strLeft, strRight) == 0 );
		}

		public static bool operator != ( Key lhs, Key rhs )
		{ return !( lhs == rhs ); }

		public static int Compare( Key keyA, Key keyB )
		{
			// These comparisons go through the overloaded ==. A null key sorts before any non-null
			// key, and non-null keys are ordered by their serialized strings.
			if( keyA == (Key)null && keyB == (Key)null )
				return 0;
			if( keyA == (Key)null )
				return -1;
			if( keyB == (Key)null )
				return 1;

			return string.Compare( keyA.ToString(), keyB.ToString() );
		}
    }
}
