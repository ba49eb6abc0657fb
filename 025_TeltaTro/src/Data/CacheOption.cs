namespace TeltaTro.Data
{
	/// <summary>
	/// <para>This enum is deprecated.  <b>Use of this enum is not supported.</b></para>
	/// 
	/// Options for caching data source information.
	/// </summary>
	/// <remarks>
	/// View Cache Options (radio buttons):
	/// <list type ="bullet">
	/// <item>On Demand (Default) - Download only missing columns when additional data is needed
	/// </item>
	/// <item>All - Download all available columns
	/// </item>
	/// <item>Choose - Specify them in an input dialog (My Columns button)
	/// </item>
	/// </list>
	/// </remarks>

	public enum CacheOption
	{
		/// <summary> 
		/// Turn OFF data option. Expression and pseudo columns are not be cached.
		/// </summary>
		Off, 
		/// <summary> 
		/// Turn ON data option. Expression and pseudo columns are cached.
		/// </summary>
		On, 
		/// <summary> 
		/// Replicate ALL data option for current database tables.
		/// </summary>
		All, 
		/// <summary> 
		/// Replicate data option that allows the user to select the columns to cache.
		/// </summary>
		User 
	}
}
