using System;
using System.Collections;
using System.Runtime.Serialization;
using TeltaTro.Data.Common;

namespace TeltaTro.Data
{
	/// <summary>
	/// <para>This class is deprecated.  <b>Use of this class is not supported.</b></para>
	/// 
	/// An IDynamicFeatureCollection implementation.
	/// </summary>
	/// <seealso cref="IDynamicFeatureCollection"/>
	/// <seealso cref="IFeature"/>
	/// <seealso cref="IFeatureAccessor"/>
	[Serializable]
	public class Collection : IDynamicFeatureCollection
	{
		SimpleFeatureCollection _simpleFeatureCollection;

		/// <summary>
		/// Construct with columns.
		/// </summary>
		public Collection( Columns columns)
		{
			_simpleFeatureCollection = new SimpleFeatureCollection(columns);
		}

		/// <summary>
		/// The state is read back as an object array whose first item is the inner collection, in
		/// the same layout GetObjectData writes.
		/// </summary>
		protected Collection(SerializationInfo info, StreamingContext context)
		{
			// Restore state from safe save (SerializeBinary)

			var state = (object[])info.GetValue("Collection", typeof(object[]));
			_simpleFeatureCollection = (SimpleFeatureCollection)state[0];
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Save state
			var state = new object[1];
			state[0] = _simpleFeatureCollection;
			
			// The key "Collection" and the one-item layout must match the deserializing
			// constructor.
			info.AddValue("Collection", state);
		}

		public int Count
		{
			get { return _simpleFeatureCollection.Count; }
		}

		public Feature this[int index]
		{
			// This cast throws if the stored feature is not a Feature.
			get { return (Feature)_simpleFeatureCollection[index]; }
		}

		public void Remove(int index)
		{
			_simpleFeatureCollection.Remove(index);
		}

		IFeature IFeatureCollection.this[int index]
		{
			get { return _simpleFeatureCollection[index]; }
		}

		public IColumns Columns
		{
			get { return _simpleFeatureCollection.Columns; }
		}

		IColumns IFeatureAccessor.Columns
		{
			get { return Columns; }
		}

		public void Add(Feature feature)
		{
			_simpleFeatureCollection.Add(feature);
		}

		void IFeatureCollection.Add(IFeature feature)
		{
			if (feature is Feature)
				Add( (Feature) feature);
			else
			{
				// A feature that is not a Feature is copied into a new Feature, so the collection
				// never holds the caller's instance.
				Add ( new Feature ( feature ) ); // do a memory to memory copy.
			}
		}

		public void Remove(IKey key)
		{
			_simpleFeatureCollection.Remove(key);
		}

		public Feature FetchByKey(IKey key)
		{
			return (Feature)_simpleFeatureCollection.FetchByKey(key);
		}

		IFeature IFeatureCollection.FetchByKey(IKey key)
		{
			return _simpleFeatureCollection.FetchByKey(key);
		}


		IFeature IFeatureAccessor.FetchByKey(IKey key)
		{
			return _simpleFeatureCollection.FetchByKey(key);
		}

		public bool Contains(IFeature feature)
		{
			return _simpleFeatureCollection.Contains(feature);
		}

		public bool Contains(IKey key)
		{
			return _simpleFeatureCollection.Contains(key);
		}

		/// <summary>
		///  Close an IFeaturecollection.
		/// </summary>
		/// <remarks>
		/// <para>The close method is called on an IFeatureCollection when the data is no longer 
		/// needed. When close is called the collection may free up resources or references 
		/// to features, columns and vertices may no longer be valid.
		/// </para>
		/// <para>
		/// Collections are closed by \"the thing that you called fetch or query on\" to ensure all of the DAO
		/// bookkeeping happens even if a user does not call close.
		/// </para>
		/// </remarks>
		public void Close ()
		{
		}

		public IKeySet Keys
		{
			get { return _simpleFeatureCollection.Keys; }
		}

		public IEnumerator GetEnumerator ()
		{
			return _simpleFeatureCollection.GetEnumerator ();
		}
	}
}
