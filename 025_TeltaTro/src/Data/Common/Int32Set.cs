using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace TeltaTro.Data.Common
{
	/// <summary>
	/// Set of integer values similar to Dictionary&lt;bool, obj&gt; but with less overhead.
	/// <para>
	/// Internally the set is represented with a list of non-overlapping ranges.
	/// Adding and removing to the set scans through the list of ranges looking for
	/// the ranges containing the value to be added or removed. 
	/// </para>
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class Int32Set : IEnumerable<int>
	{
		/// <summary>
		/// Set of values = [a&lt;=x&lt;=b] sort of like Dictionary&lt;bool, Xyz&gt;
		/// </summary>
		int[] _ranges; // keep list of disjoint range [lo, hi]. 

		/// <summary>
		/// The set starts with no range array, so an empty set has a null array until the first
		/// Add, and Clear returns it to that state.
		/// </summary>
		public Int32Set()
		{
		}

		public IEnumerator<int> GetEnumerator()
		{
			// The enumerator holds the array as it is now. Add and Remove that build a new array
			// are not seen by it, but edits made in place are.
			return new Int32Enumerator( _ranges );
		}

		class Int32Enumerator : IEnumerator<int>
		{
			// enumerator
			readonly int[] _ranges;
			/// <summary>
			/// Ranges are stored as lo, hi pairs, so _range always points at an even index and the
			/// current value is that range's lo plus _offset.
			/// </summary>
			int _range = -1, _offset = -1; // position in the collection

			public Int32Enumerator( int[] ranges )
			{
				_ranges = ranges;
			}

			public int Current
			{
				get
				{
					if ( _range == -1 )
						throw new InvalidOperationException( Resources.ResourceManager.GetString( "NoCurrentPosition" ) );
					// Example: with ranges {3,5, 9,9} and _range 0, _offset 2, the current value
					// is 5.
					return _ranges[_range] + _offset;
				}
			}

			public void Dispose()
			{
				_range = -1;
				GC.SuppressFinalize( this );
			}

			object IEnumerator.Current
			{
				get { return Current; }
			}

			public bool MoveNext()
			{
				// if we're at the start of the collection...
				if ( _range == -1 )
				{
					// if there's nothing in the collection then we are done.
					if ( Equals( _ranges, null ) || _ranges.Length == 0 )
						return false;
					_range = 0;
					_offset = 0;
					return true;
				}
				// move to next item in the current range. if at end of current range
				// move to start of next range. if at end of last range we are done
				if ( _ranges[_range] + _offset == _ranges[_range + 1] )
				{
					// Moving on by 2 goes to the next lo, hi pair. If _range is then equal to
					// Length, the enumeration has ended.
					_range += 2;
					_offset = 0;
					// we must now see if we have moved past the end no more ranges
					return _range < _ranges.Length;
				}
				_offset++;
				return true;
			}

			public void Reset()
			{
				_range = -1;
				_offset = -1;
			}
		}

		public bool IsEmpty
		{
			get
			{
				if ( ! Equals( _ranges, null ) )
					return _ranges.Length == 0;
				return true;
			}
		}

		/// <summary>
		/// The array must not be null here, because index 0 is read at once. The result is the even
		/// index of the range that holds the value. If no range holds it, the result is the range
		/// nearest to it, which Add then extends or inserts next to.
		/// </summary>
		int FindRange( int value )
		{
			// does first range contain value. or is it before first range
			if ( _ranges[0] > value )
				return 0;

			// which range is the number on
			for ( var i = 0; i < _ranges.Length; i += 2 )
				if ( _ranges[i] <= value && _ranges[i + 1] >= value )
					return i;

			// does the last range contain value. or is it after the last range
			if ( _ranges[_ranges.Length - 1] < value )
				return _ranges.Length - 2;

			// which gap is the number in
			for ( var i = 0; i < _ranges.Length; i += 2 )
			{
				// This gap loop only runs when the value lies between the first lo and the last hi
				// and is in no range, so the pair i+2 exists whenever the test can be true.
				if ( _ranges[i + 1] < value && _ranges[i + 2] > value )
				{
					// Example: ranges {1,3, 10,12} and value 5 give 5-3 <= 10-5, so range 0 is
					// chosen. A value of 8 gives range 2.
					if ( value - _ranges[i + 1] <= _ranges[i + 2] - value )
						return i; // value is closer to end of lower range
					return i + 2; // value is closer to start of upper range
				}
			}
			throw new InvalidProgramException();
		}

		bool Contains( int range, int value )
		{
			if ( _ranges[range] <= value )
				return value <= _ranges[range + 1];
			return false;
		}

		public bool Contains(int intValue)
		{
			if ( _ranges == null )
				return false;
			var range = FindRange( intValue );
			return Contains( range, intValue );
		}


		/// <summary>
		/// Ranges stay sorted and never overlap, but two ranges may end up touching, as in {1,2,
		/// 3,4}. Adding a value never merges neighbours.
		/// </summary>
		public void Add( int intValue )
		{
			if ( _ranges == null )
			{
				_ranges = new int[2];
				_ranges[0] = _ranges[1] = intValue;
				return;
			}

			var range = FindRange( intValue );
			if ( Contains( range, intValue ) )
				return;

			if ( _ranges[range] > intValue ) // new value prepends a range
			{
				// Example: range {5,7} and value 4 become {4,7} in place, with no new array.
				if ( _ranges[range] - 1 == intValue ) // extends value of an existing range ( prepend 1 )
				{
					_ranges[range] = intValue;
					return;
				}
				// insert new range
				var temp = new int[_ranges.Length + 2];
				for ( var i = 0; i < range; i++ )
					temp[i] = _ranges[i];
				// The new single-value range goes in front of the chosen range, and that range and
				// every later one move up by 2.
				temp[range] = temp[range + 1] = intValue;
				for ( var i = range; i < _ranges.Length; i++ )
					temp[i + 2] = _ranges[i];
				_ranges = temp;
				return;
			}
			if ( _ranges[range + 1] + 1 == intValue ) // extends value of an existing range (append 1)
			{
				_ranges[range + 1] = intValue;
				return;
			}
			// insert new range
			var temp2 = new int[_ranges.Length + 2];
			// The new single-value range goes after the chosen range. This path is reached when
			// the value is above the range's hi plus 1.
			for ( var i = 0; i < range + 2; i++ )
				temp2[i] = _ranges[i];
			temp2[range + 3] = temp2[range + 2] = intValue;
			for ( var i = range + 2; i < _ranges.Length; i++ )
				temp2[i + 2] = _ranges[i];
			_ranges = temp2;
		}

		public void Clear()
		{
			_ranges = null;
		}

		/// <summary>
		/// If the value is not in the set, nothing happens. Taking a value out of the middle of a
		/// range splits that range in two.
		/// </summary>
		public void Remove( int intValue )
		{
			if ( _ranges == null )
				return;

			// When the last single value is removed, the set goes back to its null state, so
			// IsEmpty and enumeration treat it as empty.
			if ( _ranges.Length == 2 && _ranges[0] == intValue && _ranges[1] == intValue )
			{
				_ranges = null;
				return;
			}

			var range = FindRange( intValue );
			if ( Contains( range, intValue ) )
			{
				if ( _ranges[range] == _ranges[range + 1] )
				{ // remove the range
					var temp = new int[_ranges.Length - 2];
					for ( var i = 0; i < range; i++ )
						temp[i] = _ranges[i];
					for ( var i = range + 2; i < _ranges.Length; i++ )
						temp[i - 2] = _ranges[i];
					_ranges = temp;
					return;
				}
				if ( _ranges[range] == intValue ) // remove first value
				{
					_ranges[range]++;
					return;
				}
				if ( _ranges[range + 1] == intValue ) // remove last value
				{
					_ranges[range + 1]--;
					return;
				}
				var temp2 = new int[_ranges.Length + 2]; // remove from the [center | middle | split]
				for ( var i = 0; i < range; i++ )
					temp2[i] = _ranges[i];
				for ( var i = range + 2; i < _ranges.Length; i++ )
					temp2[i + 2] = _ranges[i];
				temp2[range] = _ranges[range];
				// Example: removing 5 from {3,8} gives {3,4, 6,8}.
				temp2[range + 1] = intValue - 1;
				temp2[range + 2] = intValue + 1;
				temp2[range + 3] = _ranges[range + 1];
				_ranges = temp2;
			}
		}

		public int Count
		{
			get
			{
				if ( _ranges == null )
					return 0;
				var count = 0;
				// Each range adds hi - lo + 1. Example: {1,3, 7,7} gives 3 + 1 = 4.
				for ( var i = 0; i < _ranges.Length; i += 2 )
					count += _ranges[i + 1] - _ranges[i] + 1;
				return count;
			}
		}

		public bool IsSynchronized
		{
			get { return true; }
		}

		public object SyncRoot
		{
			// SyncRoot is the current range array, which Add and Remove may replace with a new
			// one.
			get { return _ranges; }
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
