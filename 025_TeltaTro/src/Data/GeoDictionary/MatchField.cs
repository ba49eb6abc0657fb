using System;

namespace TeltaTro.Data.GeoDictionary
{
	/// <summary>
	/// MatchField specifies a column in a <see cref="MatchTable"/> that is used when
	/// building the match report during geocoding.
	/// </summary>
	/// <remarks>
	/// When geocoding in <see cref="TeltaTro.Data.GeoDictionary.GeoDictionaryGeocoder"/>, 
	/// the Match Report contains the combined values (as specified by the
	/// value of <see cref="GeoDictionary.MatchingMode"/> property) for the columns specified in
	/// the MatchFields collection of a <see cref="MatchTable"/>.
	/// </remarks>
	/// <seealso cref="MatchTable.MatchFields"/>
	public sealed class MatchField : ICloneable
	{
		private MatchTable _MatchTable;
		private string _FieldName = "";

		/// <summary>
		/// Constructor to create a new <see cref="MatchField"/> object.
		/// </summary>
		/// <param name="fieldName">The name of a column in a <see cref="MatchTable"/>. </param>
		public MatchField(string fieldName)
		{
			_FieldName = fieldName;
		}

		/// <summary>
		/// Used by MatchFields.Add(string) to create a field already owned by that collection's
		/// table, skipping the ownership check.
		/// </summary>
		internal MatchField(string fieldName, MatchTable matchTable)
		{
			_FieldName = fieldName;
			_MatchTable = matchTable;
		}
		
		/// <summary>
		/// The copy takes only the field name and leaves the table null, so the clone can be added
		/// to another MatchFields without the owned-field exception.
		/// </summary>
		internal MatchField(MatchField matchField)
		{
			_FieldName = matchField.FieldName;
		}

		/// <summary>
		/// Create a copy of the <see cref="MatchField"/> object.
		/// </summary>
		/// <returns></returns>
		public MatchField Clone()
		{
			return new MatchField(this);
		}

		object System.ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Gets or sets the name of a column in a <see cref="MatchTable"/>. 
		/// </summary>
		public string FieldName
		{
			get { return _FieldName; }
			set { _FieldName = value; }
		}

		/// <summary>
		/// Gets the <see cref="MatchTable"/> object of this <c>MatchField</c> object.
		/// </summary>
		public MatchTable MatchTable 
		{
			get { return _MatchTable; }
		}

		internal void SetMatchTable(MatchTable matchTable)
		{
			_MatchTable = matchTable;
		}


		/// <summary>
		/// Returns a string representation of the
		/// <see cref="TeltaTro.Data.GeoDictionary.MatchField"/> object.
		/// </summary>
		/// <returns>A string representation of the 
		/// <see cref="MatchField"/> object.</returns>
		public override string ToString()
		{
			// With an owning table the text is the table path and field name joined by a dot, for
			// example "streets.tab.Name"; an unowned field prints its name alone.
			if (_MatchTable != null)
				return _MatchTable.TablePath + '.' + _FieldName;
			else
				return _FieldName;
		}
	}

	/// <summary>
	/// Strongly typed collection of MatchField.
	/// </summary>
	/// <remarks>
	/// <para>When geocoding in <see cref="TeltaTro.Data.GeoDictionary.GeoDictionaryGeocoder"/>, 
	/// the Match Report contains the combined values (as specified by the
	/// value of GeoDictionary.Mode property) for the fields specified in MatchFields 
	/// collection of <see cref="MatchTable"/>.</para>
	/// <para>You can use this collection to set the fields contained in the Match Report.</para>
	/// </remarks> 
	/// <seealso cref="MatchTable.MatchFields"/>
	public sealed class MatchFields : System.Collections.ICollection
	{
		/// <summary>
		/// Constructor of this class.
		/// </summary>
		/// <param name="matchTable">A MatchTable object</param>
		public MatchFields(MatchTable matchTable)
		{
			_MatchTable = matchTable;
			_FieldList = new System.Collections.ArrayList();
		}
		private MatchTable _MatchTable;
		private System.Collections.ArrayList _FieldList;

		/// <summary>
		/// Gets the number of elements contained in the <see cref="MatchFields"/> collection. 
		/// </summary>
		public int Count
		{
			get { return _FieldList.Count; }
		}

		/// <summary>
		/// Copies the elements of the collection to an <see cref="System.Array"/>, 
		/// starting at a particular Array index.
		/// </summary>
		/// <param name="array">The one-dimensional <see cref="System.Array"/> 
		/// that is the destination of the elements copied from the collection. 
		/// The <see cref="System.Array"/> must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		/// <exception cref="System.ArgumentException">array is an Array of Objects 
		/// and the element in the collection cannot be cast automatically to the 
		/// type of the Array, OR the number of elements in the source collection 
		/// is greater than the available space from index to the end of the 
		/// destination Array.
		/// </exception>
		public void CopyTo(System.Array array, int index)
		{
			_FieldList.CopyTo(array, index);
		}

		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized 
		/// (thread-safe).
		/// </summary>
		bool System.Collections.ICollection.IsSynchronized
		{
			get { return _FieldList.IsSynchronized; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		object System.Collections.ICollection.SyncRoot
		{
			get { return _FieldList.SyncRoot; }
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>A IEnumerator instance that can iterate through the elements of the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _FieldList.GetEnumerator();
		}

		/// <summary>
		/// Adds a <see cref="MatchField"/> to the end of the collection.
		/// </summary>
		/// <param name="matchField">The <see cref="MatchField"/> to be added to the <see cref="MatchFields"/>.</param>
		/// <returns>The position into which the new <see cref="MatchField"/> was inserted.</returns>
		/// <exception cref="System.ArgumentException">The specified field is assigned to a different MatchTable or another existing match field has the same field name.</exception>
		public int Add( MatchField matchField)
		{
			// A field may belong to only one table; adding one that already has an owner throws
			// instead of moving it.
			if (matchField.MatchTable != null)
				throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.OwnedMatchField"));
			// Field names are unique per collection, compared without regard to case, so "Name"
			// and "NAME" clash.
			if (this.Contains(matchField.FieldName))
				throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedMatchFieldName", matchField.FieldName));

			// Ownership is set only after both checks pass, so a rejected field keeps a null
			// table.
			matchField.SetMatchTable(_MatchTable);
			return _FieldList.Add(matchField);
		}

		/// <summary>
		/// Constructs a <see cref="MatchField" /> object with the specified field name and 
		/// adds it to the end of the collection.
		/// </summary>
		/// <param name="fieldName">The field name of the match field.</param>
		/// <returns>The position into which the new <see cref="MatchField"/>  
		/// was inserted.</returns>
		/// <exception cref="System.ArgumentException">Another object in the collection has the same field name.</exception>
		public int Add(string fieldName)
		{
			if (this.Contains(fieldName))
				throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedMatchFieldName", fieldName));

			MatchField point = new MatchField(fieldName, _MatchTable);
			return _FieldList.Add(point);
		}

		/// <summary>
		/// Removes the specific <see cref="MatchField" /> from the collection.
		/// </summary>
		/// <param name="value">The <see cref="MatchField" /> to be removed from the collection.</param>
		public void Remove(MatchField value)
		{
			// Removal compares by reference, not by field name, and does not clear the removed
			// field's table, so it still cannot be added elsewhere.
			_FieldList.Remove(value);
		}

		/// <summary>
		/// Removes the <see cref="MatchField" /> with the specific field name from the collection.
		/// </summary>
		/// <param name="fieldName">The field name of the <see cref="MatchField" /> to be removed from the collection.</param>
		public void Remove(string fieldName)
		{
			// first find the requested MatchField
			int i;
			int iCount = this.Count;
			// Only the first field whose name matches without regard to case is removed; the break
			// keeps the stale count from indexing past the end.
			for(i=0;i<iCount;++i)
				if ( string.Compare(this[i].FieldName, fieldName, true) == 0 )
				{
					_FieldList.RemoveAt(i);
					break; 
				}
		}

		/// <summary>
		/// Removes the <see cref="MatchField" /> object in the collection at the specified index position.
		/// </summary>
		/// <param name="index">The index position of the <see cref="MatchField" /> to be removed from the collection.</param>
		public void RemovedAT( int index)
		{
			_FieldList.RemoveAt(index);
		}

		/// <summary>
		/// Removes all the <see cref="MatchField" /> object from the collection.
		/// </summary>
		public void Clear()
		{
			_FieldList.Clear();
		}

		/// <summary>
		/// Determines whether the collection contains the specified <see cref="MatchField" />.
		/// </summary>
		/// <param name="value">The <see cref="MatchField" /> to search for.</param>
		/// <returns>true if the collection contains the specific value, otherwise false.</returns>
		public bool Contains(MatchField value)
		{
			// Containment is by field name only, so a different object with an equal name counts
			// as contained.
			return Contains(value.FieldName);
		}

		/// <summary>
		/// Determines whether the collection contains the <see cref="MatchField" /> with the specific field name.
		/// </summary>
		/// <param name="fieldName">The field name of the <see cref="MatchField" /> to search for.</param>
		/// <returns>true if the collection contains the specific value, otherwise false.</returns>
		public bool Contains(string fieldName)
		{
			// first find the requested match field
			int i;
			int iCount = this.Count;
			for(i=0;i<iCount;++i)
				if ( string.Compare(this[i].FieldName, fieldName, true) == 0 )
					return true;

			return false;
		}

		/// <summary>
		/// Returns the position of the specified <see cref="MatchField"/>. 
		/// </summary>
		/// <param name="value">The <see cref="MatchField" /> to search for.</param>
		/// <returns>The position of the specified value if found.  Otherwise returns -1.</returns>
		public int IndexOf(MatchField value)
		{
			// IndexOf uses reference equality, unlike Contains, so an equally named copy returns
			// -1.
			return _FieldList.IndexOf(value);
		}

		/// <summary>
		/// Gets or sets an item with the specific position in the collection. C#'s default indexer property.
		/// </summary>
		public MatchField this[int index]
		{
			get { return _FieldList[index] as MatchField; }
			set
			{
				if (value.MatchTable != null)
					throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.OwnedMatchField"));
				// The duplicate check includes the element being replaced, so setting a field with
				// the same name at its own index throws.
				if (this.Contains(value.FieldName))
					throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedMatchFieldName", value.FieldName));

				// The replaced field keeps its table reference, so it cannot be re-added to
				// another collection.
				value.SetMatchTable(_MatchTable);
				_FieldList[index] = value;
			}
		}

		
		/// <summary>
		/// Returns a string representation of the
		/// <see cref="TeltaTro.Data.GeoDictionary.MatchFields"/> collection.
		/// </summary>
		/// <returns>A string representation of the 
		/// <see cref="MatchFields"/> collection.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("[Count: {0}] ", this.Count);

			string format = "{0}, ";
			for (int i=0; i < this.Count; i++)
			{
				// The last item ends with a period instead of a comma, for example "[Count: 2]
				// t.A, t.B."; an empty collection gives just "[Count: 0] ".
				if (i == this.Count-1)
				{
					format = "{0}.";
				}
				sb.AppendFormat(format, this[i].ToString());
			}

			return sb.ToString();
		}
	}
}
