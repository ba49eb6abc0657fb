namespace TeltaTro.Data
{
	/// <summary>
	/// Storage used for cached data.
	/// </summary>
	public enum CacheStorageType
	{
		/// <summary>
		/// Native table storage.
		/// </summary>
		Native = 0,
		/// <summary>
		/// In-memory table storage.
		/// </summary>
		MemTable = 1,
		/// <summary>
		/// GeoPackage storage.
		/// </summary>
		Geopackage = 2,
		/// <summary>
		/// In-memory GeoPackage storage.
		/// </summary>
		MemGeopackage = 3,
		/// <summary>
		/// Extended native table storage.
		/// </summary>
		NativeX = 4,
		/// <summary>
		/// In-memory extended native table storage.
		/// </summary>
		MemNativeX = 5
	}
}
