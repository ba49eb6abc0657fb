namespace TeltaTro.Mapping
{
	/// <summary>Defines an object that behaves like a layer.</summary>
	public interface IMapLayer : IVisibilityConstraint
	{
		/// <summary>Name of the layer.</summary>
		string Name {get; set;}

		/// <summary>A user-definable name that identifies this table.</summary>
		string Alias {get; set;}
		
		/// <summary>Gets the parent layers object that contains this layer.</summary>
		LayersBase Parent {get;}

		/// <summary>Gets the map that this layer belongs to.</summary>
		Map Map {get;}

		/// <summary>Gets the type of layer.</summary>
		LayerType Type{get; }
	
		/// <summary>
		/// Specifies whether the layer is visible (that is, included in drawing) when the map is drawn.
		/// </summary>
		bool IsVisible { get; }

		/// <summary>
		/// Gets or sets a layer's volatility hint. This setting defines the characteristics
		/// of the layer and, thus, influences the strategy for drawing and caching that the
		/// layer implements at draw time.
		/// </summary>
		LayerVolatilityHint VolatilityHint  {get; set;}
	
		/// <summary>
		/// Returns the layer that overrides the given property, such as the VisibilityDefaults
		/// override layer. OverriddenLayerProperties is a flags type, so a combination can be
		/// passed.
		/// </summary>
		IMapLayer GetOverridingLayer(OverriddenLayerProperties property);

		/// <summary>
		/// User-defined properties attached to the layer.
		/// </summary>
		TeltaTro.Engine.CustomProperties CustomProperties {get; set;}

		/// <summary>
		/// Marks the layer's pre-rendered image (if the layer has a cache) invalid without dropping the cached image. The cache will update and will become valid on the next Paint event.
		/// </summary>
		/// <remarks>Only implemented for dynamic groups.</remarks>
		void Invalidate();

		/// <summary>
		/// Marks the area of the layer's pre-rendered image (if the layer has a cache) invalid without dropping the cached image. The cache will update and will become valid on the next Paint event.
		/// </summary>
		/// <param name="rectangle">Area to invalidate.</param>
		/// <remarks>Only implemented for dynamic groups.</remarks>
		void Invalidate(System.Drawing.Rectangle rectangle);

		/// <summary>
		/// Raised when the layer has changed.
		/// </summary>
		event System.EventHandler Changed;
	}
}
