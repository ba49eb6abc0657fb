using System;

namespace TeltaTro.StringResources
{
	/// <summary>
	/// StringURL class returns the String from resource files.
	/// </summary>
    public static class StringURL { 

            // String format constants for desktop
            private const string MI_STRING_FORMAT = "S_MI_{0}";               // for Native

            // String format constants for mobile
            private const string MB_STRING_FORMAT = "S_MB_{0}";               // for Native

            // String format constants for desktop dialogs
            private const string MI_DLG_STRING_FORMAT = "S_MI_DLG_{0}";       // for Native Dialogs
	    	
 
		#region public user methods
	    /// <summary>
	    /// This method gets the string from the native string resources.
	    /// </summary>
	    /// <param name="id">ID of the string resource MI_StringResources.S_MI_*</param>
	    /// <param name="applicationTypeCompilerDef">application type which is either desktop or mobile</param>
	    /// <returns>the string that the id points to</returns>
		public static String GetString(Int32 id, Int32 applicationTypeCompilerDef)
		{
            string str = null;
			try
			{
                // load from Teltatro String Resource Table
                if (applicationTypeCompilerDef == (int)ApplicationTypeCompilerDef.TeltaTroPro)
                {
                    // Only 0 selects the desktop table; every other value, including negatives,
                    // takes the mobile path with its desktop fallback.
                    str = Properties.Resources.ResourceManager.GetString(String.Format(MI_STRING_FORMAT, id));
                }
                else
                {
                    // Let's first check if we have the similar resource in MapXtreme String Catalog(S_MB)
                    str = Properties.Resources.ResourceManager.GetString(string.Format(MB_STRING_FORMAT, id));
                    // ResourceManager.GetString returns null when no entry has this name, so a
                    // missing mobile key (e.g. id 12 gives "S_MB_12") falls through to the desktop
                    // key "S_MI_12"; an empty mobile string counts as found and is returned as is.
                    if (null == str)
                    {
                        // String is not found,  now lets get it from the TeltaTro String Catalog (S_MI)
                        str = Properties.Resources.ResourceManager.GetString(string.Format(MI_STRING_FORMAT, id));
                    }
                }
			}
			catch
			{
				// Any lookup failure, such as a missing resource file, gives null just like a
				// missing entry, so callers must handle null and cannot tell the two apart.
				str = null;
			}
			return str;
		}

        /// <summary>
        /// This method gets the string from the desktop string resources.
        /// </summary>
        /// <param name="id">ID of the string resource MI_StringResources.S_MI_*</param>
        /// <returns>the string that the id points to</returns>
        public static String GetString(Int32 id)
        {
            return GetString(id, (int)ApplicationTypeCompilerDef.TeltaTroPro);
        }

        /// <summary>
        /// This method gets the string from the .NET dialog string resources.
        /// </summary>
        /// <param name="id">ID of the string resource MI_StringResources.S_MI_DLG_*</param>
        /// <returns>the string that the id points to</returns>
        public static String GetDialogString(Int32 id)
        {
            // Dialog ids have no mobile table or fallback.
            string str = null;
            try
            {
                // load from Teltatro String Resource Table
                str = Properties.Resources.ResourceManager.GetString(String.Format(MI_DLG_STRING_FORMAT, id));
            }
            catch
            {
                // Failures give null, the same as a missing "S_MI_DLG_" entry.
                str = null;
            }
            return str;
        }

		#endregion
    }
}
