/*
 * Holds the ordered list of MIParameter objects for one GalveTec and keeps parameter names unique.
 * Every add path, including Insert and both indexer setters, goes through CheckOK2Add, which
 * rejects null, a parameter already in the list and a name already in use. Lookups by name scan
 * the list in order and compare with case-sensitive string equality, so the first match wins.
 * Clear, Remove, RemoveAt and the indexer setters call UnPrepare on the GalveTec given through
 * Command, once one has been set.
 */
using System;
using System.Collections;
using System.Data;
using TeltaTro.Engine;
namespace TeltaTro.Data
{
	/// <summary>
	/// IDataParameterCollection is what all .NET Framework data providers implement. This is the list of parameters that map to positional placeholders (such as question marks or @vars) within query strings, stored procedures, or table names.
	/// </summary>
	public sealed class MIParameterCollection : System.MarshalByRefObject,
					    IDataParameterCollection,
					    IList,
					    ICollection,
					    IEnumerable
	{
		
		/// <summary>
		/// Backing list. It holds only MIParameter items because each add path, including the
		/// object-typed ones, passes through CheckOK2Add, which rejects the null left by a failed
		/// cast.
		/// </summary>
		private	ArrayList	m_Collection;

        /// <summary>
        /// Null until Command is assigned. While null, removals and replacements skip the UnPrepare
        /// call.
        /// </summary>
        private GalveTec m_Command;
        internal GalveTec Command
		{
            get { return m_Command; }
            // Assignment is allowed only while the field is still null. A second assignment throws
            // even when it passes the same instance, so the collection keeps one owner for its
            // lifetime.
            set
            {
                if (m_Command != null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.ParameterCollection.Monogomous"));

                m_Command = value;
            }
		}

		internal MIParameterCollection()
		{
			m_Collection = new ArrayList();
		}

		public int Count
		{
			get
			{
				return m_Collection.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			m_Collection.CopyTo (array, index);
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return m_Collection.IsSynchronized;
			}
		}

		object ICollection.SyncRoot
		{
			get
			{
				return m_Collection.SyncRoot;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_Collection.GetEnumerator ();
		}

		/// <summary>
		/// Single gate for every add path. Identity and name are both tested, so a distinct object
		/// that reuses an existing ParameterName is refused as a duplicate.
		/// </summary>
		private MIParameter	CheckOK2Add (MIParameter p)
		{
			if (p == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.NullParameter"));
			if (Contains(p) || Contains(p.ParameterName))
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.DuplicateParameterName"));

			return p;
		}

		int IList.Add(object value)
		{
			return this.Add(value);
		}

		/// <summary>
		/// A non-MIParameter argument becomes null through the cast and is rejected by the null
		/// check. The returned index is the Count from before the add.
		/// </summary>
		public int Add(object param)
		{
			return m_Collection.Add(CheckOK2Add(param as MIParameter));
		}

		public MIParameter Add(MIParameter parameter)
		{
			m_Collection.Add(CheckOK2Add(parameter));
			return parameter;
		}

		public MIParameter Add(string parameterName, object value)
		{
			MIParameter p =  new MIParameter(parameterName, value);
			m_Collection.Add(CheckOK2Add(p));
			return p;
		}

		public MIParameter Add(string parameterName, MIDbType miDbType)
		{
			MIParameter p =  new MIParameter(parameterName, miDbType);
			m_Collection.Add(CheckOK2Add(p));
			return p;
		}

		public MIParameter Add(string parameterName, MIDbType miDbType, int size)
		{
			MIParameter p =  new MIParameter(parameterName, miDbType, size);
			m_Collection.Add(CheckOK2Add(p));
			return p;
		}

		public MIParameter Add(string parameterName, MIDbType miDbType, int size, string sourceColumn)
		{
			MIParameter p =  new MIParameter(parameterName, miDbType, size, sourceColumn);
			m_Collection.Add(CheckOK2Add(p));
			return p;
		}

		public MIParameter Add(string parameterName, MIDbType miDbType, int size,
			ParameterDirection direction, bool isNullable, byte precision, byte scale, string sourceColumn,
			DataRowVersion sourceVersion, object value)
		{
			MIParameter p =  new MIParameter(parameterName, miDbType, size, direction,isNullable, precision, scale,
							    sourceColumn, sourceVersion, value);
			m_Collection.Add(CheckOK2Add(p));
			return p;
		}

		/// <summary>
		/// UnPrepare runs even when the list was already empty.
		/// </summary>
		public void Clear()
		{
			m_Collection.Clear();
			if (m_Command != null)
				m_Command.UnPrepare();
		}

		public bool Contains(MIParameter value)
		{
			return m_Collection.Contains(value);
		}

		bool IList.Contains(object value)
		{
			return this.Contains((MIParameter) value);
		}

		public int IndexOf(MIParameter value)
		{
			return m_Collection.IndexOf(value);
		}

		int IList.IndexOf(object value)
		{
			return this.IndexOf((MIParameter) value);
		}

		/// <summary>
		/// ArrayList.Insert accepts an index from 0 to Count. The duplicate check runs first, so a
		/// rejected parameter leaves the list unchanged.
		/// </summary>
		public void Insert(int index, MIParameter value)
		{
			MIParameter newitem = CheckOK2Add(value);
			m_Collection.Insert(index, newitem);
		}

		void IList.Insert(int index, object value)
		{
			this.Insert(index, value as MIParameter);
		}

		/// <summary>
		/// Removing a parameter that is not in the list leaves the list as it is, but UnPrepare is
		/// still called.
		/// </summary>
		public void Remove(MIParameter value)
		{
			if (m_Command != null)
				m_Command.UnPrepare();
			m_Collection.Remove(value);
		}

		void IList.Remove(object value)
		{
			this.Remove(value as MIParameter);
		}

		public void RemoveAt(int index)
		{
			if (m_Command != null)
				m_Command.UnPrepare();
			m_Collection.RemoveAt(index);

		}
		bool	IList.IsFixedSize
		{
			get
			{
				return m_Collection.IsFixedSize;
			}
		}

		bool	IList.IsReadOnly
		{
			get
			{
				return m_Collection.IsReadOnly;
			}
		}

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = value as MIParameter;
			}
		}

		public MIParameter this[int index]
		{
			get
			{
				return m_Collection[index] as MIParameter;
			}
			// Replacing an item checks the new one against the rest of the list, so writing back a
			// parameter with the same name as the replaced one is allowed.
			set
			{
				// The condition is true only in cases that CheckOK2Add rejects, so the call is
				// made purely to throw. Example: with [@a, @b], assigning a new @a at index 1
				// finds @a at index 0, and the assignment throws a duplicate-name error.
				if (value == null || (Contains(value) && IndexOf(value) != index) || (Contains(value.ParameterName) && IndexOf(value.ParameterName) != index))
					CheckOK2Add(value);
				if (m_Command != null)
					m_Command.UnPrepare();
				m_Collection [index] = value;
			}
		}

		public bool Contains(string parameterName)
		{
			for (int i = 0 ; i < Count ; i++)
				if (this [i].ParameterName == parameterName)
					return true;
			return false;
		}

		public int IndexOf(string parameterName)
		{
			for (int i = 0 ; i < Count ; i++)
				if (this [i].ParameterName == parameterName)
					return i;
			return -1;
		}

		/// <summary>
		/// Only the first match is removed. A missing name does nothing and does not call
		/// UnPrepare.
		/// </summary>
		public void RemoveAt(string parameterName)
		{
			for (int i = 0 ; i < Count ; i++)
				if (this [i].ParameterName == parameterName)
				{
					RemoveAt(i);
					return;
				}
		}

		object	IDataParameterCollection.this[string parameterName]
		{
			get
			{
				return this [parameterName];
			}
			set
			{
				this [parameterName] = value as MIParameter;
			}
		}

		public MIParameter this[string parameterName]
		{
			get
			{
				for (int i = 0 ; i < Count ; i++)
				{
					MIParameter p = this [i];
					if (p.ParameterName == parameterName)
						return p;
				}
				return null;
			}
			set
			{
				// When parameterName is absent, index is -1 and the loop below finds no slot. The
				// assignment then makes no change once the checks pass.
				int index = IndexOf(parameterName);
				if (value == null || (Contains(value) && IndexOf(value) != index) || (Contains(value.ParameterName) && IndexOf(value.ParameterName) != index))
					CheckOK2Add(value);

				for (int i = 0 ; i < Count ; i++)
					if (this [i].ParameterName == parameterName)
					{
						if (m_Command != null)
							m_Command.UnPrepare();
						m_Collection [i] = value;
						return;
					}
			}
		}

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            // Two parameters render as "[Count: 2] x, y." where x and y are each parameter's
            // ToString. An empty collection yields "[Count: 0] " with no trailing period.
            System.Text.StringBuilder retVal = new System.Text.StringBuilder();

            retVal.AppendFormat("[Count: {0}] ", Count);

            string fmt = "{0}, ";

            for (int i = 0; i < Count; i++)
            {
                if (i == Count - 1)
                    fmt = "{0}.";
                retVal.AppendFormat(fmt, this[i].ToString());
            }

            return retVal.ToString();
        }
	}
}
