namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// <para>Defines the effect to be applied to chart objects when they are drawn on the map.</para>
	/// </summary>
	public enum ChartEffectType
	{
		/// <summary>
		/// <para>Apply no additional effect to map objects.</para>
		/// </summary>
		None = 0, 

		/// <summary>
		/// <para>Draw map objects flat, with square corners.</para>
		/// </summary>
		Flat = 1,

		/// <summary>
		/// <para>Draw map objects as column chart items, with three-dimensional, beveled effectsand round borders.</para>
		/// </summary>
		As3D = 2
	
	}
}
