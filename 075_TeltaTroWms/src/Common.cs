using System;
using System.Security;
using System.Collections.Generic;

namespace TeltaTro.Wms
{
    #region classes
    /// <summary>
    /// Place for fields and methods which are common between several classes in the WMS package. Most significant is GetVersion method, which helps
    /// to determine WMS version for specified string.
    /// </summary>
   public class Common
   {
      /// <summary>
      /// Evaluates WMS version string to the DefaultWmsExceptionType as represented by the WMSExceptions class
      /// </summary>
      /// <param name="version">String version of the WMS Capabilities Request type for which to get the Exception Type</param>
      /// <returns>WMSExceptions.Version130 or WMSExceptions.Version100 or WMSExceptions.Version110 depending on what it determines the default to be</returns>
      public static string DefaultWmsExceptionType(string version)
      {
         // An unparseable or null string counts as Version110 here. A version between 1.1 and 1.3,
         // such as 1.1.1, gets the 1.1.0 format.
         if (GetVersion(version) >= SupportedVersions.Version130)
            return WMSExceptions.Version130;
         if (GetVersion(version) >= SupportedVersions.Version110)
            return WMSExceptions.Version110;
         return WMSExceptions.Version100;
      }

      /// <summary>
      /// Evaluates wms version number to request type of request connected with map.
      /// </summary>
		/// <param name="version">Version of the getmap request</param>
		/// <returns>Text identifying type</returns>
      public static string GetRequestTypeMap(Version version)
      {
         string requestType = null;
         // Version equality compares every component, so a value with fewer components than
         // Version100 does not match it. Every other version, including unsupported ones, gets the
         // later request names.
         if (version == SupportedVersions.Version100)
            requestType = "map";
         else
            requestType = "GetMap";
         return requestType;
      }

      /// <summary>
      /// Evaluates wms version number to request type of request connected with capabilities.
      /// </summary>
		/// <param name="version">Version of the getcapabilities request</param>
		/// <returns>Text identifying type</returns>
      public static string GetRequestTypeCapabilities(Version version)
      {
         string requestType = null;
         if (version == SupportedVersions.Version100)
            requestType = "capabilities";
         else
            requestType = "GetCapabilities";
         return requestType;
      }

      /// <summary>
      /// Evaluates WMS version number to version type.
      /// </summary>
		/// <param name="version">Version as Version</param>
		/// <returns>Text identifying type</returns>
      public static string GetVersionType(Version version)
      {
         string versionType = null;
         // Only Version100 uses WMTVER as the query key for the version parameter.
         if (version == SupportedVersions.Version100)
            versionType = "WMTVER";
         else
            versionType = "VERSION";
         return versionType;
      }

		/// <summary>
		/// Retrieves <see cref="Version"/> variable version for the specified string, falling back to the default
		/// version if the string cannot be parsed.
		/// </summary>
		/// <returns>Version</returns>
		public static Version GetVersion(string stringVersion)
		{
			Version ver;
			try
			{
				// Null throws ArgumentNullException, a subclass of ArgumentException, and too few
				// components also throw ArgumentException, so both fall back below. A component
				// above Int32.MaxValue throws OverflowException, which is not caught here.
				ver = new Version(stringVersion);
			}
			catch (ArgumentException)
			{

				// Returns a new instance rather than the shared SupportedVersions object.
				return (Version) SupportedVersions.Version110.Clone();  //Default to this version
			}
			catch (FormatException)
			{

				return (Version) SupportedVersions.Version110.Clone();
			}
			
			return ver;
		}

		/// <summary>
		/// Returns the highest compatible version of a WMS as a Version
		/// </summary>
		/// <returns>The highest version that this procedure supports</returns>
		public static Version GetHighestSupportedVersion()
		{
			return (Version) SupportedVersions.Version130.Clone();
		}

		/// <summary>
		/// Get a list of supported versions by WMS (not including for all)
		/// </summary>
		/// <returns>A list that represents all supported versions</returns>
		public static List<Version> GetSupportedVersions()
		{
			// This list omits Version100 and Version110, which the other methods here still map.
			return new List<Version>( 
				new Version[]
					{
						SupportedVersions.Version111,
						SupportedVersions.Version130
				   });
		}

	    /// <Summary>Swaps the two values given</Summary>
	    public static void Swap<T>(ref T first, ref T second) // this allows any type of variable to be swapped
	    {
	        T temp = first;

	        first = second;
	        second = temp;
	    }

	}


    #endregion

}
