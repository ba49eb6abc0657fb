using System;



namespace TeltaTro.Browser
{
	public enum CacheType
	{
		None,

		/// <summary>
		/// Only the rows in RangeOfInterest are cached.
		/// </summary>
		RangeOfInterest,

		All
	}

	/// <summary>
	/// ICachedBrowserData is an IBrowserData that can cache data.
	/// </summary>
	public interface ICachedBrowserData : IBrowserData
	{
		/// <summary>
		/// Returns the IBrowserData which the Cache creates a copy of.
		/// </summary>
		IBrowserData SourceData {get;}

		/// <summary>
		/// Get and set the type of cache.
		/// </summary>
		CacheType CacheType {set; get;}
		
		/// <summary>
		/// Drops cached rows so that later reads come from SourceData.
		/// </summary>
		void ClearCache();

		BrowserDataRange[] RangeOfInterest {set; get;}
		
		/// <summary>
		/// Raised before RangeOfInterest takes a new value; RangeOfInterestChanged follows after.
		/// </summary>
		event RangeOfInterestChangingEventHandler RangeOfInterestChanging;

		event EventHandler RangeOfInterestChanged;
	}

	public delegate void RangeOfInterestChangingEventHandler(object sender, RangeOfInterestChangingEventArgs e);
}
