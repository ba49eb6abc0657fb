namespace TeltaTro.Types.Data
{

    [MapBasicExclude]
    public enum MapPreserveInfo
    {
        /// <summary>
        /// Get the equivalent Map Scale of the map
        /// </summary>
        Scale = 0,

        /// <summary>
        /// There is no Position or Cartographic counterpart to MapDisplayInfo.
        /// </summary>
        Zoom = 1
    }
}
