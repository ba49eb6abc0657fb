using System;
using System.Runtime.Serialization;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Data;

namespace TeltaTro.Mapping
{

	/// <summary>
	/// A <see cref="FeatureStyleModifier"/> class for overriding
	/// some or all properties of a <see cref="CompositeStyle"/>.
	/// The <see cref="CompositeStyle"/> overrides the current style,
	/// or is pushed onto the current featrure's stack for drawing only
	/// (not for hit testing, labelling or layer highlighting).
	/// </summary>
	/// <remarks>
	/// This class installs using the <see cref="Modifiers"/> object to provide
	/// on-the-fly style changes to <see cref="FeatureLayer"/>s.
	/// </remarks>
	[Serializable]
	public sealed class FeatureOverrideStyleModifier : FeatureStyleModifier, ISerializable
	{
		/// <summary>
		/// Never null after construction: the constructors and the Style setter both reject null.
		/// </summary>
		private CompositeStyle _style;
		/// <summary>
		/// Defaults to the OverrideStyleType member whose value is 0 until OverrideType or
		/// deserialization sets it.
		/// </summary>
		private OverrideStyleType _type;

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="name">The (unique) name of this <see cref="FeatureStyleModifier"/></param>
		/// <param name="alias">The (unique) alias of this <see cref="FeatureStyleModifier"/></param>
		/// <param name="style">The <see cref="CompositeStyle"/> of this <see cref="FeatureStyleModifier"/></param>
		public FeatureOverrideStyleModifier(string name, string alias, CompositeStyle style) : base (name, alias)
		{
			if (style == null)
			{
				// Goes through the setter so the Changed subscription is made.
				Style = new CompositeStyle();
				return;
			}
			Style = style;
		}

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="name">The (unique) name of this <see cref="FeatureStyleModifier"/></param>
		/// <param name="alias">The (unique) alias of this <see cref="FeatureStyleModifier"/></param>
		public FeatureOverrideStyleModifier(string name, string alias) : this(name, alias, null) {}

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="name">The (unique) name of this <see cref="FeatureStyleModifier"/></param>
		/// <param name="style">The <see cref="CompositeStyle"/> of this <see cref="FeatureStyleModifier"/></param>
		public FeatureOverrideStyleModifier(string name, CompositeStyle style) : this(name, null, style) {}

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="name">The (unique) name of this <see cref="FeatureStyleModifier"/></param>
		public FeatureOverrideStyleModifier(string name) : this(name, null, null) {}

		/// <summary>
		/// Default ctor
		/// </summary>
		public FeatureOverrideStyleModifier() : this(null, null, null) {}

		/// <summary>
		/// Selects how this <see cref="FeatureStyleModifier"/> applies its style to the 
		/// current style.
		/// </summary>
		/// <value>An <see cref="OverrideStyleType"/> dictating how to apply the <see cref="Style"/>.</value>
		/// <remarks>
		/// <br>When <b>Apply</b>, this <see cref="FeatureStyleModifier"/> consumes ALL
		/// supported styles e.g. font, edge, indentation, area - independent of whether
		/// its relevant <b>Apply</b> flag is set to <b>False</b>.</br>
		/// <br>When <b>AddNew</b> this <see cref="FeatureStyleModifier"/> adds a layer of
		/// style onto the top of the <see cref="FeatureStyleStack"/> for the current feature.</br>
		/// </remarks>
		public OverrideStyleType OverrideType
		{
			get
			{
				return _type;
			}
			set
			{
				// Casting an integer to the enum can yield an undefined value, so values are
				// checked here.
				if (!Enum.IsDefined(typeof (OverrideStyleType), value))
				{
					throw new ArgumentOutOfRangeException();
				}
				// Setting the same value raises no change notification.
				if (_type != value)
				{
					_type = value;
					OnModifierChanged();
				}
			}
		}

		/// <summary>
		/// Sets the <see cref="FeatureLayer"/> that will use this <see cref="IFeatureStyleModifier"/>.
		/// </summary>
		/// <param name="layer">The <see cref="FeatureLayer"/> that will use this <see cref="IFeatureStyleModifier"/>.</param>
		internal override void SetLayer(FeatureLayer layer) => _mGeoModifier = new TeltaTro.GeoObjectDocWrapper.mGeoModifierOverride(this, Session.InternalCurrent.GetInternalApp(), layer.Table.InternalTable);

		/// <summary>
		/// A <see cref="CompositeStyle"/> that overrides the properties 
		/// of a Feature's <see cref="FeatureStyleStack"/>, as controlled 
		/// by the <see cref="CompositeStyle"/> <b>Apply</b> properties.
		/// </summary>
		/// <value>A valid <see cref="CompositeStyle"/>, otherwise null.</value>
		/// <remarks>
		/// The <see cref="FeatureOverrideStyleModifier"/> used either for 
		/// (a) overriding all style properties in the the style stack, or
		/// (b) pushing a <see cref="CompositeStyle"/> on (and off) the stack
		/// when the current Feature is drawn.
		/// </remarks>
		public CompositeStyle Style
		{
			get
			{
				return _style;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				// The handler is removed from the old style first; otherwise the old style would
				// keep raising modifier changes.
				if (_style != null)
				{
					_style.Changed -= OnStyleChanged;
				}
				_style = value;
				_style.Changed += OnStyleChanged;
				OnModifierChanged();
			}
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnModifierChanged();
		}

		/// <summary>
		/// Modifies the specified style.
		/// </summary>
		/// <param name="styles">The style to modify.</param>
		/// <param name="values">The values to modify the style with</param>
		/// <returns>Always true.</returns>
		protected override bool Modify(FeatureStyleStack styles, object[] values)
		{
			// Apply alters the current style in place; AddNew pushes the style as a new layer; any
			// other value leaves the stack unchanged.
			if (_type == OverrideStyleType.Apply)
			{
				styles.Current.ApplyStyle(_style);
			}
			else if(_type == OverrideStyleType.AddNew)
			{
				styles.Push(_style);
			}

			return true;
		}

		/// <summary>
		/// OnBeginDraw the unmanaged object is updated to support
		/// the style type selected by the user. This allows the
		/// Unmanaged Code to consume all allocated styles.
		/// </summary>
		protected override void BeginDraw()
		{
			// Does nothing until SetLayer has created the unmanaged override modifier.
			if (_mGeoModifier is TeltaTro.GeoObjectDocWrapper.mGeoModifierOverride modifierOverride)
			{
				modifierOverride.SetType(_type == OverrideStyleType.Apply);
				// The unmanaged side receives a style only when every apply flag is set; otherwise
				// null is passed.
				if (_style.IsApplyAll)
				{
					TeltaTro.StylesWrapper.mToolSettings mStyle = new TeltaTro.StylesWrapper.mToolSettings();
					_style.GetmToolSettings(mStyle);
					modifierOverride.SetStyle(mStyle);
				}
				else
				{
					modifierOverride.SetStyle(null);
				}
			}
		}

		#region ISerialization

		/// <summary>
		/// Populate a serialization container with this object's data
		/// </summary>
		/// <param name="info">A container to serialise data </param>
		/// <param name="context"></param>
		public override void GetObjectData( SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("_style", _style);
			info.AddValue("_type", _type);

			// Reading back goes through the deserializer, which finds or creates the modifier on
			// its layer.
			info.SetType(typeof(FeatureOverrideStyleModifierDeserializer)); 
		}

		/// <summary>
		/// Update this object's data from a serialization container
		/// </summary>
		/// <param name="info">A container to retrieve serialized data</param>
		/// <param name="context"></param>
		public override void SetObjectData( SerializationInfo info, StreamingContext context)
		{
			base.SetObjectData(info, context);
			// Goes through the setter so the restored style is subscribed to and listeners are
			// notified.
			Style = (CompositeStyle)info.GetValue("_style", typeof(CompositeStyle));
			// Set directly, skipping the Enum.IsDefined check and the change notification that the
			// property would perform.
			_type = (OverrideStyleType)info.GetValue("_type", typeof(OverrideStyleType));
		}

		#endregion
	}
	
	/// <summary>
	/// Deserializer for <see cref="TeltaTro.Mapping.FeatureOverrideStyleModifier"/>
	/// </summary>
	/// <remarks>
	/// See <see cref="TeltaTro.Mapping.MapViewListDeserializer"/> for a clearer explanation of
	/// the need for this design.
	/// </remarks>
  	[Serializable]
	internal sealed class FeatureOverrideStyleModifierDeserializer : IObjectReference, ISerializable
	{
		/// <summary>
		/// The deserialized modifier
		/// </summary>
		private FeatureOverrideStyleModifier _modifier;

		private FeatureOverrideStyleModifierDeserializer( SerializationInfo info, StreamingContext context)
		{
			// "Map" and "Layer" are expected to have been written by base.GetObjectData, together
			// with "_alias" and "_name".
			string mapAlias = info.GetString("Map");
			string layerAlias = info.GetString("Layer");
			
			string modAlias = info.GetString("_alias");
			string modName = info.GetString("_name");

			Map map = Session.Current.MapFactory[mapAlias];

			if (map == null)
			{
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierMapNotFound",modAlias, mapAlias));
			}
			FeatureLayer fl = map.Layers[layerAlias] as FeatureLayer;

			if (fl == null)
			{
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierLayerNotFound", modAlias, layerAlias));
			}
			// An existing modifier with the same alias is reused, so the layer keeps a single
			// instance.
			FeatureStyleModifier modTemp = fl.Modifiers[modAlias];
			if (modTemp != null)
			{
				if (modTemp is FeatureOverrideStyleModifier)
				{
					_modifier = (FeatureOverrideStyleModifier) modTemp;
				}
				else
				{
					// A modifier of another type under this alias is removed and replaced by a new
					// override modifier.
					fl.Modifiers.Remove(modAlias);
					_modifier=null;
					modTemp=null;
				}
			}
			if (modTemp == null)
			{
				_modifier = new FeatureOverrideStyleModifier(modName, modAlias);
				// The new modifier is appended to the layer before its data is restored.
				fl.Modifiers.Append(_modifier);
			}

			_modifier.SetObjectData(info, context);
		}

		#region IObjectReference Members

		/// <summary>
		/// The formatter substitutes the modifier installed on the layer for this placeholder.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _modifier;
		}

		#endregion

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}
}
