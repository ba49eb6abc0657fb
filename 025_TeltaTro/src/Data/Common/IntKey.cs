using System;
using System.Globalization;
using TeltaTro.Engine;

namespace TeltaTro.Data.Common
{
    /// <summary>
    /// Internal use only. An implementation of the <see cref="IKey"/> interface that is an integer.
    /// </summary>
    public class IntKey: IKey, System.ICloneable
    {
        /// <summary>
        /// Gets or sets the integer value of the key, if any.
        /// </summary>
        public int? IntValue
        {
            get  
            {
                // Null means the key has never been set.
                int? retv = null;
                if( _isSet ) retv = _intValue;
                return retv; 
            }

            set
            {
                if( value == null )
                {
                    _isSet = false;
                    _stringValue = null;
                }
                else
                {
                    // Changing the number clears the cached string so Value rebuilds it.
                    _intValue = (int)value;
                    _isSet = true;
                    _stringValue = null;
                }
            }
        }

        /// <summary>
        /// Gets an identical copy of the key.
        /// </summary>
        /// <returns>The copy</returns>
        public IKey Clone() => new IntKey(_intValue,_isSet,_stringValue);

        #region IKey members
        /// <summary>
        /// Constructs an IntKey with value not set.
        /// </summary>
        public IntKey()
        {
        }

        /// <summary>
        /// Constructs an IntKey with the given value.
        /// </summary>
        /// <param name="key">Value to set for this key.</param>
        public IntKey( int key ) { IntValue = key; }

        /// <summary>
        /// Used by Clone to copy the state exactly, including the cached string.
        /// </summary>
        private IntKey( int intValue, bool isSet, string strValue )
        {
            this._intValue = intValue;
            this._isSet = isSet;
            this._stringValue = strValue;
        }

        /// <summary>
        /// String value of the key.
        /// </summary>
        public string Value
        {
            get
            {
                // The string form is made once and cached; an unset key returns null.
                if( _isSet && _stringValue == null ) 
                    _stringValue = _intValue.ToString( CultureInfo.InvariantCulture ); 
                return _stringValue;    
            }
        }

        object System.ICloneable.Clone() => Clone();
        /// <summary>
        /// Determines whether the specified Object is equal to the current instance.
        /// </summary>
        /// <param name="obj">The Object to compare to the current instance.</param>
        /// <returns><see langword="true"/> if the Objects are equal, otherwise <see langword="false"/></returns>
        public override bool Equals( object obj )
        {
            if( !( obj is IntKey ) )
                return false;
            if( obj == null )
                return false;
            return this == ( IntKey )obj;
        }
        /// <summary>
        /// Serves as a Hash function for use with Hash Tables.
        /// </summary>
        /// <returns>The hashed represenation of the current Object.</returns>
        public override int GetHashCode() => Value?.GetHashCode() ?? 0;

        /// <summary>
        /// Returns a string representation of the <see cref="IntKey"/> value.
        /// </summary>
        /// <returns> A string representation of the <see cref="IntKey"/> object.</returns>
        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns a Boolean value indicating
        /// whether they are equal. 
        /// </summary>
        /// <param name="lhs">Lefthand side of the == operator.</param>
        /// <param name="rhs">Righthand side of the == operator.</param>
        /// <returns>Returns a bool indicating whether the IntKeys are equal.</returns>
        /// <remarks>
        /// This method test for value equality, meaning that two objects must contain the same values to be
        /// considered equal.
        /// </remarks>
        public static bool operator == ( IntKey lhs, IntKey rhs )
        {
            // Reference equality first, so any key equals itself, set or not.
            if( (object)lhs == (object)rhs )
                return true;
            if( (object)lhs == null || (object)rhs == null )
                return false;
            // Nullable comparison: two unset keys are equal, and a set key never equals an unset
            // one.
            if( lhs.IntValue != rhs.IntValue )
                return false;
            return ( lhs.IntValue != null ) == ( rhs.IntValue != null );
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns a Boolean value indicating
        /// whether they are not equal.
        /// </summary>
        /// <param name="lhs">Lefthand side of the != operator.</param>
        /// <param name="rhs">Righthand side of the != operator.</param>
        /// <returns>The result of the comparison between the two values.</returns>
        public static bool operator != ( IntKey lhs, IntKey rhs ) { return !( lhs == rhs ); }
        #endregion

        private int _intValue;
        private bool _isSet = false;
        private string _stringValue;
    }
}
