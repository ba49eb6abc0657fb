using System;
using TeltaTro.Engine;

namespace TeltaTro.Data.Find
{
	/// <summary>
	/// Strongly typed enumerator for <see cref="TeltaTro.Data.Find.FindResult"/> address range list.
	/// </summary>
	/// <remarks>
	/// This class represents a forward-only cursor of <see cref="TeltaTro.Data.Find.FindAddressRange"/> 
	/// in the list <see cref="FindResult"/> of a Find object. 
	/// </remarks> 
	/// <seealso cref="TeltaTro.Data.Find.FindResult.GetAddressRangeEnumerator"/>
	public sealed class FindAddressRangeEnumerator : System.Collections.IEnumerator
	{
		#region Constructors

		/// <summary>
		/// Constructor to be used when instantiating the class.
		/// </summary>
		/// <param name="list">An ArrayList containing the FindAddressRange objects.</param>
		internal FindAddressRangeEnumerator(System.Collections.ArrayList list)
		{
			_list = list;
			// The cursor starts before the first element, so MoveNext must come first; an empty
			// list makes the first MoveNext return false.
			_index = -1;
		}

		#endregion

		#region Variables
		private System.Collections.ArrayList _list;
		private int _index;
		#endregion

		#region Properties & Methods

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		public void Reset()
		{
			_index = -1;
		}

		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>true if successful, false if beyond end of list</returns>		
		public bool MoveNext()
		{
			// There is no upper bound on the index, so calling MoveNext past the end keeps it
			// false without wrapping.
			_index++;
			return _index < _list.Count;
		}

		/// <summary>
		/// Gets the current FindAddressRange object.
		/// </summary>
		/// <returns>
		/// The <see cref="TeltaTro.Data.Find.FindAddressRange"/> object at the current position 
		/// in the collection.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">If the enumerator 
		/// is positioned before the first element or after the end of the list, 
		/// an Exception is thrown.</exception>
		public FindAddressRange Current
		{
			get
			{
				// Current throws for both the before-first and past-end positions rather than
				// returning null.
				if (_index < 0 || _index >=_list.Count)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Find.InvalidCursorPosition")); 

				return (FindAddressRange)_list[_index];
			}
		}

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		void System.Collections.IEnumerator.Reset()
		{
			Reset();
		}

		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>true if successful, false if beyond end of list</returns>		
		bool System.Collections.IEnumerator.MoveNext()
		{
			return MoveNext();
		}
		
		/// <summary>
		/// Gets the current object.
		/// </summary>
		/// Note: This method should not be called by the client application. Use
		/// the strongly typed <see cref="Current"/> property instead.
		/// <returns>
		/// The <see cref="System.Object"/> object at the current position 
		/// in the collection.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">If the enumerator 
		/// is positioned before the first element or after the end of the list, 
		/// an Exception is thrown.</exception>
		object System.Collections.IEnumerator.Current
		{
			// Delegating to the typed property keeps the position check for callers using the
			// non-generic interface.
			get { return Current; }
		}
	
		#endregion
	}
}
