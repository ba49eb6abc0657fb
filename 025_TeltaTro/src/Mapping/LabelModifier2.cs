using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using TeltaTro.AllTypeWrapper;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.GeoObjectDocWrapper;
using AllType = TeltaTro.AllTypeWrapper.AllType;

namespace TeltaTro.Mapping
{
	#region LabelModifier
	/// <summary>
	/// Defines a base object instance for label modifiers. A <see cref="LabelModifier"/>, when added
	/// to a <see cref="LabelSource"/>, provides run-time control when determining whether, and how, a
	/// label is rendered.  The <see cref="LabelModifier.Modify(LabelProperties,object[])"/> method
	/// is called at run-time when a label is about to be rendered and passed in the display
	/// <see cref="LabelProperties"/> override (and the items in the <see cref="LabelModifier.Expressions"/> array), which can then be changed to affect the way
	/// it's rendered.  Multiple label modifiers can be added to a <see cref="LabelSource"/>.
	/// </summary>
	[Serializable()]
	public abstract class LabelModifier : IVisibilityConstraint, IManagedLabelModifierCallback, ISerializable
	{
		#region Data Members

		private bool _enabled = true;
		internal LabelSource _parent;
		private string _name;
		private string _alias;
		private VisibleRange _visibleRange = new VisibleRange(0d, 100000d, DistanceUnit.Mile);
		private bool _visibleRangeEnabled;
		private string[] _expressions;
		private CustomProperties _customProperties;
		private mILabelModifier _modifier;
		private object[] _values;
		private LabelProperties _properties;
		#endregion

		#region Construction

		#region default
		/// <summary>
		/// Create an empty <see cref="LabelModifier"/>.
		/// </summary>
		protected LabelModifier() : this(null, null)
		{
		}
		#endregion

		#region by name and alias
		/// <summary>
		/// Create a <see cref="LabelModifier"/> with the given name and alias.
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="alias">Alias</param>
		protected LabelModifier(string name, string alias)
		{
			// Every public construction path wraps itself in a new native modifier here. The
			// internal bool constructor leaves name, alias and native modifier unset, so Construct
			// must run before the modifier is attached, because Initialize and Deinitialize
			// dereference _modifier.
			Construct(
				name,
				alias,
				new mLabelModifier(this));
		}

		internal LabelModifier(bool unused)
		{
		}

		internal void Construct(string name, string alias, mILabelModifier modifier)
		{
			_name = name;
			_alias = alias;
			_modifier = modifier;
		}
		#endregion

		#endregion

		#region Attachment
		internal virtual void OnInsert(LabelSource parent, int index)
		{
			// The parent is set first because Initialize reads it.
			_parent = parent;
			Initialize(index);
		}

		internal virtual void ReleaseResources(int index)
		{
			// Deinitialize runs before the parent is cleared because it reads _parent.
			Deinitialize(index);

			_parent = null;
		}

		internal void Initialize(int index)
		{
			// Nothing is registered when the parent has no internal counterpart. Deinitialize
			// applies the same test, so insert and remove stay paired.
			if (_parent.Internal != null)
			{
				_modifier.Initialize(Session.InternalCurrent.GetInternalApp(), _parent.Table.InternalTable);
				_parent.Internal.InsertModifier(_modifier, index);
			}
		}

		internal void Deinitialize(int index)
		{
			if (_parent.Internal != null)
			{
				// The modifier is removed from the native source before it is deinitialized.
				_parent.Internal.RemoveModifier(index);
				_modifier.Deinitialize();
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Name assigned to the label modifier. This property is simply available for application defined use and is not used internally by MapX.
		/// </summary>
		/// <value>Text of property name</value>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// An alias given to a label modifier that can be used to locate the label modifier in the
		/// <see cref="ModifierCollection"/> collection.  An alias must be unique
		/// among all label modifiers in the same label source.
		/// </summary>
		/// <value>Text for a unique alias.</value>
		public string Alias
		{
			// This is a simple property set method
			set
			{
				// Reassigning the current alias skips the uniqueness check, which would otherwise
				// find this modifier in its own source and throw.
				if (_alias != value)
				{
					if (_parent != null && _parent.Modifiers.FindByAlias(value) != null)
						throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.LabelModifier.AliasNotUnique"));
					_alias = value;
				}
			}
			get
			{
				return _alias;
			}
		}

		/// <summary>
		/// Array of expressions that should be made resident for this label modifier. The field indices contained in the array of columns collections for a label
		/// and the array of value objects passed into <see cref="Modify(LabelProperties,object[])"/> correspond directly to the array positions in the <see cref="Expressions"/> array.
		/// </summary>
		/// <value>Array of expressions that should be evaluated and made resident for each label</value>
		public virtual string[] Expressions
		{
			get
			{
				return _expressions;
			}
			set
			{
				_expressions = value;
				// The native modifier is only told of new expressions while attached, since it
				// needs the parent table.
				if (_parent != null)
					_modifier.OnExpressionsChanged(Session.InternalCurrent.GetInternalApp(), _parent.Table.InternalTable);
				OnChanged();
			}
		}

		/// <summary>
		/// Obtains a raw data value for the specified expression string from the array of values passed into the
		/// <see cref="Modify(LabelProperties,object[])"/> method.
		/// </summary>
		/// <param name="expression">Expression string.</param>
		/// <param name="values">Array of data values passed into <see cref="Modify(LabelProperties,object[])"/> method.</param>
		/// <returns>Value if expression, as specified in the <see cref="Expressions"/> array, was resident and found; null otherwise.</returns>
		/// <remarks>
		/// The formula for obtaining a raw data value is:<p>
		/// <c>
		/// object val = GetExpressionValue("My_Field", values);</c>
		/// </p>
		/// </remarks>
		protected object GetExpressionValue(string expression, object[] values)
		{
			if (_expressions != null)
			{
				// Scans up to the shorter of the two arrays and returns the first match, compared
				// case-sensitively. Returns null when there are no expressions or no match.
				for (int i = 0; (i < values.Length && i < _expressions.Length); i++)
					if (string.Compare(_expressions[i], expression) == 0)
						return values[i];
			}

			return null;
		}

		/// <summary>
		/// Flags that the label modifier is active.
		/// </summary>
		/// <value>True, if the <see cref="Modify(LabelProperties,object[])"/> method is to be called.</value>
		/// <remarks>
		/// If the label modifier is <see cref="Enabled">enabled</see>,
		/// the <see cref="Modify(LabelProperties,object[])"/> method is called with the
		/// rendering <see cref="LabelProperties"/> override
		/// and an object array of raw data values representing the fields specified in the Expression array.
		/// It's up to the implementer of <see cref="Modify(LabelProperties,object[])"/> to use the object array
		/// accordingly (by index corresponding to the Expressions array).
		/// </remarks>
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Flags whether the bounds of the <see cref="VisibleRange"/> are tested before
		/// the label modifier is called.
		/// </summary>
		/// <value>True, if the bounds of the <see cref="VisibleRange"/> are tested
		/// before the label modifier is called.</value>
		/// <remarks>
		/// If the bounds of the <see cref="VisibleRange"/> are <c>tested</c>, the label modifier
		/// method, <see cref="Modify(LabelProperties,object[])"/>, is
		/// called only if the size of the parent map is within the <see cref="VisibleRange"/>. If the
		/// bounds of the <see cref="VisibleRange"/> are <c>not tested</c>, the label modifier method,
		/// <see cref="Modify(LabelProperties,object[])"/>, is called regardless if the size of the parent map
		/// is with its bounds.
		/// </remarks>
		public bool VisibleRangeEnabled
		{
			get
			{
				return _visibleRangeEnabled;
			}
			set
			{
				_visibleRangeEnabled = value;
				OnChanged();
			}
		}

		/// <summary>
		/// A <see cref="VisibleRange"/> structure that specifies a upper and lower distance range
		/// used to test whether the parent map is visible.
		/// </summary>
		/// <value>A <see cref="VisibleRange"/> over which the label modifier is called.</value>
		/// <remarks>
		/// A true value for the <see cref="VisibleRangeEnabled"/> property, specifies that the
		/// upper and lower bounds specified in <see cref="VisibleRange"/>
		/// are tested to determine whether the parent map is visible.  If it is, then the label modifier
		/// logic is called when the labels are rendered.  The <see cref="VisibleRange"/> can
		/// be expressed in a variety of units and time bases.
		/// </remarks>
		public VisibleRange VisibleRange
		{
			get
			{
				return _visibleRange;
			}
			set
			{
				_visibleRange = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Returns true if visible for all reasons.
		/// </summary>
		public bool Visible
		{
			get
			{
				// Visible requires Enabled, a parent and a visible parent. The range is tested
				// against the parent's map only when VisibleRangeEnabled is set.
				if (Enabled && Parent!=null && Parent.Visible)
				{
					if (VisibleRangeEnabled)
						return VisibleRange.Within(Parent.Parent.Map);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Retrieves the parent <see cref="LabelSource"/> of this collection.
		/// </summary>
		public LabelSource Parent
		{
			get
			{
				return _parent;
			}
		}

		/// <summary>
		/// Custom properties structure can be used to insert application specific meta data into a modifier.
		/// </summary>
		/// <value>A <see cref="CustomProperties"/> instance.</value>
		/// <remarks>
		/// If this method is called when there are no custom properties available the custom properties are created 
		/// so that they can be added to for an application specific task.
		/// </remarks>
		public CustomProperties CustomProperties
		{
			get
			{
				// Created lazily, so the getter never returns null; the setter rejects null.
				if (_customProperties == null)
					_customProperties = new CustomProperties();
				return _customProperties;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("CustomProperties");
				_customProperties = value;
			}
		}

        #endregion


        /// <summary>
        /// Called when a label is about to be rendered; may change the properties of the label.
        /// </summary>
        /// <param name="properties">Rendering properties of the label.</param>
        /// <param name="values">Values of the expressions for the label.</param>
        /// <returns>True if the changed properties are to be applied.</returns>
        public virtual bool Modify(LabelProperties properties, object[] values) { return false; }
		#region Changed Event
		/// <summary>
		/// Adds a <see cref="Changed"/> Event handler (called when modifier is changed).
		/// </summary>
		public event EventHandler Changed
		{
			add
			{
				_changedEvent += value;
			}
			remove
			{
				_changedEvent -= value;
			}
		}

		private event EventHandler _changedEvent;
		/// <summary>
		/// Called when the modifier changes.
		/// </summary>
		protected void OnChanged()
		{
			if (_changedEvent != null)
			{
				EventArgs args = new EventArgs();
				_changedEvent(this, args);
			}
		}
		#endregion

		#region IManagedLabelModifierCallback Members

		/// <summary>
		/// The native side asks for Visible rather than Enabled, so a disabled, detached or
		/// out-of-range modifier is never called.
		/// </summary>
		bool IManagedLabelModifierCallback.Enabled
		{
			get
			{
				return Visible;
			}
		}

        string[] IManagedLabelModifierCallback.Expressions
		{
			get
			{
				return Expressions;
			}
		}

		/// <summary>
		/// The same LabelProperties and value array are reused on every call, so each label
		/// overwrites what the previous label left in them. An empty or null value array reaches
		/// Modify as null.
		/// </summary>
		bool IManagedLabelModifierCallback.Modify(mLabelProperties mproperties, AllType[] values)
		{
			if (_properties == null)
				_properties = new LabelProperties();

			// Conversion uses the coordinate system of the parent table, so this is only valid
			// while the modifier is attached.
			_properties.SetFrom(mproperties, _parent.Table.InternalTable.GetCSys());
			if (values != null && values.Length > 0)
			{
				if (_values == null || _values.Length != values.Length)
					_values = new object[values.Length];
				AllTypeToObject.GetValues(values, _values);
			}
			else
				_values = null;

			// Changes are copied back to the native properties only when Modify returns true;
			// false leaves the label as it was.
			if (Modify(_properties, _values))
			{
				_properties.GetTo(mproperties, _parent.Table.InternalTable.GetCSys());
				return true;
			}
			return false;
		}
		#endregion

		#region ToString (override)
		/// <summary>
		/// Gets the name of the modifier
		/// </summary>
		/// <returns>Modifier name.</returns>
		public override string ToString()
		{
			return Name;
		}
		#endregion

		#region ISerializable Members

		/// <summary>
		/// Populates the serialization information
		/// </summary>
		/// <param name="info">Serialisation information</param>
		/// <param name="context">Serialisation context</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Save the IDs so that we can deserialize properly
			if (_parent != null)
			{
				// The map, layer and source aliases form the path the deserializer follows to find
				// the modifier again. Without a parent, empty strings are written and HasParent
				// tells the reader to skip the lookup.
				info.AddValue("HasParent", true);
				info.AddValue("Map", _parent.Parent.Map.Alias);
				info.AddValue("Layer", _parent.Parent.Alias);
				info.AddValue("Source", _parent.Alias);
			}
			else
			{
				info.AddValue("HasParent", false);
				info.AddValue("Map", "");
				info.AddValue("Layer", "");
				info.AddValue("Source", "");
			}

			info.AddValue("_alias", _alias);
			info.AddValue("_name", _name);
			info.AddValue("_enabled", _enabled);
			info.AddValue("_visibleRangeEnabled", _visibleRangeEnabled);
			info.AddValue("_visibleRange", _visibleRange);
			info.AddValue("_expressions", _expressions);
			// The getter is used so a non-null CustomProperties object is always written.
			info.AddValue("CustomProperties", CustomProperties);

			info.AddValue("ModifierType", this.GetType());
			// Redirects deserialization to LabelModifierDeserializer, which uses ModifierType and
			// the parent aliases to find or create the real modifier.
			info.SetType(typeof(LabelModifierDeserializer));
		}

        /// <summary>
        /// Set up properties using the serialized information
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">serialization context</param>
        public virtual void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Alias and parent are not restored here; the deserializer handles them. Fields are
			// assigned directly, bypassing the property setters and their notifications.
			_name = info.GetString("_name");
			_enabled = info.GetBoolean("_enabled");
			_visibleRange = (VisibleRange)info.GetValue("_visibleRange", typeof(VisibleRange));
			_visibleRangeEnabled = info.GetBoolean("_visibleRangeEnabled");
			_expressions = (string[])info.GetValue("_expressions", typeof(string[]));
			_customProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
		}

		#endregion
	}
	#endregion

	#region OverrideLabelModifier
	/// <summary>
	/// A label modifier that affects labels rendering overriding <see cref="LabelProperties"/>.
	/// The override properties are specified using the <see cref="Properties"/> property.
	/// </summary>
	[Serializable()]
	public sealed class OverrideLabelModifier : LabelModifier, ISerializable
	{
		/// <summary>
		/// Prefix for the override properties' serialization entries, keeping them apart from the
		/// base class entries in the same SerializationInfo.
		/// </summary>
		private const string overrideLabelModifierPrefix	= "ovr";

		/// <summary>
		/// Gets the properties override structure to affect the rendering of single and multiple text lineupon return from
		/// the <see cref="LabelModifier.Modify(LabelProperties,object[])"/> method.
		/// </summary>
		public LabelProperties Properties { get { return _properties; } }
		/// <summary>
		/// The field initializer runs before the base constructor, so _properties exists before
		/// CreateExpressions is called.
		/// </summary>
		private LabelProperties _properties = new LabelProperties();

		/// <summary>
		/// Create an <see cref="OverrideLabelModifier"/>.
		/// </summary>
		public OverrideLabelModifier() : this(null, null)
		{
		}
		/// <summary>
		/// Create an <see cref="OverrideLabelModifier"/> with the given name and alias.
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="alias">Alias</param>
		public OverrideLabelModifier(string name, string alias) : base(name, alias)
		{
			// Expressions are only ever set through base.Expressions, because the public setter
			// throws. This keeps the list derived from Properties.
			_properties.Changed += new LabelProperties.ChangedHandler(OnPropertiesChanged);
			CreateExpressions();
		}

		/// <summary>
		/// Sets the the array of quoted Expressions in the <see cref="LabelModifier.Expressions"/> property, the form "'string'", is not supported.
		/// An exception is thrown.
		/// </summary>
		/// <value>Array of quoted expressions.</value>
		/// <remarks>
		/// Use the direct field names in expressions (for example, <c>POPULATION</c>, <c>LAST_NAME</c> etc.).  This property
		/// is not supported in this class.
		/// </remarks>
		public override string[] Expressions
		{
			get
			{
				return base.Expressions;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Renders labels using the <see cref="LabelProperties"/> provided with the <see cref="Properties"/> property.
		/// </summary>
        /// <param name="properties">A <see cref="LabelProperties"/> structure that contains all the text rendering attributes.</param>
        /// <param name="values">An array of exsisting values in the label.</param>
		/// <returns>If true, labels are displayed, otherwise an abstain behaviour is triggered in the label source.</returns>
        public override bool Modify(LabelProperties properties, object[] values)
		{
            // First, apply the override properties (_properties) to the incoming properties.
            properties.Apply(_properties);
			//Only override the specified properties
			if ((_properties.Attributes & LabelAttribute.Caption) == LabelAttribute.Caption && _properties.Caption != null)
				properties.Caption = GetExpressionValue(_properties.Caption, values).ToString();
			
			// Caption and priority strings hold expression names, not text. Each is replaced by
			// the matching value from the values array, converted to a string.
			if ((_properties.Attributes & LabelAttribute.PriorityMinor) == LabelAttribute.PriorityMinor && _properties.Priority.Minor != null)
				properties.Priority.Minor = GetExpressionValue(_properties.Priority.Minor, values).ToString();

			if ((_properties.Attributes & LabelAttribute.PriorityMajor) == LabelAttribute.PriorityMajor && _properties.Priority.Major != null)
				properties.Priority.Major = GetExpressionValue(_properties.Priority.Major, values).ToString();

			// Always true, so the applied overrides are always written back.
			return true;
		}
		/// <summary>
		/// Changing the caption or priorities rebuilds the expressions, and the Expressions setter
		/// raises Changed. The early return keeps Changed from being raised twice.
		/// </summary>
		private void OnPropertiesChanged(LabelProperties sender, LabelAttribute attributes)
		{
			if ((attributes & (LabelAttribute.PriorityMinor | LabelAttribute.PriorityMajor | LabelAttribute.Caption)) > 0)
			{
				CreateExpressions();
				return;
			}
			OnChanged();
		}
		/// <summary>
		/// Collects the caption, minor priority and major priority, in that order and without
		/// duplicates; positions must line up with the values array. Example: caption "NAME", minor
		/// "POP", major "NAME" gives ["NAME","POP"]. Nothing set gives null.
		/// </summary>
		private void CreateExpressions()
		{
			ArrayList a = new ArrayList();
			// Caption
			if (_properties.Caption != null && a.Contains(_properties.Caption) == false)
				a.Add(_properties.Caption);
			// Priority
			if (_properties.Priority.Minor != null && a.Contains(_properties.Priority.Minor) == false)
				a.Add(_properties.Priority.Minor);
			if (_properties.Priority.Major != null && a.Contains(_properties.Priority.Major) == false)
				a.Add(_properties.Priority.Major);
			// Create expressions
			base.Expressions = a.Count > 0 ? (string[])a.ToArray(typeof(string)) : null;
		}

		#region ISerializable Members

		/// <summary>
		/// Populates the serialization information
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// SetType is repeated so that deserialization still goes through
			// LabelModifierDeserializer after the extra entries are added.
			_properties.GetSerialData(info, context, overrideLabelModifierPrefix);
			info.SetType(typeof(LabelModifierDeserializer));
		}

        /// <summary>
        /// Default SetObjectData
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">serialization context</param>
		public override void SetObjectData(SerializationInfo info, StreamingContext context)
		{
            base.SetObjectData(info, context);
            _properties.SetSerialData(info, context, overrideLabelModifierPrefix);
		}

		#endregion
	}
	#endregion

	#region SelectionLabelPropertiesDictionary
	/// <summary>
	/// Maps a <see cref="TeltaTro.Data.Key"/> to <see cref="LabelProperties"/>.
	/// </summary>
	[Serializable()]
	public sealed class SelectionLabelPropertiesDictionary : DictionaryBase
	{
		internal SelectionLabelPropertiesDictionary()
		{
		}

		#region Collections
		/// <summary>
		/// Returns a collection containing the keys.
		/// </summary>
		public ICollection Keys
		{
			get
			{
				return Dictionary.Keys;
			}
		}

		/// <summary>
		/// Returns a collection containing the properties.
		/// </summary>
		public ICollection Properties
		{
			get
			{
				return Dictionary.Values;
			}
		}
		#endregion

		#region Indexers
		/// <summary>
		/// Gets or sets the <see cref="LabelProperties"/> with the given <see cref="TeltaTro.Data.Key"/>.
		/// </summary>
		public LabelProperties this[Key key]
		{
			get
			{
				return (LabelProperties)Dictionary[key];
			}
			set
			{
				Dictionary[key] = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="LabelProperties"/> with the given <see cref="Feature"/>.
		/// </summary>
		public LabelProperties this[Feature feature]
		{
			get
			{
				return (LabelProperties)Dictionary[feature.Key];
			}
			set
			{
				Dictionary[feature.Key] = value;
			}
		}
		#endregion

		#region Add
		/// <summary>
		/// Adds an entry into this dictionary.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="properties">Label properties.</param>
		public void Add(Key key, LabelProperties properties)
		{
			// Adding an existing key throws ArgumentException; the indexer replaces the entry
			// instead.
			Dictionary.Add(key, properties);
		}

		/// <summary>
		/// Adds an entry into this dictionary.
		/// </summary>
		/// <param name="feature">Feature.</param>
		/// <param name="properties">Label properties.</param>
		public void Add(Feature feature, LabelProperties properties)
		{
			Dictionary.Add(feature.Key, properties);
		}

		/// <summary>
		/// Adds entries into this dictionary.
		/// </summary>
		/// <param name="keys">Keys.</param>
		/// <param name="properties">Label properties.</param>
		public void Add(Key[] keys, LabelProperties[] properties)
		{
			// Stops at the shorter array. If a duplicate key throws partway, the entries added
			// before it remain.
			for (int i = 0; (i < keys.Length && i < properties.Length); i++)
				Dictionary.Add(keys[i], properties[i]);
		}

		/// <summary>
		/// Adds entries into this dictionary.
		/// </summary>
		/// <param name="features">Features.</param>
		/// <param name="properties">Label properties.</param>
		public void Add(Feature[] features, LabelProperties[] properties)
		{
			// properties must have at least as many entries as features; extra entries are
			// ignored.
			int i = 0;
			foreach (Feature feature in features)
				Dictionary.Add(feature.Key, properties[i++]);
		}

		/// <summary>
		/// Adds entries into this dictionary.
		/// </summary>
		/// <param name="features">Features.</param>
		/// <param name="properties">Label properties.</param>
		public void Add(IResultSetFeatureCollection features, LabelProperties[] properties)
		{
			int i = 0;
			foreach (Feature feature in features)
				Dictionary.Add(feature.Key, properties[i++]);
		}
		#endregion

		#region Contains
		/// <summary>
		/// Does this dictionary contain an entry with the given key?
		/// </summary>
		/// <param name="key">Key to test.</param>
		/// <returns>True if an entry with the the given key exists.</returns>
		public bool Contains(Key key)
		{
			return Dictionary.Contains(key);
		}

		/// <summary>
		/// Does this dictionary contain an entry with the given feature?
		/// </summary>
		/// <param name="feature">Feature to test.</param>
		/// <returns>True if an entry with the the given feature exists.</returns>
		public bool Contains(Feature feature)
		{
			return Dictionary.Contains(feature.Key);
		}
		#endregion

		#region Remove
		/// <summary>
		/// Removes the entry from this dictionary.
		/// </summary>
		/// <param name="key">Key of entry to remove.</param>
		public void Remove(Key key)
		{
			Dictionary.Remove(key);
		}

		/// <summary>
		/// Removes entry from this dictionary.
		/// </summary>
		/// <param name="feature">Feature of entry to remove.</param>
		public void Remove(Feature feature)
		{
			Dictionary.Remove(feature.Key);
		}
		#endregion

		#region OnValidate
		/// <summary>
		/// Keys must be non-null Key objects and values non-null LabelProperties. This guarantees
		/// the casts in the insert, set and remove hooks.
		/// </summary>
		protected override void OnValidate(object key, object value)
		{
			if (key == null)
				throw new ArgumentNullException("key", Session.Current.Resources.GetString("ArgumentNullException", new object[] {"key"}));
			if (!(key is Key))
				throw new InvalidCastException(Session.Current.Resources.GetString("InvalidCastException", new object[] { key.GetType().FullName, typeof(Key).FullName }));

			if (value == null)
				throw new ArgumentNullException("value", Session.Current.Resources.GetString("ArgumentNullException", new object[] {"value"}));
			if (!(value is LabelProperties))
				throw new InvalidCastException(Session.Current.Resources.GetString("InvalidCastException", new object[] { value.GetType().FullName, typeof(LabelProperties).FullName }));
		}
		#endregion

		#region OnInsertComplete
		/// <summary>
		/// Each stored LabelProperties is watched so that editing it raises the dictionary's
		/// Changed event. The same instance stored under two keys is subscribed twice.
		/// </summary>
		protected override void OnInsertComplete(object key, object value)
		{
			if (value != null)
				((LabelProperties)value).Changed += new LabelProperties.ChangedHandler(OnPropertiesChanged);
			OnChanged();
		}
		#endregion

		#region OnRemoveComplete
		protected override void OnRemoveComplete(object key, object value)
		{
			if (value != null)
				((LabelProperties)value).Changed -= new LabelProperties.ChangedHandler(OnPropertiesChanged);
			OnChanged();
		}
		#endregion

		LabelProperties[] _onclearing;

		#region OnClear
		/// <summary>
		/// The values are copied before the clear, because afterwards they are gone and could not
		/// be unsubscribed in OnClearComplete.
		/// </summary>
		protected override void OnClear()
		{
			_onclearing = new LabelProperties[Properties.Count];
			Properties.CopyTo(_onclearing, 0);
		}
		#endregion

		#region OnClearComplete
		protected override void OnClearComplete()
		{
			if (_onclearing != null)
			{
				foreach (LabelProperties lp in _onclearing)
					lp.Changed -= new LabelProperties.ChangedHandler(OnPropertiesChanged);
				_onclearing = null;
			}
			OnChanged();
		}
		#endregion

		#region OnUpdateComplete
		/// <summary>
		/// A replaced value is unsubscribed and the new one subscribed, so only stored values keep
		/// raising Changed.
		/// </summary>
		protected override void OnSetComplete(object key, object oldValue, object newValue)
		{
			if (oldValue != null)
				((LabelProperties)oldValue).Changed -= new LabelProperties.ChangedHandler(OnPropertiesChanged);
			if (newValue != null)
				((LabelProperties)newValue).Changed += new LabelProperties.ChangedHandler(OnPropertiesChanged);
			OnChanged();
		}
		#endregion

		#region Properties changed.
		internal event ChangedHandler Changed;
		void OnPropertiesChanged(LabelProperties sender, LabelAttribute attributes)
		{
			OnChanged();
		}
		private void OnChanged()
		{
			if (Changed != null)
				Changed(this);
		}
		internal delegate void ChangedHandler(SelectionLabelPropertiesDictionary sender);
		#endregion

        #region ToString (override)
        /// <summary>
        /// Overridden To String.
        /// </summary>
        /// <returns>Returns the number of <see cref="LabelProperties"/> stored in the dictionary in string form.</returns>
        public override string ToString()
		{
			// Returns the entry count, not the contents.
			return InnerHashtable.Count.ToString();
		}
        #endregion
	}
	#endregion

	#region SelectionLabelModifier
	/// <summary>
	/// Defines a label modifier that affects the label rendering on a per Feature <see cref="Key"/> basis.
	/// The collection of key/properties pairs is specified using the <see cref="Properties"/> property.
	/// </summary>
    [Serializable()]
	public sealed class SelectionLabelModifier : LabelModifier, ISerializable
	{
		/// <summary>
		/// Create an <see cref="SelectionLabelModifier"/>.
		/// </summary>
		public SelectionLabelModifier() : this((string)null, (string)null)
		{
		}

		/// <summary>
		/// Create an SelectionLabelModifier with the given name and alias.
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="alias">Alias</param>
		public SelectionLabelModifier(string name, string alias) : this(name, alias, (Key[])null, (LabelProperties[])null)
		{
		}

		/// <summary>
		/// Create an SelectionLabelModifier with the given keys and properties.
		/// </summary>
		/// <param name="keys">Keys</param>
		/// <param name="properties">Properties</param>
		public SelectionLabelModifier(Key[] keys, LabelProperties[] properties) : this(null, null, keys, properties)
		{
		}

		/// <summary>
		/// Create an SelectionLabelModifier with the given name and alias.
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="alias">Alias</param>
		/// <param name="keys">Keys</param>
		/// <param name="properties">Properties</param>
        public SelectionLabelModifier(string name, string alias, Key[] keys, LabelProperties[] properties)
            : base(name, alias)
        {            
            // Subscribing before the initial entries are added lets each insert rebuild the
            // expressions. The explicit call covers the case with no entries.
            _properties.Changed += new SelectionLabelPropertiesDictionary.ChangedHandler(OnPropertiesChanged);
            if (keys != null && properties != null)
                _properties.Add(keys, properties);
            CreateExpressions();
            
		}

		/// <summary>
		/// Create an SelectionLabelModifier with the given features and properties.
		/// </summary>
		/// <param name="features">Keys</param>
		/// <param name="properties">Properties</param>
		public SelectionLabelModifier(IResultSetFeatureCollection features, LabelProperties[] properties) : this(null, null, features, properties)
		{
		}

		/// <summary>
		/// Create an SelectionLabelModifier with the given name and alias.
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="alias">Alias</param>
		/// <param name="features">Keys</param>
		/// <param name="properties">Properties</param>
		public SelectionLabelModifier(string name, string alias, IResultSetFeatureCollection features, LabelProperties[] properties)
			: base(name, alias)
		{
			_properties.Changed += new SelectionLabelPropertiesDictionary.ChangedHandler(OnPropertiesChanged);
			if (features != null && properties != null)
				_properties.Add(features, properties);
			CreateExpressions();
		}

		/// <summary>
		/// Gets the properties override structure to affect the rendering of single and multiple text lineupon return from
		/// the <see cref="LabelModifier.Modify(LabelProperties,object[])"/> method.
		/// </summary>
		public SelectionLabelPropertiesDictionary Properties
		{
			get
			{
				return _properties;
			}
		}
		SelectionLabelPropertiesDictionary _properties = new SelectionLabelPropertiesDictionary();

		/// <summary>
		/// Sets the the array of quoted Expressions in the <see cref="Expressions"/> property, the form "'string'", is not supported.
		/// An exception is thrown.
		/// </summary>
		/// <value>Array of quoted expressions.</value>
		/// <remarks>
		/// Use the direct field names in expressions (for example, <c>POPULATION</c>, <c>LAST_NAME</c> etc.).  This property
		/// is not supported in this class.
		/// </remarks>
		public override string[] Expressions
		{
			get
			{
				return base.Expressions;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

        /// <summary>
        /// Renders labels using the <see cref="LabelProperties"/> provided with the <see cref="Properties"/> property.
        /// </summary>
        /// <param name="properties">A <see cref="LabelProperties"/> structure that contains all the text rendering attributes.</param>
        /// <param name="values">An array of exsisting values in the label.</param>
        /// <returns>If true, labels are displayed, otherwise an abstain behaviour is triggered in the label source.</returns>
		public override bool Modify(LabelProperties properties, object[] values)
		{
			// Only features whose key has an entry are changed; any other label returns false and
			// keeps its properties.
			Key key = GetExpressionValue("MI_Key", values) as Key;
			if (key != null && _properties.Contains(key))
			{
				LabelProperties labelProperties = _properties[key];
				//Override the specified properties
				properties.Apply(labelProperties);

				if ((labelProperties.Attributes & LabelAttribute.Caption) == LabelAttribute.Caption && labelProperties.Caption != null)
					properties.Caption = GetExpressionValue(labelProperties.Caption, values).ToString();

				if ((labelProperties.Attributes & LabelAttribute.PriorityMinor) == LabelAttribute.PriorityMinor && labelProperties.Priority.Minor != null)
					properties.Priority.Minor = GetExpressionValue(labelProperties.Priority.Minor, values).ToString();
				if ((labelProperties.Attributes & LabelAttribute.PriorityMajor) == LabelAttribute.PriorityMajor && labelProperties.Priority.Major != null)
					properties.Priority.Major = GetExpressionValue(labelProperties.Priority.Major, values).ToString();

				return true;
			}
			return false;
		}

		private void OnPropertiesChanged(SelectionLabelPropertiesDictionary sender)
		{
			CreateExpressions();
		}
		/// <summary>
		/// "MI_Key" is always the first expression, so Modify can look up the feature key.
		/// Expressions from all entries are merged without duplicates, in the dictionary's
		/// enumeration order. Example: captions "NAME" and "CITY" give ["MI_Key","NAME","CITY"].
		/// Unlike the override modifier, the array is never null.
		/// </summary>
		private void CreateExpressions()
		{
			ArrayList a = new ArrayList();
			// MI_Key
			a.Add("MI_Key");
			// All label properties
			foreach (LabelProperties properties in _properties.Properties)
			{
				// Caption
				if (properties.Caption != null && a.Contains(properties.Caption) == false)
					a.Add(properties.Caption);
				// Priority
				if (properties.Priority.Minor != null && a.Contains(properties.Priority.Minor) == false)
					a.Add(properties.Priority.Minor);
				if (properties.Priority.Major != null && a.Contains(properties.Priority.Major) == false)
					a.Add(properties.Priority.Major);
			}
			// Create expressions
			base.Expressions = (string[])a.ToArray(typeof(string));
		}

		#region Serialisation
		/// <summary>
		/// Populates the serialization information
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Properties
			info.AddValue("PropertiesCount", _properties.Count);
			// Key values and properties are written as alternating pairs into one stream. The
			// count comes first so the reader knows how many pairs follow, and no stream is
			// written when there are none.
			if (_properties.Count > 0)
			{
				BinaryFormatter bf = new BinaryFormatter();
				MemoryStream ms = new MemoryStream();
				// Keys and values
				foreach (Key k in _properties.Keys)
				{
					// The reader casts each key value back to string, so Key.Value must be a
					// string.
					bf.Serialize(ms, k.Value);
					bf.Serialize(ms, _properties[k]);
				}
				// Put memory stream into info
				info.AddValue("Properties", ms);
				// Cleanup.
				ms = null;
				bf = null;
			}

			info.SetType(typeof(LabelModifierDeserializer));
		}

        /// <summary>
        /// Set up properties using the serialized information
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">serialization context</param>
		public override void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.SetObjectData(info, context);

			// Clearing first matters when the deserializer reuses an existing modifier; otherwise
			// entries it already held would remain. Each clear and insert raises Changed, which
			// rebuilds the expressions.
			_properties.Clear();

			// Properties
			int c = info.GetInt32("PropertiesCount");
			if (c > 0)
			{
				BinaryFormatter bf = new BinaryFormatter();
				MemoryStream ms = (MemoryStream)info.GetValue("Properties", typeof(MemoryStream));
				// Reading starts from the beginning of the stream, wherever its position was left
				// after writing.
				ms.Position = 0;
				for (int i = 0; i < c; i++)
				{
					string key = (string)bf.Deserialize(ms);
					LabelProperties properties = (LabelProperties)bf.Deserialize(ms);
					// The indexer is used instead of Add, so a repeated key overwrites the earlier
					// entry instead of throwing.
					_properties[new Key(key)] = properties;
				}
				// Cleanup
				ms = null;
				bf = null;
			}
		}
		#endregion
	}
	#endregion

	#region LabelModifierDeserializer

	/// <summary>
	/// Label modifier deserializer
	/// </summary>
	[Serializable]
	internal sealed class LabelModifierDeserializer : IObjectReference, ISerializable
	{
		// The object
		private LabelModifier _modifier;

		/// <summary>
		/// Rebuilds a modifier from GetObjectData output. When it had a parent, the map, layer and
		/// source are located by alias and an existing modifier with the same alias is updated in
		/// place, so references to it stay valid. A missing map, layer or source throws
		/// SerializationException. An existing modifier of a different type is removed and
		/// replaced.
		/// </summary>
		private LabelModifierDeserializer(SerializationInfo info, StreamingContext context)
		{
            bool hasParent = info.GetBoolean("HasParent");
            string mapID = info.GetString("Map");
            string layerID = info.GetString("Layer");
            string sourceID = info.GetString("Source");
            string modifierID = info.GetString("_alias");
            Type modifierType = (Type)info.GetValue("ModifierType", typeof(Type));

            // Search for the modifier on the map first
            LabelLayer layer = null;
            Map map = null;
            LabelSource source = null;
            if (hasParent)
            {
                // Get the map
                map = Session.Current.MapFactory[mapID];
                if (map == null)
                    throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LabelModifierMapNotFound", new object[] { modifierID, mapID }));

                // Get the layer
                layer = map.Layers[layerID] as LabelLayer;
                if (layer == null)
                    throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LabelModifierLayerNotFound", new object[] { modifierID, layerID }));

                // Get the source
                source = layer.Sources[sourceID];
                if (source == null)
                    throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LabelModifierSourceNotFound", new object[] { "(collection)", sourceID }));

                // Find the modifier, or it's not there
                _modifier = source.Modifiers[modifierID];

                // If it's got the wrong type, remove it and make a new one
                if (_modifier != null && _modifier.GetType() != modifierType)
                {
                    source.Modifiers.Remove(_modifier);
                    _modifier = null;
                }
            }

            // If we can't find it, create a new modifier and add it.
            if (_modifier == null)
            {
                // Only label modifier types may be constructed here
                if (modifierType == null || !typeof(LabelModifier).IsAssignableFrom(modifierType))
                    throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LabelModifierConstructorNotFound", new object[] { modifierID }));
                // Activator.CreateInstance needs a public parameterless constructor. The alias is
                // set here because SetObjectData does not read it. It is set before the source is
                // joined, while the uniqueness check in the Alias setter is skipped for detached
                // modifiers.
                try
                {
                    // Construct a new modifier of the type we came from
                    _modifier = (LabelModifier)Activator.CreateInstance(modifierType);
                    // Set this modifier's alias
                    _modifier.Alias = modifierID;
                }
                catch (Exception e)
                {
                    throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LabelModifierConstructorNotFound", new object[] { modifierID }), e);
                }
                // Set all the properties
                _modifier.SetObjectData(info, context);
                // Now add it to its source, if it had one
                if (source != null)
                    source.Modifiers.Append(_modifier);
            }
            else
            {
                // Just set all the properties for the existing modifier
                _modifier.SetObjectData(info, context);
            }
		}

		/// <summary>
		/// The formatter replaces this object with the returned modifier, so callers never see the
		/// deserializer type.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _modifier;
		}

		/// <summary>
		/// This type only receives data redirected by SetType and writes nothing of its own.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{}
	}

	#endregion
}
