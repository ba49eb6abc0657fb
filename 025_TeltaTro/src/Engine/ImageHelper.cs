using System;
using System.IO;
using System.Web;
using System.Web.Caching;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Keeps rendered images in the ASP.NET cache for the web controls and builds the URLs that
	/// WebSessionActivator answers from that cache.
	/// </summary>
	public static class ImageHelper
	{
		public static string GetUniqueID()
		{
			return Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// Caches the stream under the id for the given number of minutes.
		/// </summary>
		public static void SetImageToCache(string imageID, Stream image, int minutes)
		{
			HttpContext.Current.Cache.Insert(imageID, image, null, DateTime.Now.AddMinutes(minutes), Cache.NoSlidingExpiration);
		}

		public static string GetImageURL(string imageID)
		{
			return WebSessionActivator.ImageHelperPath + "?" + WebSessionActivator.StreamIDParameter + "=" + HttpUtility.UrlEncode(imageID);
		}

		/// <summary>
		/// The format is the image subtype the response is sent as, e.g. "gif" gives image/gif.
		/// </summary>
		public static string GetImageURL(string imageID, string format)
		{
			return GetImageURL(imageID) + "&" + WebSessionActivator.FormatParameter + "=" + HttpUtility.UrlEncode(format);
		}
	}
}
