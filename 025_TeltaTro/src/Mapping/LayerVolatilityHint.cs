namespace TeltaTro.Mapping
{
	/// <summary>
	/// Defines a layer's volatility hint. This setting defines the characteristics
	/// of the layer and, thus, influences the strategy for drawing and caching that
	/// the layer implements at draw time.
	/// </summary>
	public enum LayerVolatilityHint
	{
		/// <summary>
		/// Hint for a layer that changes often.
		/// </summary>
		Animate = 0,
		/// <summary>
		/// Hint that the layer's drawing may be cached.
		/// </summary>
		CacheIfPossible = 1,
		/// <summary>
		/// Default drawing and caching.
		/// </summary>
		Normal = 2
	}
}
