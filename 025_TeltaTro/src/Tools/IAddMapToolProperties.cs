using System;
using System.Runtime.Serialization;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using TeltaTro.Data;

namespace TeltaTro.Tools
{
	/// <summary>
	/// Common behavior that is specified for all Add* tool properties.
	/// </summary>
	public interface IAddMapToolProperties : ISerializable
	{
		/// <summary>
		/// <para>Gets/sets an IMapLayerFilter that determines the valid insertion layers for the tool.</para>
		/// </summary>
		/// <remarks><para>This property is only used when a user is creating new features (i.e. <see cref="Mode"/>=EditMode.AddNode).
		/// When selecting existing features the user may select existing features in any visible layer.  </para>
		/// <para>If this property is set then the application must use Layers to specify the layers that
		/// a user can select features in and may edit the features in. </para></remarks>
		IMapLayerFilter InsertionLayerFilter {get; set;}

		/// <summary>
		/// Gets/sets the CompositeStyle used when inserting features.
		/// </summary>
		CompositeStyle CompositeStyle {get; set;}

		/// <summary>
		/// When true only defaults may be set for all properties.
		/// </summary>
		bool HasDefaultAddMapToolProperties{get;}

		/// <summary>
		/// Gets/sets whether the tool (specifically for the underlying toolboxes), will use the <see cref="Mapping.IMapLayerFilter"/> for inserting features (i.e. <see cref="TeltaTro.Mapping.DefaultInsertionMapLayerFilter"/>) specified in Toolbox (i.e., <see cref="TeltaTro.Tools.ToolManager.ToolboxDefaultAddMapToolProperties"/>).
		/// </summary>
		/// <remarks>
		/// This property is set to false when explicitly setting a new InsertionLayerFilter.  Setting this property to true
		/// will adopt the Toolbox properties as defined within <see cref="TeltaTro.Tools.ToolManager.ToolboxDefaultAddMapToolProperties"/> and ignore the local setting.
		/// </remarks>
		bool UseDefaultInsertionLayerFilter{get; set; }

		/// <summary>
		/// Gets/sets whether the tool (specifically for the underlying toolboxes), will use the <see cref="TeltaTro.Styles.CompositeStyle"/> for inserting features (i.e. <see cref="TeltaTro.Tools.DefaultAddMapToolProperties.DefaultCompositeStyleProperty"/>) specified in Toolbox (i.e., <see cref="TeltaTro.Tools.ToolManager.ToolboxDefaultAddMapToolProperties"/>).
		/// </summary>
		/// <remarks>
		/// This property is set to false when explicitly setting a new CompositeStyle.  Setting this property to true
		/// will adopt the Toolbox properties as defined within <see cref="TeltaTro.Tools.ToolManager.ToolboxDefaultAddMapToolProperties"/> and ignore the local setting.
		/// </remarks>
		bool UseDefaultCompositeStyle {get; set; }

		/// <summary>
		/// A MapLayerFilterChangedEvent is triggered whenever this InsertionLayerFilter is changed.
		/// </summary>
		event MapLayerFilterChangedEventHandler InsertionLayerFilterChanged;

		/// <summary>
		/// A CompositeStyleChanged event is triggered whenever this CompositeStyle is changed.
		/// </summary>
		event EventHandler CompositeStyleChanged;

	}
}
