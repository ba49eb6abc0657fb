namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Specifies the tradeoff between speed and quality in rendering maps. 
	/// Speed increases as quality decreases.
	/// </summary>
	public enum RenderingPreference
	{
		/// <summary>
		/// System default renderer
		/// </summary>
		Default,
		/// <summary>
		/// Rendering in Speed emphasizes speed over quality when rendering maps.
		/// </summary>
		Speed, 
		/// <summary>
		/// Rendering in Quality emphasizes quality of rendered maps over speed.
		/// </summary>
		Quality
	}
}
