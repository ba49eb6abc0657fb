using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Text;
using TeltaTro.Engine;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using AllType = TeltaTro.AllTypeWrapper.AllType;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// The base of everything that changes the style of a feature layer's features as they are
	/// drawn: themes and override modifiers. The native layer calls Modify for each feature with
	/// the values of the modifier's expressions.
	/// </summary>
	[Serializable]
	public abstract class FeatureStyleModifier : IFeatureStyleModifierWrapper, IVisibilityConstraint, ISerializable
	{
		private string _name;
		private string _alias;
		private bool _enabled = true;
		private bool _visibleRangeEnabled;
		private VisibleRange _visibleRange = new VisibleRange(0d, 100000d, DistanceUnit.Mile);
		private string[] _expressions;
		private CustomProperties _customProperties;
		private FeatureStyleStack _stack;
		private object[] _values;
		private event EventHandler _changedEvent;

		/// <summary>The collection the modifier is in, or null.</summary>
		internal FeatureStyleModifiers _parent;

		/// <summary>The native modifier that SetLayer creates for the layer the modifier is added to.</summary>
		internal mGeoModifier _mGeoModifier;

		protected FeatureStyleModifier() : this(null, null)
		{
		}

		protected FeatureStyleModifier(string name, string alias)
		{
			_name = name;
			_alias = alias;
		}

		#region Properties

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>The alias, unique within the layer's modifiers.</summary>
		public string Alias
		{
			get { return _alias; }
			set
			{
				if (_alias == value)
					return;
				if (_parent != null && value != null && _parent.FindByAlias(value) != null)
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.FeatureStyleModifier.AliasNotUnique"));
				_alias = value;
			}
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				OnModifierChanged();
			}
		}

		public bool VisibleRangeEnabled
		{
			get { return _visibleRangeEnabled; }
			set
			{
				_visibleRangeEnabled = value;
				OnModifierChanged();
			}
		}

		public VisibleRange VisibleRange
		{
			get { return _visibleRange; }
			set
			{
				_visibleRange = value;
				OnModifierChanged();
			}
		}

		/// <summary>Whether the modifier applies to the current view of its layer's map.</summary>
		public bool Visible
		{
			get
			{
				if (!_enabled)
					return false;
				if (!_visibleRangeEnabled)
					return true;
				FeatureLayer layer = _parent == null ? null : _parent.Parent;
				return layer != null && layer.Map != null && _visibleRange.Within(layer.Map);
			}
		}

		/// <summary>The expressions whose values Modify receives, in order.</summary>
		public virtual string[] Expressions
		{
			get { return _expressions; }
			set
			{
				_expressions = value;
				OnModifierChanged();
			}
		}

		public FeatureStyleModifiers Parent
		{
			get { return _parent; }
		}

		public CustomProperties CustomProperties
		{
			get
			{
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

		/// <summary>Raised when the modifier changes the way its features are drawn.</summary>
		public event EventHandler Changed
		{
			add { _changedEvent += value; }
			remove { _changedEvent -= value; }
		}

		/// <summary>Tells the listeners, and the map of the layer, that the modifier changed.</summary>
		protected void OnModifierChanged()
		{
			if (_changedEvent != null)
				_changedEvent(this, EventArgs.Empty);
			FeatureLayer layer = _parent == null ? null : _parent.Parent;
			if (layer != null && layer.Map != null)
				layer.Invalidate();
		}

		public override string ToString()
		{
			return Name;
		}

		#endregion

		#region Drawing

		/// <summary>Creates the native modifier for the layer.</summary>
		internal virtual void SetLayer(FeatureLayer layer)
		{
			_mGeoModifier = new mGeoModifier(this, Session.InternalCurrent.GetInternalApp(), layer.Table.InternalTable);
		}

		/// <summary>Releases the native modifier.</summary>
		internal virtual void ReleaseResources()
		{
			if (_mGeoModifier != null)
			{
				_mGeoModifier.ReleaseResources();
				_mGeoModifier = null;
			}
		}

		/// <summary>Changes the styles of one feature; values are those of Expressions for it.</summary>
		protected abstract bool Modify(FeatureStyleStack styles, object[] values);

		protected virtual void BeginDraw()
		{
		}

		protected virtual void EndDraw()
		{
		}

		#endregion

		#region IFeatureStyleModifierWrapper

		bool IFeatureStyleModifierWrapper.Enabled
		{
			get { return Visible; }
		}

		string[] IFeatureStyleModifierWrapper.GetExpressions()
		{
			return Expressions;
		}

		void IFeatureStyleModifierWrapper.BeginDraw()
		{
			BeginDraw();
		}

		void IFeatureStyleModifierWrapper.EndDraw()
		{
			EndDraw();
		}

		private object[] ValuesOf(AllType[] values)
		{
			if (values == null || values.Length == 0)
				return null;
			if (_values == null || _values.Length != values.Length)
				_values = new object[values.Length];
			AllTypeToObject.GetValues(values, _values);
			return _values;
		}

		bool IFeatureStyleModifierWrapper.Modify(TeltaTro.StylesWrapper.mAllStyle style, TeltaTro.StylesWrapper.STYLE_TYPE type, AllType[] values)
		{
			if (_stack == null)
				_stack = new FeatureStyleStack();
			_stack.SetFrom(style);
			if (!Modify(_stack, ValuesOf(values)))
				return false;
			_stack.GetTo(style, type);
			return true;
		}

		bool IFeatureStyleModifierWrapper.Modify(TeltaTro.StylesWrapper.mStyleToolSettingsArray tools, AllType[] values)
		{
			if (_stack == null)
				_stack = new FeatureStyleStack();
			_stack.SetFrom(tools);
			if (!Modify(_stack, ValuesOf(values)))
				return false;
			_stack.GetTo(tools);
			return true;
		}

		#endregion

		#region ISerializable

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_alias", _alias);
			info.AddValue("_name", _name);
			info.AddValue("_enabled", _enabled);
			info.AddValue("_visibleRangeEnabled", _visibleRangeEnabled);
			info.AddValue("_visibleRange", _visibleRange);
			info.AddValue("_expressions", _expressions);
			info.AddValue("CustomProperties", CustomProperties);
		}

		public virtual void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			_name = info.GetString("_name");
			_enabled = info.GetBoolean("_enabled");
			_visibleRangeEnabled = info.GetBoolean("_visibleRangeEnabled");
			_visibleRange = (VisibleRange)info.GetValue("_visibleRange", typeof(VisibleRange));
			_expressions = (string[])info.GetValue("_expressions", typeof(string[]));
			_customProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
		}

		#endregion
	}

	/// <summary>
	/// The style modifiers of a feature layer, applied in order. A modifier added to a layer that
	/// is on a map gets its native modifier in the layer's native view layer.
	/// </summary>
	[Serializable]
	public sealed class FeatureStyleModifiers : CollectionBase, ISerializable
	{
		private readonly FeatureLayer _layer;
		private IList _onClearing;
		private int _nameCounter;

		internal FeatureStyleModifiers(FeatureLayer layer)
		{
			_layer = layer;
		}

		/// <summary>The layer the modifiers belong to.</summary>
		public FeatureLayer Parent
		{
			get { return _layer; }
		}

		public event CollectionEventHandler ItemChanged;
		public event CollectionEventHandler Added;
		public event CollectionEventHandler Removed;
		public event CollectionEventHandler RemovedAll;
		public event CollectionEventHandler Moved;

		public FeatureStyleModifier this[int index]
		{
			get { return (FeatureStyleModifier)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>The modifier with the alias (compared without case); setting it replaces that modifier or appends.</summary>
		public FeatureStyleModifier this[string alias]
		{
			get { return FindByAlias(alias); }
			set
			{
				FeatureStyleModifier existing = FindByAlias(alias);
				if (existing != null)
					List[List.IndexOf(existing)] = value;
				else
					Append(value);
			}
		}

		internal FeatureStyleModifier FindByAlias(string alias)
		{
			foreach (FeatureStyleModifier modifier in InnerList)
			{
				if (string.Compare(modifier.Alias, alias, true) == 0)
					return modifier;
			}
			return null;
		}

		public int Append(FeatureStyleModifier modifier)
		{
			return List.Add(modifier);
		}

		public void Insert(int index, FeatureStyleModifier modifier)
		{
			List.Insert(index, modifier);
		}

		public void Remove(FeatureStyleModifier modifier)
		{
			List.Remove(modifier);
		}

		/// <summary>Removes the modifier with the alias, if there is one.</summary>
		public void Remove(string alias)
		{
			FeatureStyleModifier modifier = FindByAlias(alias);
			if (modifier != null)
				Remove(modifier);
		}

		public int IndexOf(FeatureStyleModifier modifier)
		{
			return List.IndexOf(modifier);
		}

		public bool Contains(FeatureStyleModifier modifier)
		{
			return List.Contains(modifier);
		}

		public void Move(int from, int to)
		{
			if (from < 0 || from >= InnerList.Count)
				throw new ArgumentOutOfRangeException("from");
			if (to < 0 || to >= InnerList.Count)
				throw new ArgumentOutOfRangeException("to");
			object modifier = InnerList[from];
			InnerList.RemoveAt(from);
			InnerList.Insert(to, modifier);
			if (_layer.GeoObjectViewLayer != null)
				_layer.GeoObjectViewLayer.MoveModifier(from, to);
			Raise(Moved, modifier, to);
			_layer.Invalidate();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("[Count: {0}] ", Count);
			for (int i = 0; i < Count; i++)
				builder.Append(this[i].ToString()).Append(i == Count - 1 ? "." : ", ");
			return builder.ToString();
		}

		private void Raise(CollectionEventHandler handler, object item, int position)
		{
			if (handler != null)
				handler(this, new CollectionEventArgs(item, position));
		}

		private void OnModifierChanged(object sender, EventArgs e)
		{
			Raise(ItemChanged, sender, List.IndexOf(sender));
		}

		#region ISerializable

		/// <summary>
		/// Only the aliases of the map and the layer and the modifiers are written; the deserializer
		/// finds the live collection of the layer and fills it.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (_layer.Map == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierMapNotFound", "(collection)", ""));
			info.AddValue("Map", _layer.Map.Alias);
			info.AddValue("Layer", _layer.Alias);
			FeatureStyleModifier[] modifiers = new FeatureStyleModifier[Count];
			InnerList.CopyTo(modifiers);
			info.AddValue("Modifiers", modifiers);
			info.SetType(typeof(FeatureStyleModifiersDeserializer));
		}

		internal void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			FeatureStyleModifier[] modifiers = (FeatureStyleModifier[])info.GetValue("Modifiers", typeof(FeatureStyleModifier[]));
			foreach (FeatureStyleModifier modifier in modifiers)
			{
				// Themes add themselves to the layer while they are read back.
				if (modifier != null && !Contains(modifier))
					Append(modifier);
			}
		}

		#endregion

		#region CollectionBase

		protected override void OnValidate(object value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			if (!(value is FeatureStyleModifier))
				throw new InvalidCastException(value.GetType().FullName);
		}

		/// <summary>Gives the new modifier a unique alias and a name when it has none.</summary>
		private void Name(FeatureStyleModifier oldValue, FeatureStyleModifier newValue)
		{
			if (!string.IsNullOrEmpty(newValue.Alias))
			{
				FeatureStyleModifier existing = FindByAlias(newValue.Alias);
				if (existing != null && existing != oldValue)
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.FeatureStyleModifier.AliasNotUnique"));
			}
			else
			{
				string alias;
				do
					alias = "FeatureStyleModifier" + (++_nameCounter);
				while (FindByAlias(alias) != null);
				newValue.Alias = alias;
			}
			if (newValue.Name == null)
				newValue.Name = newValue.Alias;
		}

		protected override void OnInsert(int index, object value)
		{
			Name(null, (FeatureStyleModifier)value);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			FeatureStyleModifier modifier = (FeatureStyleModifier)value;
			modifier._parent = this;
			if (_layer.GeoObjectViewLayer != null)
			{
				modifier.SetLayer(_layer);
				_layer.GeoObjectViewLayer.InsertModifier(modifier._mGeoModifier, index);
			}
			modifier.Changed += OnModifierChanged;
			Raise(Added, value, index);
			_layer.Invalidate();
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			Name((FeatureStyleModifier)oldValue, (FeatureStyleModifier)newValue);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnRemoveComplete(index, oldValue);
			OnInsertComplete(index, newValue);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Release((FeatureStyleModifier)value, index);
			Raise(Removed, value, index);
			_layer.Invalidate();
		}

		private void Release(FeatureStyleModifier modifier, int index)
		{
			if (_layer.GeoObjectViewLayer != null && modifier._mGeoModifier != null)
				_layer.GeoObjectViewLayer.RemoveModifier(index);
			modifier.ReleaseResources();
			modifier.Changed -= OnModifierChanged;
			modifier._parent = null;
		}

		protected override void OnClear()
		{
			_onClearing = (IList)InnerList.Clone();
		}

		protected override void OnClearComplete()
		{
			if (_onClearing != null)
			{
				for (int i = _onClearing.Count - 1; i >= 0; i--)
					Release((FeatureStyleModifier)_onClearing[i], i);
				_onClearing = null;
			}
			Raise(RemovedAll, null, -1);
		}

		#endregion
	}

	[Serializable]
	internal sealed class FeatureStyleModifiersDeserializer : IObjectReference, ISerializable
	{
		private readonly FeatureStyleModifiers _modifiers;

		private FeatureStyleModifiersDeserializer(SerializationInfo info, StreamingContext context)
		{
			string mapName = info.GetString("Map");
			string layerName = info.GetString("Layer");
			Map map = Session.Current.MapFactory[mapName];
			if (map == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierMapNotFound", "(collection)", mapName));
			FeatureLayer layer = LayersBase.FindLayerByAlias(map.Layers, layerName) as FeatureLayer;
			if (layer == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierLayerNotFound", "(collection)", layerName));
			_modifiers = layer.Modifiers;
			_modifiers.SetObjectData(info, context);
		}

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _modifiers;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
