using System;
using System.Collections;
using System.Runtime.Serialization;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using Session=TeltaTro.Engine.Session;

namespace TeltaTro.Data
{
	/// <summary>
	/// <para>The GmlFeatureCollection class is the abstract base class for a feature collection defined in GML
	/// schema format. It is a container for features and provides the capability to enumerate or access its features.</para>
	/// <para><i>Namespace: </i>teltatro.mxp.<br/></para>
	/// </summary>
	public abstract class GmlFeatureCollection : IFeatureCollection
	{
		private string _alias;
		private Envelope _bounds;
		private Columns _columns;
		private CustomProperties _customProperties;
		/// <summary>
		/// A single enumerator is shared per collection because it walks a forward-only stream that
		/// cannot be restarted.
		/// </summary>
		private GmlFeatureEnumerator _featEnum;

		/// <summary>
		/// Create a GmlFeatureEnumerator.
		/// </summary>
		/// <returns>A GmlFeatureEnumerator instance.</returns>
		protected abstract GmlFeatureEnumerator GetGmlFeatureEnumerator();

		/// <summary>
		/// Gets schema definition and feature data for serialization.
		/// </summary>
		/// <param name="info">Data to populate with schema definition and feature geometry and attribute.</param>
		/// <param name="context">Serialization context (not used at this stage).</param>
		public abstract void GetObjectData(SerializationInfo info, StreamingContext context);

		#region GmlFeatureCollection Constructor
		/// <summary>
		/// Default constructor for GmlFeatureCollection class. Creates a GmlFeatureCollection instance.
		/// </summary>
		protected GmlFeatureCollection()
		{
		}
		#endregion

		#region IFeatureCollection Members
		/// <summary>
		/// Gets or sets alias for this feature collection.
		/// </summary>
		public string Alias { get { return _alias; } set { _alias = value; } }

		/// <summary>
		/// Gets or sets the bounding rectangle for this feature collection.
		/// </summary>
		public Envelope Envelope { get { return _bounds; } set { _bounds = value; } }

		/// <summary>
		/// Gets or sets column definition information for this feature collection.
		/// </summary>
		public Columns Columns { get { return _columns; } set { _columns = value; } }

		/// <summary>
		/// Gets or sets custom properties.
		/// </summary>
		public CustomProperties CustomProperties 
		{ 
			get 
			{
				// The getter never returns null: a bag is created on first access. The setter
				// rejects null to keep that guarantee.
				if(_customProperties == null)
					_customProperties = new CustomProperties();
				return _customProperties;
			} 
		
			set 
			{
				if(value == null)
					throw new ArgumentNullException("CustomProperties");
				_customProperties = value;
			}
		}

		/// <summary>
		/// The collection is a read-only view over a streamed document, so membership tests and
		/// edits are refused.
		/// </summary>
		bool IFeatureCollection.Contains(Feature feature)
		{
			throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.ContainsNotSupported"));
		}

		void IFeatureCollection.Add(Feature feature)
		{
			throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.AddFeatureNotSupported"));
		}
		
		void IFeatureCollection.Add(IFeatureCollection features)
		{
			throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.AddFeatureCollectionNotSupported"));
		}

		void IFeatureCollection.Remove(Feature feature)
		{
			throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.RemoveFeatureNotSupported"));
		}

		void IFeatureCollection.Remove(IFeatureCollection features)
		{
			throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.RemoveFeatureCollectionNotSupported"));
		}

		/// <summary>
		/// Gets a feature enumerator for this feature collection.
		/// </summary>
		/// <returns>A feature enumerator.</returns>
		public IFeatureEnumerator GetFeatureEnumerator()
		{
			// Each call returns the same enumerator instance. Once features have been consumed,
			// later callers continue from the current position rather than starting from the first
			// feature.
			if(_featEnum == null)
				_featEnum = GetGmlFeatureEnumerator();
			return _featEnum;
		}
		
		void IFeatureCollection.Clear()
		{
			throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.ClearNotSupported"));
		}

		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Gets a feature enumerator for this feature collection.
		/// </summary>
		/// <returns>A feature enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			return GetFeatureEnumerator();
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes resources owned by this object.
		/// </summary>
		public virtual void Dispose()
		{
			// After disposal the field is cleared, so a later GetFeatureEnumerator call creates a
			// fresh enumerator over whatever remains of the stream.
			if(_featEnum != null)
			{
				_featEnum.Dispose();
				_featEnum = null;
			}
		}
		#endregion
	}

	/// <summary>
	/// <para>The GmlFeatureEnumerator class is the abstract base class for a feature collection defined in GML
	/// schema format. It enumerates through the features in the collection.</para>
	/// <para><i>Namespace: </i>teltatro.mxp.<br/></para>
	/// </summary>
	public abstract class GmlFeatureEnumerator : IFeatureEnumerator
	{
		private Feature _feature;

		/// <summary>
		/// Parse out a feature from xml schema.
		/// </summary>
		/// <returns>A feature object.</returns>
		protected abstract Feature ParseFeature();

		#region GmlFeatureEnumerator Constructor
		/// <summary>
		/// Default constructor for GmlFeatureEnumerator class. Creates a GmlFeatureEnumerator instance.
		/// </summary>
		protected  GmlFeatureEnumerator()
		{
		}
		#endregion

		#region IFeatureEnumerator Members

		/// <summary>
		/// Gets the feature in the collection at the current position of the enumerator.
		/// </summary>
		public Feature Current 
		{ 
			get 
			{
				return _feature;
			}
		}
		#endregion

		#region IEnumerator Members
		/// <summary>
		/// Sets the enumerator to its initial position.
		/// </summary>
		public void Reset()
		{
			// Reset is refused because the underlying XML reader only moves forward.
			throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.ResetNotSupported"));
		}

		object IEnumerator.Current 
		{ 
			get 
			{
				return Current;
			}
		} 
		
		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.</returns>
		public bool MoveNext()
		{
			// Each MoveNext call reads exactly one feature from the stream. A null result marks
			// the end, and Current then returns null.
			_feature = ParseFeature();
			
			return (_feature != null);
		}
		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerable that can be used to iterate through the collection.</returns>
		public IEnumerator GetEnumerator()
		{
			// The enumerator is its own enumerable, so foreach over it continues from the current
			// position.
			return this;
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes resources owned by this object.
		/// </summary>
		public abstract void Dispose();
		#endregion
	}
}
