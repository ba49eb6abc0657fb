using System;
using TeltaTro.Styles;
using System.Runtime.Serialization;
using TeltaTro.Mapping;

namespace TeltaTro.Tools
{
	/// <summary>
	/// Defines properties for a collection of TeltaTro Pro defined maptools used to 
	/// create objects.
	/// </summary>
	/// <remarks>
	/// <para>
	/// AddMapToolProperties has a default AddMapToolProperties from which some properties can be inherited. If 
	/// HasDefaultAddMapToolProperties is true then each of the inheritable properties can be marked
	/// as being inherited by using one of the UseDefault... properties. When a property is being inherited
	/// it is an error for someone to attempt to modify the value. Instead the UseDefault... property must be 
	/// set to false which will allow for the creation of a copy of the value from the parent MapToolProperties. 
	/// Once it is not being inherited modifications are allowed.
	/// </para>
	/// </remarks>
	[Serializable()]
	public class AddMapToolProperties : IAddMapToolProperties, ISerializable
	{
		/// <summary>
		/// When set, this is the parent whose filter and style are read while the matching
		/// UseDefault flag is true; null means every setter of a UseDefault flag throws.
		/// </summary>
		private IAddMapToolProperties	_defaultIAddMapToolProperties;
		private IMapLayerFilter			_insertionLayerFilter = null;
		private CompositeStyle			_compositeStyle = null;
		private bool					_useDefaultInsertionLayerFilter = false;
		private bool					_useDefaultCompositeStyle = false;

		public AddMapToolProperties(IMapLayerFilter insertionLayerFilter, CompositeStyle compositeStyle)
		{
			_defaultIAddMapToolProperties = null;
			InsertionLayerFilter = insertionLayerFilter; 
			// The style is cloned so later edits to the caller's object don't reach this tool; a
			// null style throws here.
			_compositeStyle = (CompositeStyle)compositeStyle.Clone();
			_useDefaultInsertionLayerFilter = false;
			_useDefaultCompositeStyle = false;
		}

		public AddMapToolProperties(IAddMapToolProperties defaultAddMapToolProperties)
		{
			_defaultIAddMapToolProperties = defaultAddMapToolProperties;
			// Both setters run while the UseDefault flags are still false, so they store local
			// copies first; the flags are turned on only afterwards.
			InsertionLayerFilter = defaultAddMapToolProperties.InsertionLayerFilter; 
			CompositeStyle = (CompositeStyle)defaultAddMapToolProperties.CompositeStyle.Clone();
			_useDefaultInsertionLayerFilter = true;
			_useDefaultCompositeStyle = true;
			// Subscribing lets default changes be re-raised from this object, but only while the
			// matching property is inherited.
			_defaultIAddMapToolProperties.InsertionLayerFilterChanged += new MapLayerFilterChangedEventHandler(DefaultInsertionLayerFilterChanged);
			_defaultIAddMapToolProperties.CompositeStyleChanged += new EventHandler(DefaultCompositeStyleChanged);
		}

		/// <summary>
		/// Finalizer detaches from the filter's and parent's events.
		/// </summary>
		~AddMapToolProperties()
		{
			RemoveInsertionLayerChangedEventHandler();
			RemoveEventHandlers();
		}
		private void AddEventHandlers()
		{
			if(_defaultIAddMapToolProperties != null)
			{
				_defaultIAddMapToolProperties.InsertionLayerFilterChanged += new MapLayerFilterChangedEventHandler(DefaultInsertionLayerFilterChanged);
				_defaultIAddMapToolProperties.CompositeStyleChanged += new EventHandler(DefaultCompositeStyleChanged);
			}
		}
		internal void RemoveEventHandlers()
		{
			if(_defaultIAddMapToolProperties != null)
			{
				_defaultIAddMapToolProperties.InsertionLayerFilterChanged -= new MapLayerFilterChangedEventHandler(DefaultInsertionLayerFilterChanged);
				_defaultIAddMapToolProperties.CompositeStyleChanged -= new EventHandler(DefaultCompositeStyleChanged);
			}
		}
		public IMapLayerFilter InsertionLayerFilter
		{
			get
			{
				if(_useDefaultInsertionLayerFilter)
					return _defaultIAddMapToolProperties.InsertionLayerFilter;
				else
					return _insertionLayerFilter;
			}
			set
			{
				// Writes are refused while inheriting; clear UseDefaultInsertionLayerFilter first.
				if(_useDefaultInsertionLayerFilter) throw new System.InvalidOperationException();
				// Moves the Changed subscription from the old filter to the new one so edits to a
				// ToolFilter are reported as a filter change.
				RemoveInsertionLayerChangedEventHandler();
				_insertionLayerFilter = value;
				AddInsertionLayerChangedEventHandler();
				OnInsertionLayerFilterChanged(new MapLayerFilterChangedEventArgs(InsertionLayerFilter));
			}
		}
		internal void RemoveInsertionLayerChangedEventHandler()
		{
			if(_insertionLayerFilter != null)
			{
				ToolFilter tf = _insertionLayerFilter as ToolFilter;
				if(tf != null) tf.Changed -= new MapLayerFilterChangedEventHandler(InsertionLayersChanged);
			}
		}
		private void AddInsertionLayerChangedEventHandler()
		{
			if(_insertionLayerFilter != null)
			{
				ToolFilter tf = _insertionLayerFilter as ToolFilter;
				if(tf != null) tf.Changed += new MapLayerFilterChangedEventHandler(InsertionLayersChanged);
			}
		}


		public CompositeStyle CompositeStyle
		{
			get
			{
				if(_useDefaultCompositeStyle)
					return _defaultIAddMapToolProperties.CompositeStyle;
				else
					return _compositeStyle;
			}
			set
			{
				// Unlike the constructors, the setter stores the given style without cloning it.
				if(_useDefaultCompositeStyle) throw new System.InvalidOperationException();
				_compositeStyle = value;
				OnCompositeStyleChanged();
			}
		}
		public bool HasDefaultAddMapToolProperties
		{
			get
			{
				return _defaultIAddMapToolProperties != null;
			}
		}
		public bool UseDefaultInsertionLayerFilter
		{
			get
			{
				return _useDefaultInsertionLayerFilter;
			}
			set
			{
				// Without a parent there is nothing to inherit, so toggling is an error even when
				// setting false.
				if(!HasDefaultAddMapToolProperties) throw new System.InvalidOperationException();
				_useDefaultInsertionLayerFilter = value;
				// Raised even when the flag value doesn't change, since the effective filter may
				// now come from the other source.
				OnInsertionLayerFilterChanged(new MapLayerFilterChangedEventArgs(InsertionLayerFilter));
			}
		}
		public bool UseDefaultCompositeStyle
		{
			get
			{
				return _useDefaultCompositeStyle;
			}
			set
			{
				if(!HasDefaultAddMapToolProperties) throw new System.InvalidOperationException();
				_useDefaultCompositeStyle = value;
				OnCompositeStyleChanged();
			}
		}
		/// <summary>
		/// Occurs when the FeatureLayer filter is changed
		/// </summary>
		public event MapLayerFilterChangedEventHandler InsertionLayerFilterChanged;
		/// <summary>
		/// Occurs when the Composite style is changed
		/// </summary>
		public event EventHandler CompositeStyleChanged;

		private void OnInsertionLayerFilterChanged(MapLayerFilterChangedEventArgs e)
		{
			if(InsertionLayerFilterChanged != null) InsertionLayerFilterChanged(this, e);
		}

		private void OnCompositeStyleChanged()
		{
			if(CompositeStyleChanged != null) CompositeStyleChanged(this, new System.EventArgs());
		}

		private void DefaultInsertionLayerFilterChanged(object sender, MapLayerFilterChangedEventArgs e)
		{
			// Parent changes are ignored while this object uses its own filter.
			if(UseDefaultInsertionLayerFilter) OnInsertionLayerFilterChanged(e);
		}

		private void DefaultCompositeStyleChanged(object sender, EventArgs e)
		{
			if(UseDefaultCompositeStyle) OnCompositeStyleChanged();
		}

		private void InsertionLayersChanged(object sender, MapLayerFilterChangedEventArgs e)
		{
			OnInsertionLayerFilterChanged(e);
		}

		#region Serialization

		/// <summary>
		/// Called by .NET deserialization mechanism to recreate MapToolProperties instance (deserialize the MapToolProperties)
		/// </summary>
		protected AddMapToolProperties(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The parent link is not serialized, so a deserialized instance has no default and no
			// event subscriptions, and the UseDefault flags fall back to false.
			_insertionLayerFilter = (IMapLayerFilter)info.GetValue("_insertionLayerFilter", typeof(IMapLayerFilter));
			_compositeStyle = (CompositeStyle)info.GetValue("_compositeStyle", typeof(CompositeStyle));
			_useDefaultInsertionLayerFilter = info.GetBoolean("_useDefaultInsertionLayerFilter") && HasDefaultAddMapToolProperties;
			_useDefaultCompositeStyle = info.GetBoolean("_useDefaultCompositeStyle") && HasDefaultAddMapToolProperties;
		}
		/// <summary>
		/// Used by .NET serialization mechanism to serialize the MapToolProperties. (Save MapToolProperties state)
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("_insertionLayerFilter", _insertionLayerFilter);
			info.AddValue("_compositeStyle", _compositeStyle);
			info.AddValue("_useDefaultInsertionLayerFilter", _useDefaultInsertionLayerFilter);
			info.AddValue("_useDefaultCompositeStyle", _useDefaultCompositeStyle);
		}
		#endregion

		/// <summary>
		/// The flags are cleared so the filter and style go through their setters, and then copied;
		/// a flag stays off when this object has no default.
		/// </summary>
		internal void Set(AddMapToolProperties properties)
		{
			this._useDefaultInsertionLayerFilter = false;
			this._useDefaultCompositeStyle = false;
			this.InsertionLayerFilter = properties.InsertionLayerFilter;
			this.CompositeStyle = (CompositeStyle)properties.CompositeStyle.Clone();
			this._useDefaultInsertionLayerFilter = properties._useDefaultInsertionLayerFilter && HasDefaultAddMapToolProperties;
			this._useDefaultCompositeStyle = properties._useDefaultCompositeStyle && HasDefaultAddMapToolProperties;
		}
	}
}
