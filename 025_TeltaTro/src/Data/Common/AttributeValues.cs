using System;
using System.Collections;
using System.Collections.Generic;


namespace TeltaTro.Data.Common
{
    /// <summary>
    /// Implements an array of values that correspond to attribute columns.
    /// </summary>
    public class AttributeValues: IAttributeValues, IEnumerable, IEnumerable<IAttributeValueExtended>
    {
        /// <summary>
        /// Has one entry per column, in column order; the length is fixed after construction.
        /// </summary>
        private AttributeValue[] m_values;

        /// <summary>
        /// Constructor that creates a set of attribute values and initializes them with values set to NULL.
        /// </summary>
        /// <param name="columns">The set of columns for which the attribute values should be created.</param>
        public AttributeValues( IColumns columns )
        {
            // Every value starts as null; a null columns argument throws here.
            m_values = new AttributeValue[columns.Count];
            for( int i = 0; i < columns.Count; i++ )
                m_values[i] = new AttributeValue( columns[i] );
        }

        /// <summary>
        /// Copy constructor 
        /// </summary>
        /// <param name="from">The attribute values to copy.</param>
        public AttributeValues( AttributeValues from )
        {
            m_values = new AttributeValue[from.Count];
            for( int i = 0; i < from.Count; i++ )
            {
                // A fresh value on the same column, deep-copied, so the copy shares no mutable
                // payload with the source.
                m_values[i] = new AttributeValue( from[i].Column ); 
                m_values[i].SetValueEx( from[i], true );
            }
        }

        /// <summary>
        /// Get the number of values.
        /// </summary>
        public int Count { get { return m_values.Length; } }

        /// <summary>
        /// Get the indexed attribute value.
        /// </summary>
        public AttributeValue this[int index] { get { return m_values[index]; } }

        IAttributeValueExtended IAttributeValues.this[int index] { get { return this[index]; } }

        /// <summary>
        /// Gets an enumerator over the attribute values.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator GetEnumerator() { return m_values.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return m_values.GetEnumerator(); }

        /// <summary>
        /// Compares to another <see cref="AttributeValues"/> instance to determine if they are equal.
        /// </summary>
        /// <param name="obj">The instance to compare to this instance.</param>
        /// <returns><i>True</i> if all the attribute values are equal, and <i>false</i> otherwise.</returns>
        public override bool Equals(object obj)
        {
            if( obj == null || GetType() != obj.GetType() )
                return false;
            return Equals( (AttributeValues)obj );
        }

        /// <summary>
        /// Values are compared position by position; counts must match first.
        /// </summary>
        internal bool Equals( AttributeValues avs ) 
        { 
            if( avs == null )
                return false;
            if( this == avs )
                return true;
            bool retv = Count == avs.Count;
            // The loop stops at the first unequal pair; retv carries the result out of the empty
            // body.
            for( int i = 0; i < Count && retv; retv = this[i].Equals( avs[i] ), i++ )
                ;
            return retv;
        }

        /// <summary>
        /// Gets a unique hash value for the feature.
        /// </summary>
        /// <returns>The hash value.</returns>
        public override int GetHashCode()
        {
            int hash = this.Count.GetHashCode();
            foreach( AttributeValue v in m_values )
                hash = unchecked( hash * 31 + v.GetHashCode() );
            return hash;
        }

        /// <summary>
        /// Wraps the untyped array enumerator to serve the generic interface; it casts each
        /// element.
        /// </summary>
        IEnumerator<IAttributeValueExtended> IEnumerable<IAttributeValueExtended>.GetEnumerator() => new AttributeValueEnumeratorImpl(GetEnumerator());

        /// <summary>
        /// Adapter with no resources of its own; Dispose only suppresses finalization.
        /// </summary>
        class AttributeValueEnumeratorImpl: IEnumerator<IAttributeValueExtended>
        {
            IEnumerator _enumerator;

            public AttributeValueEnumeratorImpl(IEnumerator enumerator)
            {
                this._enumerator = enumerator;
            }

            public IAttributeValueExtended Current => (IAttributeValueExtended) _enumerator.Current;
            public void Dispose()
            {
                GC.SuppressFinalize(this);
            }

            object IEnumerator.Current => _enumerator.Current;
            public bool MoveNext()
            {
                return _enumerator.MoveNext();
            }

            public void Reset()
            {
                _enumerator.Reset();
            }
        }
    }
}
