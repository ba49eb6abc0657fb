#region Using directives

using System.Diagnostics.CodeAnalysis;

using TeltaTro.Tools;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
using TeltaTro.Mapping;
using TeltaTro.Engine;

#endregion

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// A general base class for tools
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Used as base class.")]
	public abstract class ToolCommandBase : CommandBase
	{
		/// <summary>
		/// The tool name
		/// </summary>
		protected string toolName;

		/// <summary>
		/// Tool commands start disabled, and each subclass decides when to enable itself.
		/// </summary>
		protected ToolCommandBase() : base(false, UndoStatus.None)
		{
		}

		/// <summary>
		/// Get the app's current tools
		/// </summary>
		protected MapTools GetTools()
		{
			// Returns null when the active view is not a feature viewer; callers must check for
			// this.
			MapTools tools = null;

			IFeatureViewerDocumentView featureView = WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;
			if (featureView != null)
			{
				tools = featureView.Tools;
			}

			return tools;
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			// Get the application
			MapTools tool = GetTools();

			// Set the tool to this tool command
			if (tool != null)
			{
				// Tools are chosen by name, so toolName must match a tool registered with
				// MapTools.
				tool.LeftButtonTool = toolName;
			}
		}

		/// <summary>
		/// Subscribe to Map Layers Added/Removed Events
		/// </summary>
		protected void SubscribeToMapCollectionEvents(Map map)
		{
			Layers layers = map.Layers;
			MapLayerEnumerator mapLayerEnumerator = layers.GetMapLayerEnumerator(new FilterByLayerType(LayerType.Group));

			foreach (IMapLayer layer in mapLayerEnumerator)
			{
				GroupLayer tempGL = layer as GroupLayer;
				if (tempGL != null)
				{
					tempGL.Added += LayerAddedHandler;
					tempGL.Removed += LayerRemovedHandler;
				}
			}
			map.Layers.Added += LayerAddedHandler;
			map.Layers.Removed += LayerRemovedHandler;
		}

		/// <summary>
		/// Unsubscribe from Map Layers Added/Removed events.
		/// </summary>
		protected void UnsubscribeFromMapCollectionEvents(Map map)
		{
			Layers layers = map.Layers;
			MapLayerEnumerator mapLayerEnumerator = layers.GetMapLayerEnumerator(new FilterByLayerType(LayerType.Group));

			foreach (IMapLayer layer in mapLayerEnumerator)
			{
				GroupLayer gl = layer as GroupLayer;
				if (gl != null)
				{
					gl.Added -= LayerAddedHandler;
					gl.Removed -= LayerRemovedHandler;
				}
			}
			map.Layers.Added -= LayerAddedHandler;
			map.Layers.Removed -= LayerRemovedHandler;
		}

		/// <summary>
		/// Default Layer Added Handler
		/// </summary>
		protected virtual void LayerAddedHandler(object sender, CollectionEventArgs e)
		{
		}
		/// <summary>
		/// Default Layer Removed Handler
		/// </summary>
		protected virtual void LayerRemovedHandler(object sender, CollectionEventArgs e)
		{
		}
	}
}
