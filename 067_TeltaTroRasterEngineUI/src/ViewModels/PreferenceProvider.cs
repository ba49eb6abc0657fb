/*
 * Exposes user preferences through static members, reading from two stores:
 * PreferenceManager.GetPreferences() supplies the display and window settings, and
 * RasterConfig.GetUserPreferences() supplies the processing, sun-shading and analysis settings.
 * Every getter fetches the store again on each access, so the class caches no values and always
 * reflects the current settings. Init hands GetDecimalPrecisionPreference to four property-grid
 * type converters as a delegate, so they read precision at formatting time.
 * SetTabFilePreferenceForOutput is the one member that writes: it evaluates a command and stores
 * the outcome back through RasterConfig.SetUserPreferences.
 */
using System;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.OM;
using Preferences = TeltaTro.RasterEngine.UI.Preferences.Preferences;
using DecimalTypeConverter = TeltaTro.RasterEngine.UI.PropertyGrid.DecimalTypeConverter;
using DoubleTypeConverter = TeltaTro.RasterEngine.UI.PropertyGrid.DoubleTypeConverter;
using FloatTypeConverter = TeltaTro.RasterEngine.UI.PropertyGrid.FloatTypeConverter;
using DecimalNullTypeConverter = TeltaTro.RasterEngine.UI.PropertyGrid.DecimalNullTypeConverter;
using TeltaTro.RasterEngine.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class PreferenceProvider
    {
        #region Pub Prop

        public static WindowMode WindowMode
        {
            get { return PreferenceManager.GetPreferences().Windows.WindowMode; }
        }

        public static bool IsAutoApplyEnabled
        {
            get
            {
                return PreferenceManager.GetPreferences().Display.AutoApplyChanges;
            }
        }

        public static bool ShowBandUnitEnabled
        {
            get
            {
                return PreferenceManager.GetPreferences().Display.ShowBandUnit;
            }
        }

        public static bool ShowColorNameEnabled
        {
            get
            {
                return PreferenceManager.GetPreferences().Display.ShowColorName;
            }
        }

        public static bool IsPreserveMapScale
        {
            get
            {
                return PreferenceManager.GetPreferences().Windows.PreserveScale;
            }
        }

        /// <summary>
        /// Builds the default hill shade from the sun-shade settings. Angle maps to Azimuth and
        /// Elevation maps to Inclination.
        /// </summary>
        public static HillShade DefaultHillShadeInfo
        {
            get
            {
                // This stays null when sun shading is disabled, so callers must handle a null
                // result. The nested HighlightInfo is likewise null when the sun highlight is
                // disabled.
                HillShade defaultHillshadeInfo = null;
                SunShade sunshadeInfo = RasterConfig.GetUserPreferences().Handler.SunShade;
                if (sunshadeInfo.Enable)
                {
                    defaultHillshadeInfo = new HillShade
                                                  {
                                                      Azimuth = sunshadeInfo.Angle,
                                                      Inclination = sunshadeInfo.Elevation,
                                                      IsHillShadeEnabled = true,
                                                      Intensity = sunshadeInfo.Intensity,
                                                      Saturation = sunshadeInfo.Saturation,
                                                      Shadow = sunshadeInfo.Shadow,
                                                      HighlightInfo = sunshadeInfo.SunHighlight.Enable ? new Highlight { Azimuth = sunshadeInfo.SunHighlight.Angle, Inclination = sunshadeInfo.SunHighlight.Elevation, Intensity = sunshadeInfo.SunHighlight.Intensity, IsHighlightEnabled = true } : null
                                                  };
                }

                return defaultHillshadeInfo;
            }
        }

        public static bool RunTaskInSequentialMode
        {
            get { return PreferenceManager.GetPreferences().Display.TaskManagerSequentialMode; }
        }

        #endregion

        #region Pub Methods

        /// <summary>
        /// Call this before the converters format any value. The method group is passed rather than
        /// its result, so each converter call sees the preference values current at that moment.
        /// </summary>
        public static void Init()
        {
            DoubleTypeConverter.DecimalPrecision = GetDecimalPrecisionPreference;
            DecimalTypeConverter.DecimalPrecision = GetDecimalPrecisionPreference;
            FloatTypeConverter.DecimalPrecision = GetDecimalPrecisionPreference;
            DecimalNullTypeConverter.DecimalPrecision = GetDecimalPrecisionPreference;
        }

        /// <summary>
        /// Item1 is RestrictDecimals and Item2 is DecimalPrecision. The precision is returned even
        /// when restriction is off, so each consumer must check Item1 before it applies Item2.
        /// </summary>
        public static Tuple<bool, int> GetDecimalPrecisionPreference()
        {
            var preferences = PreferenceManager.GetPreferences();
            var decimalPrecision = preferences.Windows.DecimalPrecision;
            return new Tuple<bool, int>(preferences.Windows.RestrictDecimals, decimalPrecision);
        }

        public static RasterCompressionType GetCompressionType(RasterFieldType fieldType)
        {
            var preferences = RasterConfig.GetUserPreferences();
            var continuousSelection = preferences.Processing.Creation.Continuous.CompressionType;
            var imageSelection = preferences.Processing.Creation.Image.CompressionType;

            // Continuous, Boolean and ObjectIndices fields share the continuous creation setting,
            // and Imagery uses the image setting. Any other field type gets -1 cast to the enum,
            // which callers can test for.
            switch (fieldType)
            {
                case RasterFieldType.Continuous:
                case RasterFieldType.Boolean:
                case RasterFieldType.ObjectIndices:
                    return continuousSelection;
                case RasterFieldType.Imagery:
                    return imageSelection;
                default:
                    return (RasterCompressionType)(-1);
            }
        }

        public static int GetCompressionLevel(RasterFieldType fieldType)
        {
            var preferences = RasterConfig.GetUserPreferences();
            var continuousSelection = preferences.Processing.Creation.Continuous.CompressionLevel;
            var imageSelection = preferences.Processing.Creation.Image.CompressionLevel;

            // The mapping matches GetCompressionType, but an unmatched field type yields level 0.
            switch (fieldType)
            {
                case RasterFieldType.Continuous:
                case RasterFieldType.Boolean:
                case RasterFieldType.ObjectIndices:
                    return continuousSelection;
                case RasterFieldType.Imagery:
                    return imageSelection;
                default:
                    return 0;
            }
        }

        public static GriddingPreference GetGriddingPreference()
        {
            return PreferenceManager.GetPreferences().GriddingPreference;
        }

        /// <summary>
        /// Returns the number format based on the RestrictDecimals and DecimalPrecision preferences.
        /// Without RestrictDecimals, 13 decimals are used.
        /// </summary>
        public static string DecimalNumberFormat
        {
            get
            {
                // The prefix "{0:0." is added only before the first '#'. For example, precision 3
                // gives "{0:0.###}", while precision 0 (or a negative value) skips the loop and
                // gives "{0:0}". When restriction is off, the format always carries 13 optional
                // digits.
                var decString = "";
                var preferences = PreferenceManager.GetPreferences();
                int threshold = preferences.Windows.DecimalPrecision;
                if (preferences.Windows.RestrictDecimals == false) threshold = 13;
                for (int i = 0; i < threshold; i++)
                {
                    if (decString.Length == 0)
                    {
                        decString = "{0:0.";
                    }
                    decString += "#";
                }
                return (decString.Length == 0 ? "{0:0" : decString) + "}";
            }
        }

        /// <summary>
        /// Returns the quoted number format string for MapBasic based on the RestrictDecimals and DecimalPrecision preferences.
        /// Without RestrictDecimals, 13 decimals are used.
        /// </summary>
        public static string DecimalFormatForMapBasic()
        {
            // The result keeps a leading '.' even when no '#' follows, so precision 2 yields ".##"
            // and precision 0 yields ".". Both are wrapped in double quotes so the format can be
            // spliced directly into a command string.
            var decString = ".";
            var preferences = PreferenceManager.GetPreferences();
            var threshold = preferences.Windows.DecimalPrecision;
            if (preferences.Windows.RestrictDecimals == false) threshold = 13;
            for (int i = 0; i < threshold; i++)
            {
                decString += "#";
            }
            decString = "\"" + decString + "\"";
            return decString;
        }

        public static void SetTabFilePreferenceForOutput()
        {
            // The command result arrives as a string and is parsed below.
            var tab_IntValue = MiMapBasicUtility.EvalMapBasicCommand(@"GetPreference(0,33)");
            int tabFileFormat = 0;
            var tabDriver2 = false;

            // When parsing fails, tabFileFormat stays 0 and the flag below ends up false. The
            // exception is swallowed, so this method does not throw on unparsable output.
            try
            {
                tabFileFormat = int.Parse(tab_IntValue);
            }
            catch (Exception)
            {

            }

            // The value 14 is the only one that turns the flag on.
            if (tabFileFormat == 14)
            {
                tabDriver2 = true;
            }

            // The whole preferences object is written back after only the ExtendedTABSupport flag
            // has been changed.
            var userPreferences = RasterConfig.GetUserPreferences();
            userPreferences.Analysis.ExtendedTABSupport = tabDriver2;
            RasterConfig.SetUserPreferences(userPreferences);
        }

        #endregion
    }
}
