using System;
using System.Runtime.Serialization;

using Session = TeltaTro.Engine.Session;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A Map Layer Filter for one of an <see cref="TeltaTro.Mapping.IMapLayerList"/> based on whether they are one of a specific
	/// set of layers
	/// </summary>
		
	[Serializable]
	public class FilterSpecificLayers : TeltaTro.Mapping.IMapLayerFilter, ISerializable
	{
		private IMapLayer [] _layers;
		private Map _map;

		/// <summary>
		/// The constructor requires an array of <see cref="IMapLayer"/> objects
		/// </summary>
		public FilterSpecificLayers(params IMapLayer[] layers)
		{
			// The map comes from the first layer only, so at least one layer is required. An empty
			// array throws IndexOutOfRangeException.
			this._map = layers[0].Map;
			this._layers = layers;
		}

		#region IMapLayerFilter Members

		/// <summary>
		/// Checks the <see cref="IMapLayer"/>  property for any of the stored matches
		/// </summary>
		/// <param name="layer">layer being tested</param>
		/// <returns>True for match, false otherwise</returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			foreach(IMapLayer curLayer in _layers)
			{
				// Membership uses reference comparison, not Equals.
				if (curLayer == layer)
					return true;
			}
			return false;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The set of layers to match against.
		/// </summary>
		public IMapLayer [] Layers
		{
			get { return _layers; }
		}
		#endregion

		#region Overridden methods

		/// <summary>
		/// Compares for equality
		/// </summary>
		/// <param name="obj">object in question</param>
		/// <returns>Is the passed in object equal to this one</returns>
		public override bool Equals(object obj)
		{
			// Check for reference equality
			if (obj == this)
				return true;

			FilterSpecificLayers filter = obj as FilterSpecificLayers;
			if (filter == null)
				return false;

			// Filters over different maps are never equal, even when their layer arrays match.
			// Layer order also matters.
			if(!Object.Equals(filter._map, _map))
				return false;
			
			if (filter._layers.Length != this._layers.Length)
				return false;

			for (int i=0, count = _layers.Length; i < count; i ++)
			{
				if (!Object.Equals(filter._layers[i], _layers[i]))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Computes and returns a hash code for the object
		/// </summary>
		/// <returns>A hash code</returns>
		public override int GetHashCode()
		{
			int result = 17;

			// _map must be non-null here. For example, map hash 2 and one layer with hash 5 give
			// 17 * (37 * 2) * 37 + 5 = 46551.
			result *= 37 * _map.GetHashCode();
			foreach (IMapLayer t in _layers)
			{
				result *= 37;
				result += t.GetHashCode();
			}
			return result;
		}

		#endregion

		#region Serialization stuff
		
		/// <summary>
		/// Serialization routine for saving the objects details to the stream.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			int count= _layers.Length;
			// We need to save the Aliases of the layers
			string []aliases = new String[count];
			for (int i=0; i < count; i++)
				aliases[i] = _layers[i].Alias;

			// A null map is written as an empty alias.
			info.AddValue("Map", _map==null? "" : _map.Alias);
			info.AddValue("Layers", aliases);
		}

		/// <summary>
		/// Deserialization method for creating the object from the stream. 
		/// This is a special system deserializer used only by the .NET runtime when re-creating the serialized class.
		/// </summary>
		protected FilterSpecificLayers(SerializationInfo info, StreamingContext context)
		{
			string mapAlias = info.GetString("Map");
			string []aliases = (string[])info.GetValue("Layers", typeof(string []));

			// Layers are looked up through the map's own layer list, so the map has to be resolved
			// before any layer.
			if (mapAlias != "")
			{
				Map map = Session.Current.MapFactory[mapAlias];
				if (map == null)
					throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.MapLayerFilterMapNotFound", mapAlias));

				_map = map;

				int count = aliases.Length;
				_layers = new IMapLayer[count];
				for (int i=0; i < count; i++)
				{
					// need to get the layer by its alias
					_layers[i] = map.Layers[aliases[i]];
					// An alias missing from that map fails the whole read instead of leaving a
					// null entry.
					if (_layers[i] == null)
						throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.MapLayerFilterLayerNotFound", aliases[i]));
				}
			}

		}
		#endregion
	}
}
