using System;
using System.Collections;
using System.Collections.Specialized;

using System.Security;
using System.Security.Permissions;

using TeltaTro.Engine;
using TeltaTro.MetadataWrapper;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	#region MetadataEnumerator
	/// <summary>
	/// Metadata Enumerator.
	/// </summary>
    /// <remarks>
    /// <para>This class cannot be inherited.</para>
    /// </remarks>
	public sealed class MetadataEnumerator : MarshalByRefObject, IDisposable, System.Collections.IEnumerator, System.Collections.IEnumerable
	{
		/// <summary>
		/// Disposes the wrapped children collected by Reset, but not the parent m_mdt, which
		/// belongs to the Metadata that created this enumerator.
		/// </summary>
		public void Dispose()
		{
			if( m_List != null )
			{
				for(int i = 0; i < m_List.Count; i++)
				{
					TeltaTro.MetadataWrapper.mMetadata mdt = m_List[i] as TeltaTro.MetadataWrapper.mMetadata;
					if( mdt != null )
						mdt.Dispose();
				}
				m_List = null;
			}
			m_mdt = null;
			// After Dispose, m_mdt is null, so Reset and MoveNext past the first call throw
			// InvalidOperationException.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Resets the Metadata Enumerator.
		/// </summary>
		public void Reset()
		{
			if( m_mdt == null )
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.MetadataEnumerator.Disposed"));
			// Takes a snapshot of the direct children, so later changes to the metadata do not
			// show up until the next Reset.
			m_List		= new ArrayList();
			m_CurrentPos = -1;
			for( TeltaTro.MetadataWrapper.mMetadata child = m_mdt.GetChild(); child != null; child = child.GetSibling() )
                m_List.Add(child);
		}
		
		/// <summary>
		/// Moves the Metadata Enumerator to the next item.
		/// </summary>
		public bool MoveNext()
		{
			// A position of -1 means not started; the first MoveNext builds the list and lands on
			// index 0, returning false when there are no children.
			if( m_CurrentPos == -1 )
			{
				if( m_List == null )
					Reset();
				m_CurrentPos = 0;
				if( m_List == null )
					return false;
				return ( m_CurrentPos < m_List.Count );
			}
			if( m_mdt == null )
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.MetadataEnumerator.Disposed"));
			if( m_List == null )
				return false;
			// Past the end, MoveNext keeps returning false and never moves further.
			if( m_CurrentPos >= m_List.Count )
				return false;
			m_CurrentPos++;
			return ( m_CurrentPos < m_List.Count );
		}
		
		/// <summary>
		/// The current item of the Metadata Enumerator.
		/// </summary>
		public Metadata Current
		{
			get 
			{
				if( m_CurrentPos == -1 )
					return null;
				if( m_List == null )
					return null;
				if( m_CurrentPos >= m_List.Count )
					return null;
				// Each read of Current builds a new Metadata wrapper around the same child.
				return new Metadata((TeltaTro.MetadataWrapper.mMetadata)(m_List[m_CurrentPos]));
			}
		}

		void IEnumerator.Reset()
		{
			Reset();
		}

		bool IEnumerator.MoveNext()
		{
			return MoveNext();
		}

		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// The enumerator is its own enumerable, so nested or repeated foreach loops share one
			// position.
			return this;
		}

		internal MetadataEnumerator(TeltaTro.MetadataWrapper.mMetadata mdt )
		{
			m_List		= null;
			m_CurrentPos = -1;
			m_mdt		= mdt;
		}

		ArrayList m_List;
		int m_CurrentPos;
		TeltaTro.MetadataWrapper.mMetadata m_mdt;
	};
	#endregion

	#region Metadata
	/// <summary>
	/// Table Metadata.
	/// </summary>
    /// <remarks>
    /// <para>This class cannot be inherited.</para>
    /// </remarks>
	public sealed class Metadata : MarshalByRefObject, System.Collections.ICollection, System.IDisposable
	{
		internal TeltaTro.MetadataWrapper.mMetadata 	m_mdt;
		internal Metadata( TeltaTro.MetadataWrapper.mMetadata mdt ) { m_mdt = mdt; }

		/// <summary>
		/// Constructs an empty metadata table.
		/// </summary>
		public Metadata() { m_mdt = new TeltaTro.MetadataWrapper.mMetadata(); }

		#region IDisposable Members

		/// <summary>
		/// Dispose the metadata.
		/// </summary>
		public void Dispose()
		{
			// Dispose runs once; after it, getters return null and setters throw.
			if (this.m_mdt != null)
			{
				this.m_mdt.Dispose();
				this.m_mdt = null;
			}
			GC.SuppressFinalize(this);
		}

		#endregion
		
		/// <summary>
		/// Access the Metadata by key.
		/// </summary>
		/// <param name="key">The key to the Metadata.</param>
		public string this[string key]
		{
			get 
			{ 
				string val = null;
				if( m_mdt != null )
					m_mdt.GetValue(key, ref val);
				return val;
			}
			set 
			{ 
				if( m_mdt == null )
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Metadata.Disposed"));
				// SetValue returns false when the key is missing, so the key is inserted instead,
				// making this indexer an upsert.
				if( !m_mdt.SetValue( key, value ) )
					m_mdt.InsertKey( key, value );
			}
		}
		
		/// <summary>
		/// The Metadata's key.
		/// </summary>
		public string Key
		{
			get 
			{ 
				if( m_mdt == null )
					return null;
				return m_mdt.GetKey();
			}
			set 
			{ 
				if( m_mdt == null )
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Metadata.Disposed"));
				m_mdt.SetKey( value ); 
			}
		}
		
		/// <summary>
		/// The value of the Metadata.
		/// </summary>
		public string Value
		{
			get 
			{ 
				string val = null;
				if( m_mdt != null )
					m_mdt.GetValue(ref val);
				return val;
			}
			set 
			{ 
				if( m_mdt == null )
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Metadata.Disposed"));
				m_mdt.SetValue(value);
			}
		}
		
		/// <summary>
		/// Deletes the corresponding key from the Metadata table.
		/// </summary>
		/// <param name="key">The key to the Metadata.</param>
		public void Delete( string key )
		{
			if( m_mdt == null )
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Metadata.Disposed"));
			m_mdt.Delete(key);
		}

		/// <summary>
		/// Same as Value value if exists; base.ToString() otherwise.
		/// </summary>
		public override string ToString()
		{
			string val = Value;
			// An empty value counts as missing.
			if( val == null || val.Length == 0 )
		          val = base.ToString();
			return val;
		}

		/// <summary>
		/// Converts to a StringDictionary.
		/// </summary>
		/// <returns>
		/// The resulting StringDictionary.
		/// </returns>
		public StringDictionary GetAsDictionary()
		{
			if( m_mdt == null )
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Metadata.Disposed"));
			StringDictionary sd = new StringDictionary();
			// Walks the whole hierarchy from the root key, disposing each visited node once its
			// key and value have been read.
			TeltaTro.MetadataWrapper.mMetadataTraverse traverse = m_mdt.HierTraverseBegin("");
			if( traverse != null )
			{
				TeltaTro.MetadataWrapper.mMetadata mdt = null;
				string key = null;
				while( ( mdt = traverse.Next() ) != null )
				{
					key = null;
					string val = null;
					traverse.GetKey(ref key);
					traverse.GetValue(ref val);
					mdt.Dispose();
					// StringDictionary.Add throws on a duplicate key and lower-cases keys, so keys
					// that differ only in case collide.
					sd.Add(key, val);
				}
				traverse.Dispose();
			}
			return sd;
		}
		#region ICollection Members

		/// <summary>
		/// The number of Metadata's.
		/// </summary>
		public int Count
		{
			get 
			{
				int count = 0;
				if( m_mdt == null )
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Metadata.Disposed"));
				// Counts only direct children; each sibling is fetched before the current child is
				// disposed.
				for( TeltaTro.MetadataWrapper.mMetadata child = m_mdt.GetChild(); child != null; )
				{
					count++;
					TeltaTro.MetadataWrapper.mMetadata next = child.GetSibling();
					child.Dispose();
					child = next;
				}
				return count;
			}
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return m_mdt;
			}
		}
	
		/// <summary>
		/// Copies the Metadata's to the Metadata's collection.
		/// </summary>
		/// <param name="array">The array to copy to.</param>
		/// <param name="index">The index to copy at.</param>
		public void CopyTo( Array array, int index )
		{
			if( m_mdt == null )
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Metadata.Disposed"));
			MetadataEnumerator e = GetEnumerator();
			// The array must have room from index onward for every child, otherwise SetValue
			// throws.
			while( e.MoveNext() )
				array.SetValue(e.Current,index++);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	
		/// <summary>
		/// Gest the Metadata Enumerator.
		/// </summary>
		public MetadataEnumerator GetEnumerator()
		{
			if( m_mdt == null )
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Metadata.Disposed"));
			return new MetadataEnumerator(m_mdt);
		}

		#endregion
	}
	#endregion
}
