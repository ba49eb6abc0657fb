using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using TeltaTro.Engine;

namespace TeltaTro.Data.Common
{
/// <summary>
    /// A collection supporting efficient query, addition, and removal.
    /// </summary>
    /// <remarks>
	///	This class is appropriate to use for maintaining a set of indexes into a large structure, e.g., a set
	///	of selected rows. All the operations are very efficient, except iteration.
	///	Note that the Add and Remove do not keep a reference to the values upon return, meaning that they don't prevent it from being
	///	garbage collected.
	///	</remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Int16Set: IEnumerable<short>
	{
        /// <summary>
        /// Constructs an empty Int16Set.
        /// </summary>
        public Int16Set()
		{}

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the set.
        /// </summary>
        /// <returns>The specified enumerator.</returns>
        /// <remarks>
        /// <note type="caution">
        /// Members will only be visited in the order they were added (this is likely to be an ascending 
        /// order if members are added while iterating a TeltaTro recordset). 
        /// </note>
        /// </remarks>
        public IEnumerator<short> GetEnumerator() => new Int16Enumerator(this._ranges);
        /// <summary>
        /// Moves through each inclusive [low, high] pair in turn, so members come out in array
        /// order.
        /// </summary>
        private class Int16Enumerator: IEnumerator<short>
        {
			public Int16Enumerator(short[] ranges)
			{
			    this._ranges = ranges;
            }

			public short Current
			{
			    get
                {
                    if (this._range == -1)
                        throw new InvalidOperationException(Resources.ResourceManager.GetString("NoCurrentPosition"));
                    // The current value is the low end of the current range plus the offset.
                    return (short) (this._ranges[this._range*2] + this._offset);
                }
            }
		    public void Dispose()
			{
			    this._range = -1;
                GC.SuppressFinalize(this);
            }

		    object IEnumerator.Current => this.Current;

		    public bool MoveNext()
			{
			    if (this._range == -1)
                {
                    // A null or empty array means there is nothing to enumerate.
                    if (this._ranges == null || this._ranges.Length == 0)
                        return false;
                    this._range = 0;
                    this._offset = 0;
                    return true;
                }
                // Once the offset reaches the high end, move on to the next pair.
                if (this._ranges[this._range * 2] + this._offset == this._ranges[this._range * 2 + 1])
                {
                    ++this._range;
                    this._offset = 0;
                    return (this._range * 2 < this._ranges.Length);
                }
                ++this._offset;
                return true;
            }

		    public void Reset()
			{
                this._range = -1;
                this._offset = -1;
            }

		    private short[] _ranges;
			private int _range = -1;
			private int _offset = -1;
        }

        /// <summary>
        /// Returns a bool indicating whether the set has any members.
        /// </summary>
        public bool IsEmpty => (this._ranges != null) ? this._ranges.Length == 0 : true;

        /// <summary>
        /// Returns the even index of the pair holding the value, or else of the nearest pair. For
        /// example, with ranges {1,3, 10,12}, the value 5 goes to index 0 and 8 goes to index 2.
        /// Needs a non-null array.
        /// </summary>
        private int FindRange(short value)
        {
            Debug.Assert(this._ranges[0] <= this._ranges[1]);
            // Below every range, so the first pair is nearest.
            if(this._ranges[0] > value)
                return 0;
            for(int i=0;i<this._ranges.Length; i+=2)
                if(this._ranges[i] <= value && this._ranges[i+1] >= value)
                    return i;
            // Above every range, so the last pair is nearest.
            if(this._ranges[this._ranges.Length-1] < value)
                return this._ranges.Length-2;
            // Falls into a gap; ties go to the lower pair. The pairs must be sorted and kept apart
            // for this to hold.
            for(int i=0;i<this._ranges.Length; i+=2)
                if(this._ranges[i+1] < value && this._ranges[i+2] > value)
                    return (value-this._ranges[i+1] <= this._ranges[i+2]-value) ? i : i+2;
            throw new InvalidProgramException();
        }

        private bool Contains(int range, short value)
        {
            // Both ends are inclusive.
            return this._ranges[range] <= value && value <= this._ranges[range+1];
        }

        /// <summary>
        /// Returns a boolean indicating whether a given value is a member of the set.
        /// </summary>
        public bool Contains(short intValue)
        {
            if(this._ranges == null)
                return false;
            int range = this.FindRange(intValue);
            return this.Contains(range, intValue);
        }

        /// <summary>
        /// Adds a value to the set.
        /// </summary>
        /// <remarks>
        /// This does not keep a reference to the value, meaning that it does not prevent it from being
        /// garbage collected.
        /// </remarks>
        public void Add(short intValue)
        {
            // The first member becomes the single range {v, v}.
            if(this._ranges == null)
            {
                this._ranges = new short[2];
                this._ranges[1] = this._ranges[0] = intValue;
                return;
            }
            int range = this.FindRange(intValue);
            if(this.Contains(range, intValue))
                return;
            // The value lies below the chosen range: either extend that range down or insert {v,
            // v} in front of it.
            if(this._ranges[range] > intValue)
            {
                // Extending one end never joins it to the next range, so neighbouring ranges may
                // end up touching.
                if(this._ranges[range]-1 == intValue)
                {
                    this._ranges[range] = intValue;
                    return;
                }
                short[] newv = new short[this._ranges.Length+2];
                for(int i=0;i<range;i++)
                    newv[i] = this._ranges[i];
                newv[range+1] = newv[range] = intValue;
                for(int i=range;i<this._ranges.Length;i++)
                    newv[i+2] = this._ranges[i];
                this._ranges = newv;
            }
            else
            {
                // The value lies above the chosen range: either extend it up or insert {v, v}
                // after it.
                if(this._ranges[range+1]+1 == intValue)
                {
                    this._ranges[range+1] = intValue;
                    return;
                }
                short[] newv = new short[this._ranges.Length+2];
                for(int i=0;i<range+2;i++)
                    newv[i] = this._ranges[i];
                newv[range+3] = newv[range+2] = intValue;
                for(int i=range+2;i<this._ranges.Length;i++)
                    newv[i+2] = this._ranges[i];
                this._ranges = newv;
            }
        }

        /// <summary>
        /// Removes all members from the set.
        /// </summary>
        public void Clear() => this._ranges = null;

        /// <summary>
        /// Removes the value from the set.
        /// </summary>
        public void Remove(short intValue)
        {
            if(this._ranges == null)
                return;
            // Removing the only single-value range returns the set to null, the same as Clear.
            if(this._ranges.Length == 2 && this._ranges[0] == intValue && this._ranges[1] == intValue)
            {
                this._ranges = null;
                return;
            }
            int range = this.FindRange(intValue);
            if(this.Contains(range, intValue))
            {
                // A one-value range is dropped, so the array shrinks by two.
                if(this._ranges[range] == this._ranges[range+1])
                {
                    short[] newv = new short[this._ranges.Length-2];
                    for(int i=0;i<range;i++)
                        newv[i] = this._ranges[i];
                    for(int i=range+2;i<this._ranges.Length;i++)
                        newv[i-2] = this._ranges[i];
                    this._ranges = newv;
                }
                else if(this._ranges[range] == intValue)
                {
                    this._ranges[range]++;
                }
                else if(this._ranges[range+1] == intValue)
                {
                    this._ranges[range+1]--;
                }
                else
                {
                    // A value inside a range splits it in two. For example, removing 5 from {3,7}
                    // gives {3,4, 6,7}.
                    short[] newv = new short[this._ranges.Length+2];
                    for(int i=0;i<range;i++)
                        newv[i] = this._ranges[i];
                    for(int i=range+2;i<this._ranges.Length;i++)
                        newv[i+2] = this._ranges[i];
                    newv[range] = this._ranges[range];
                    newv[range+1] = (short)(intValue-1);
                    newv[range+2] = (short)(intValue+1);
                    newv[range+3] = this._ranges[range+1];
                    this._ranges = newv;
                }
            }
        }

        /// <summary>
        /// Returns the number of elements in the set.
        /// </summary>
        public int Count
        {
            get
            {
                if(this._ranges == null)
                    return 0;
                int count = 0;
                // Each pair counts high - low + 1 members; for example {3,7} counts 5.
                for(int i=0;i<this._ranges.Length;i+=2)
                    count += this._ranges[i+1]-this._ranges[i]+1;
                return count;
            }
        }

        /// <summary>
        /// Returns an indicator of whether data on the set is thread safe.
        /// </summary>
        public bool IsSynchronized => false;

        /// <summary>
        /// Returns a boxed version of the set (for serialization).
        /// </summary>
        public object SyncRoot => this._ranges;

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private short[] _ranges;
    }
}
