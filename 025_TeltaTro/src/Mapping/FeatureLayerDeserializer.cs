using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Restores a <see cref="FeatureLayer"/> within its map during deserialization.
	/// </summary>
	[Serializable()]
	internal sealed class FeatureLayerDeserializer : ISerializable, IObjectReference
	{
		FeatureLayer _layer;

		/// <summary>
		/// Rebuilds the layer inside the live session: the table and map are looked up by alias and
		/// must already exist, otherwise a SerializationException is thrown.
		/// </summary>
		private FeatureLayerDeserializer(SerializationInfo info, StreamingContext context)
		{
			string str_tableAlias = info.GetString("_table");
			string str_alias = info.GetString("_alias");
			string str_name  = info.GetString("_name");
			string str_mapAlias = info.GetString("_map");
			string str_parent = info.GetString("_parent");
			LayersBase parent = null;

			// find the table
			TeltaTro.Data.Table layerTable = TeltaTro.Engine.Session.Current.Catalog.GetTable(str_tableAlias);
			if(layerTable == null)
				throw new SerializationException(
					TeltaTro.Engine.Session.Current.Resources.GetString(
					"TeltaTro.Serialization.TableNotFound", new object[]{str_tableAlias}));

			// find the map
			Map layerMap = TeltaTro.Engine.Session.Current.MapFactory[str_mapAlias];
			if(layerMap == null)
				throw new SerializationException(
					TeltaTro.Engine.Session.Current.Resources.GetString(
					"TeltaTro.Serialization.LayerMapNotFound", new object[]{str_alias, str_mapAlias}));
			
			// find the parent within the map
			if(str_parent == null) parent = layerMap.Layers;
			else { parent = LayersBase.FindLayerByAlias(layerMap.Layers, str_parent) as LayersBase; 
				 if(parent == null) throw new SerializationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Serialization.LayerParentNotFound", new object[]{str_parent, str_mapAlias}));
			}

			// find any pre-existing layer with that alias, and get rid of it
			// unless it is a feature layer in the same parent with a table matching str_tableAlias
			IMapLayer existingLayer = layerMap.Layers[str_alias];
			bool transferEvents = false;
			bool existingParentTransferState = parent.BlockEvents;
			if(existingLayer != null)
			{
				if(existingLayer.Parent == parent && existingLayer is FeatureLayer)
				{
					_layer = (FeatureLayer) existingLayer;
					// A same-alias feature layer on a different table cannot be reused, so it is
					// removed and created fresh.
					if(_layer.Table.Alias != str_tableAlias)
					{
						parent.Remove(existingLayer);
						existingLayer = null;
						_layer = null;
					}
				}
				else
				{
					LayersBase existingParent = existingLayer.Parent;
					bool existingTransferState = existingParent.BlockEvents;
					if(existingLayer is FeatureLayer)
					{
						transferEvents = true;
						// Events are blocked while moving a feature layer between parents so
						// listeners do not see a separate remove and add.
						existingParent.BlockEvents = true;
					}
					try
					{
						existingParent.Remove(existingLayer);
					}
					finally
					{
						existingParent.BlockEvents = existingTransferState;
					}
					existingLayer = null;
					_layer = null;
				}
			}
			
			// create the layer if we need to
			if(existingLayer == null)
			{
				// The new parent is blocked too only when a feature layer was moved; its original
				// state is restored in finally.
				if(transferEvents) parent.BlockEvents = true;
				try
				{
					_layer = new FeatureLayer(layerTable, str_name, str_alias);
					parent.Add(_layer);
					existingLayer = _layer;
				}
				finally
				{
					parent.BlockEvents = existingParentTransferState;
				}
			}
			
			// fill in properties from base class that don't get copied in the constructor                                                                             
			_layer.SetObjectData(info, context);

		}

		#region ISerializable Members

		/// <summary>
		/// Implements System.Runtime.Serialization.ISerializable.GetObjectData
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Debug.Assert(false, "This method should never be called on this object.");
		}

		#endregion

		#region IObjectReference Members

		/// <summary>
		/// Subordinate to <see cref="IObjectReference"/>.
		/// </summary>
		/// <param name="context"> unused </param>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// The formatter substitutes this live layer for the deserializer object.
			return _layer;
		}

		#endregion
	}
}
