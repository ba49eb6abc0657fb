using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Helper methods for reading and writing the tool attributes of a layer.
	/// </summary>
	public class LayerHelper
	{
		/// <summary>
		/// Gets whether the layer has the Selectable attribute.
		/// </summary>
		///<param name="layer">The layer.</param>
		public static bool HasSelectable(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			// Has* tells whether the flag was ever set; Get* throws when it was not.
			return layer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.SelectLayers");
		}

		/// <summary>
		/// Sets whether the layer can be added to a selection set.
		/// </summary>
		public static void SetSelectable(IMapLayer layer, bool selectable)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			// Setting stores a boxed bool under the key that the default map tools read.
			layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectLayers"] = selectable;
		}

		/// <summary>
		/// If the layer has the Selectable attribute returns whether the layer can be added to a selection set.
		/// </summary>
		public static bool GetSelectable(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			object val = layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectLayers"];
			// A missing flag throws instead of defaulting, so call HasSelectable first; a value
			// that is not a bool fails the cast.
			if (val == null)
				throw new ArgumentException("layer");

			return (bool) val;
		}

		/// <summary>
		/// Gets whether the layer has the Editable attribute.
		/// </summary>
		///<param name="layer">The layer.</param>
		public static bool HasEditable(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			return layer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.EditLayers");
		}

		/// <summary>
		/// Sets whether the layer can be edited.
		/// </summary>
		public static void SetEditable(IMapLayer layer, bool editable)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.EditLayers"] = editable;
		}

		/// <summary>
		/// If the layer has the Editable attribute returns whether the layer can be edited.
		/// </summary>
		public static bool GetEditable(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			object val = layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.EditLayers"];
			if (val == null)
				throw new ArgumentException("layer");

			return (bool) val;
		}

		/// <summary>
		/// Gets whether the layer has the Insertable attribute.
		/// </summary>
		///<param name="layer">The layer.</param>
		public static bool HasInsertable(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			return layer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.InsertionLayers");
		}

		/// <summary>
		/// Sets whether layer objects can snap to the insertion node.
		/// </summary>
		public static void SetInsertable(IMapLayer layer, bool insertable)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.InsertionLayers"] = insertable;
		}

		/// <summary>
		/// If the layer has the Insertable attribute returns whether layer objects can snap to the insertion node.
		/// </summary>
		public static bool GetInsertable(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			object val = layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.InsertionLayers"];
			if (val == null)
				throw new ArgumentException("layer");

			return (bool) val;
		}

		/// <summary>
		/// Gets whether the layer has the Snap attribute.
		/// </summary>
		///<param name="layer">The layer.</param>
		public static bool HasSnap(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			return layer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.SnapLayers");
		}

		/// <summary>
		/// Sets whether the layer can be snapped to.
		/// </summary>
		public static void SetSnap(IMapLayer layer, bool snappable)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.SnapLayers"] = snappable;
		}

		/// <summary>
		/// If the layer has the Snap attribute returns whether the layer can be snapped to.
		/// </summary>
		public static bool GetSnap(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			object val = layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.SnapLayers"];
			if (val == null)
				throw new ArgumentException("layer");

			return (bool) val;
		}

		/// <summary>
		/// Gets whether the layer has the InfoTip attribute.
		/// </summary>
		///<param name="layer">The layer.</param>
		public static bool HasInfoTip(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			return layer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.InfoTipLayers");
		}

		/// <summary>
		/// Sets whether the layer can be included in an info command.
		/// </summary>
		public static void SetInfoTip(IMapLayer layer, bool infoTip)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.InfoTipLayers"] = infoTip;
		}

		/// <summary>
		/// If the layer has the InfoTip attribute returns whether the layer can be included in an info command.
		/// </summary>
		public static bool GetInfoTip(IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");

			object val = layer.CustomProperties["TeltaTro.Tools.MapToolsDefault.InfoTipLayers"];
			if (val == null)
				throw new ArgumentException("layer");

			return (bool) val;
		}

		/// <summary>
		/// Private so the class is used only through its static methods.
		/// </summary>
		private LayerHelper()
		{}
	}
}
