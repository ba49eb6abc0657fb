using System;
using System.Text;

namespace TeltaTro.Data.Common
{
	/// <summary>
	/// <para>ONLY Data Layer classes should use this class.</para>
	/// 
	/// SimpleFeature .
	/// </summary>
	///	<remarks>
	///	SourceFeatureAccessor and SimpleFeatureCollection take ownership of the
	///	SimpleFeature object when Add() is called. At this point the collection class
	///	is responsible for the disposition of the SimpleFeature object and the Data 
	///	layer user should never assume that the SimpleFeature object instance used by the 
	///	user to construct a feature collection will remain usable after the Add() call 
	///	has been made.
	/// </remarks>
	[Serializable]
	public class SimpleFeature : IFeature, ICloneable
	{
		SimpleFeatureMetadata _featureMetadata;
		AttributeValues _attributeValues;
		IKey _key;
		bool _isTransient;
		bool _isReadOnly;
		string _description;

		SimpleFeature()
		{
		}

		/// <summary>
		/// The copy shares the metadata and key with the source but gets its own AttributeValues.
		/// The Changed handlers and IsTransient are not copied.
		/// </summary>
		SimpleFeature(SimpleFeature ftr )
		{
			_featureMetadata = ftr.Metadata;
			_key = ftr.Key;
			_isReadOnly = ftr.IsReadOnly;
			_description = ftr.Description;
			_attributeValues = new AttributeValues( ftr.Attributes );
		}

		/// <summary>
		/// Construct with columns and null key for Create Table Feature
		/// </summary>
		public SimpleFeature(IColumns columns ) : this(new SimpleFeatureMetadata(columns), null, false)
		{
		}

		/// <summary>
		/// Construct given metadata and other properties.
		/// </summary>
		public SimpleFeature (SimpleFeatureMetadata meta, IKey key, bool isReadOnly)
		{
			if (meta == null
				)
				throw new ArgumentNullException( "meta" );

			_featureMetadata = meta;
			_key = key;
			_isReadOnly = isReadOnly;

			// One attribute value is made for each column in the metadata.
			_attributeValues = new AttributeValues( meta.Columns );
		}

		public SimpleFeatureMetadata Metadata
		{
			get { return _featureMetadata; }
		}

		IFeatureMetadata IFeature.Metadata
		{
			get { return _featureMetadata; }
		}

		/// <summary>
		/// Placeholder property for image support.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public bool IsTransient
		{
			get { return _isTransient; }
			set { _isTransient = value; }
		}

		public bool IsReadOnly
		{
			get { return _isReadOnly; }
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		IFeature IFeature.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// The only Feature == Feature instance provided.
		/// </summary>
		public SimpleFeature Clone()
		{
			return new SimpleFeature( this );
		}

		public void SetKey( IKey key )
		{
			// The key is cloned so the caller can go on changing their own instance. A null key
			// throws.
			_key = key.Clone();
		}

		public AttributeValues Attributes { get { return _attributeValues; } }

		IAttributeValues IFeature.Attributes { get { return Attributes; }}

		public IKey Key { get { return _key; } }

		public override bool Equals( Object obj )
		{
			if ( obj == null || GetType() != obj.GetType() )
				return false;
			return Equals((SimpleFeature)obj);
		}

		internal bool Equals( SimpleFeature sf )
		{
			if (sf == null)
				return false;

			// This uses reference equality, because SimpleFeature does not overload ==.
			if (this == sf)
				return true;

			// Do not check descripiton for equivalence.
			if ( _featureMetadata.Columns.Count == sf._featureMetadata.Columns.Count
				&& ( _attributeValues.Equals (sf._attributeValues) )
				&& ReferenceEquals(_key, sf._key)
				)
				return true;
	
			return false;
		}

		public override int GetHashCode()
		{
			// _key may be null, as after the IColumns constructor, and in that case it adds
			// nothing to the hash.
			return _featureMetadata.Columns.Count.GetHashCode() ^
				   _attributeValues.GetHashCode() ^
					   (_key == null ? 0 : _key.GetHashCode());
		}

		/// <summary>
		/// For trace only.
		/// </summary>
		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append( base.ToString() );
			builder.AppendFormat(" [Key: {0}]", _key == null ? "" : _key.ToString());
			builder.AppendFormat(" [Desc: {0}]", _description == null ? "" : _description);
			return builder.ToString();
		}

		/// <summary>
		/// Notify SimpleFeature.Changed.
		/// </summary>
		public event FeatureChangedEventHandler Changed
		{
			add
			{
				// The feature subscribes to every attribute only when the first handler arrives,
				// so each attribute gets at most one subscription.
				if (_changedEvent == null)
					for(var i = 0; i < _attributeValues.Count; i ++)
						_attributeValues[i].AttributeChanged += OnAttributeChanged;

				_changedEvent += value;
			}
			remove
			{
				_changedEvent -= value;

				// The feature unsubscribes from the attributes once the last handler is gone, so
				// they no longer keep this feature alive.
				if (_changedEvent == null)
					for(var i = 0; i < _attributeValues.Count; i ++)
						_attributeValues[i].AttributeChanged -= OnAttributeChanged;
			}
		}

		event FeatureChangedEventHandler _changedEvent;

		protected void OnChanged (int attributeIndex)
		{
			if (_changedEvent != null)
			{
				var e = new FeatureChangedEventArgs(attributeIndex);
				_changedEvent(this, e);
			}
		}

		void OnAttributeChanged (object sender, AttributeChangedEventArgs e)
		{
			// One event is raised for each index whose attribute is the same instance as the
			// sender, so a shared instance raises the event more than once.
			for(var i = 0; i < _attributeValues.Count; i ++)
				if (_attributeValues[i] == e.Attribute)
					OnChanged(i);
		}

	}
}
