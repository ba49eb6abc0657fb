using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using galnebex.ResX;

namespace TeltaTro.StyleResources
{
    public static class Identifier
    {
        private const string ImageBaseUri = "pack://application:,,,/TeltaTro.StyleResources;component/Images/";
        private const string IconIdFormat = "IC_{0}";
        private const int LargeIconSize = 24;
        private const int SmallIconSize = 16;
        private const string fcn_desc_format = "FCN_{0}_DESC";
        private const string fcn_paramtype_format = "FCN_{0}_PARAM_TYPE";
        private const string fcn_paramdef_format = "FCN_{0}_PARAM_DEF";
        private const string fcn_paramdefine_filter_format = "FCN_{0}_DEFINE_FILTER";

        /// <summary>
        /// Retrieves the function description of the FCN.
        /// </summary>
        /// <param name="fcn">The name of the FCN.</param>
        /// <returns>Function description of the FCN.</returns>
        public static string GetFcnDesc(string fcn)
        {
            string fcnDesc = null;
            try
            {
                // Leading and trailing '$' characters are removed and the name is upper-cased, so
                // "$abc" and "abc$" both give the key "FCN_ABC_DESC".
                string entryName = fcn.Trim(new char[] { '$' }).ToUpper();
                string key = string.Format(fcn_desc_format, entryName);
                fcnDesc = Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
            }
            catch
            {
                fcnDesc = null;
            }
            return fcnDesc;
        }

        /// <summary>
        /// Retrieves the parameter type of the FCN.
        /// </summary>
        /// <param name="fcn">The name of the FCN.</param>
        /// <returns>The parameter type of the FCN.</returns>
        public static string GetFcnParamType(string fcn)
        {
            string fcnParamType = null;
            try
            {
                // Uses the same normalization as GetFcnDesc, so all the keys for one FCN differ
                // only in their suffix.
                string entryName = fcn.Trim(new char[] { '$' }).ToUpper();
                string key = string.Format(fcn_paramtype_format, entryName);
                fcnParamType = Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
            }
            catch
            {
                fcnParamType = null;
            }
            return fcnParamType;
        }

        /// <summary>
        /// Retrieves the parameter definition of the FCN.
        /// </summary>
        /// <param name="fcn">The name of the FCN.</param>
        /// <returns>The parameter definition of the FCN.</returns>
        public static string GetFcnParamDef(string fcn)
        {
            string fcnParamDef = null;
            try
            {
                // Uses the same normalization, and the key for "$abc" is "FCN_ABC_PARAM_DEF".
                string entryName = fcn.Trim(new char[] { '$' }).ToUpper();
                string key = string.Format(fcn_paramdef_format, entryName);
                fcnParamDef = Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
            }
            catch
            {
                fcnParamDef = null;
            }
            return fcnParamDef;
        }

        /// <summary>
        /// This method is to retrieve the filter of the file opening dialog box for specific FCN.
        /// </summary>
        /// <param name="fcn">The name of the FCN.</param>
        /// <returns>The dialog box filter.</returns>
        public static string GetFcnDefineFilter(string fcn)
        {
            string fcnParamDefineFilter = null;
            try
            {
                // Uses the same normalization, and the key for "$abc" is "FCN_ABC_DEFINE_FILTER".
                string entryName = fcn.Trim(new char[] { '$' }).ToUpper();
                string key = string.Format(fcn_paramdefine_filter_format, entryName);
                fcnParamDefineFilter = Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
            }
            catch
            {
                fcnParamDefineFilter = null;
            }
            return fcnParamDefineFilter;
        }

        private static string GetIconUrl(int iconId)
        {
            // -1 means no icon, and no resource lookup is made for it.
            if (iconId == -1)
            {
                return null;
            }

            // For example, the icon id 7 gives the key "IC_7".
            string key = string.Format(IconIdFormat, iconId);
            return Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
        }

        public static Uri GetLargeIconUrl(this int iconId)
        {
            // The resource value is a format string whose {0} is the pixel size, so the same entry
            // is used for both icon sizes.
            string iconUrl = GetIconUrl(iconId);
            if (iconUrl != null)
            {
                // The formatted name is appended to the pack URI of the Images folder, and a value
                // with no {0} gives the same file at both sizes.
                return new Uri(
                    ImageBaseUri + String.Format(iconUrl, LargeIconSize),
                    UriKind.RelativeOrAbsolute);
            }
            return null;
        }

        public static Uri GetSmallIconUrl(this int iconId)
        {
            string iconUrl = GetIconUrl(iconId);
            if (iconUrl != null)
            {
                return new Uri(
                    ImageBaseUri + String.Format(iconUrl, SmallIconSize),
                    UriKind.RelativeOrAbsolute);
            }
            return null;
        }

        public static BitmapImage GetLargeIcon(this int iconId)
        {
            // The fcn may not have an associated icon
            Uri iconUri = GetLargeIconUrl(iconId);
            if(iconUri == null)
            {
                return null;
            }

            try
            {
                // GetResourceStream returns null when there is no resource at this URI, and that
                // case is treated as having no icon.
                StreamResourceInfo streamInfo = Application.GetResourceStream(iconUri);
                if (streamInfo == null)
                {
                    return null;  // There are no icons for this FCN
                }

                BitmapImage image = new BitmapImage();
                image.BeginInit();
                // The stream is assigned between BeginInit and EndInit, so the image reads its
                // data when initialization ends.
                image.StreamSource = streamInfo.Stream;
                image.EndInit();
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static BitmapImage GetSmallIcon(this int iconId)
        {
            // The fcn may not have an associated icon
            Uri iconUri = GetSmallIconUrl(iconId);
            if (iconUri == null)
            {
                return null;
            }

            try
            {
                // Works the same way as GetLargeIcon but at 16 pixels, and a missing resource
                // gives null.
                StreamResourceInfo streamInfo = Application.GetResourceStream(iconUri);
                if (streamInfo == null)
                {
                    return null;  // There are no icons for this FCN
                }

                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = streamInfo.Stream;
                image.EndInit();
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
