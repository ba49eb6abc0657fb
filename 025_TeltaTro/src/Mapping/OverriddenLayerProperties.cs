namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumeration of the layer properties that can be overriden by the
	/// Layers.VisibilityDefaults override layer.</para>
	/// </summary>
	[System.Flags]
	public enum OverriddenLayerProperties
	{
		/// <summary><para>No layer properties are overriden.</para></summary>
		None = 0,

		/// <summary><para>The enabled property is overriden.</para></summary>
		Enabled = 0x01,

		/// <summary><para>The visible range property is overriden.</para></summary>
		VisibleRange = 0x02,

		/// <summary><para>The volatility hint is overriden.</para></summary>
		VolatilityHint = 0x04,

		/// <summary><para>All layer properties are overriden.</para></summary>
		All = (Enabled | VisibleRange | VolatilityHint)
	}
}
