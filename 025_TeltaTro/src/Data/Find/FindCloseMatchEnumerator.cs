using System;
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Data.Find
{
	/// <summary>
	/// Strongly typed enumerator for <see cref="TeltaTro.Data.Find.FindResult"/> close match list.
	/// </summary>
	/// <remarks>
	/// This class represents a forward-only cursor of <see cref="TeltaTro.Data.Find.FindCloseMatch"/> 
	/// in the list <see cref="FindResult"/> of a Find object. 
	/// </remarks> 
	/// <seealso cref="TeltaTro.Data.Find.FindResult.GetCloseMatchEnumerator"/>
	public sealed class FindCloseMatchEnumerator : IEnumerator
	{
		#region Constructors

		/// <summary>
		/// Constructor to be used when instantiating the class.
		/// </summary>
		/// <param name="list">An ArrayList containing the FindCloseMatch objects.</param>
		internal FindCloseMatchEnumerator(ArrayList list)
		{
			_list = list;
			// Starting at -1 puts the cursor before the first element, so MoveNext must be called
			// before Current.
			_index = -1;
		}

		#endregion

		#region Variables
		private ArrayList _list;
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
			// The index keeps growing on repeated calls past the end; MoveNext keeps returning
			// false and Current keeps throwing until Reset.
			_index++;
			return _index < _list.Count;
		}

		/// <summary>
		/// Gets the current FindCloseMatch object.
		/// </summary>
		/// <returns>
		/// The <see cref="TeltaTro.Data.Find.FindCloseMatch"/> object at the current position 
		/// in the collection.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">If the enumerator 
		/// is positioned before the first element or after the end of the list, 
		/// an Exception is thrown.</exception>
		public FindCloseMatch Current
		{
			get
			{
				// Covers both the before-first position and any position past the end, including
				// an empty list.
				if (_index < 0 || _index >=_list.Count)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Find.InvalidCursorPosition")); 

				return (FindCloseMatch)_list[_index];
			}
		}

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		void IEnumerator.Reset()
		{
			Reset();
		}

		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>true if successful, false if beyond end of list</returns>		
		bool IEnumerator.MoveNext()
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
		object IEnumerator.Current
		{
			// Routes through the typed property so the non-generic interface gets the same
			// position check and exception.
			get { return Current; }
		}
	
		#endregion
	}
}
