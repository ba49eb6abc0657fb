namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumeration that determines the conditions under which all MapLayers 
	/// should be enabled/disabled.</para>
	/// </summary>
	public enum EnableLayers
	{
        ///<summary>All layers will be disabled.</summary>
        Disable = 0,
        ///<summary>All layers will be enabled.</summary>
        Enable = 1,
        ///<summary>All layers will be enabled/disabled based on the automatic 
        ///zoom-range based behavior.</summary>
        Default = 2
	}
	
}
