/*
 * Maps between the display names of the data transform methods, short lowercase keys and
 * DataTransformMethodType values.
 */
using System;
using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
	public class DataTransformMethods
	{                        
        /// <summary>
        /// The list order matters: GetMatchingIndex returns positions in it, so position 1 must
        /// stay "Logarithmic".
        /// </summary>
        public static ObservableCollection<string> DataTransformTypes;

	    static DataTransformMethods()
	    {
	        DataTransformTypes = new ObservableCollection<string>();
            DataTransformTypes.Add("Linear Stretch");
            DataTransformTypes.Add("Logarithmic");
            DataTransformTypes.Add("Histogram Equalization");
            DataTransformTypes.Add("Custom");
	    }

        /// <summary>
        /// Matching is case-insensitive through ToLower, so "LOG" gives 1. Any unknown key falls
        /// back to 0, the linear entry, and a null source throws.
        /// </summary>
        public static int GetMatchingIndex(string source)
        {
            if (source.ToLower().Equals("linear"))
                return 0;
            else if (source.ToLower().Equals("log"))
                return 1;
            else if (source.ToLower().Equals("histogram"))
                return 2;

            else if (source.ToLower().Equals("custom"))
                return 3;
            return 0;
        }

        /// <summary>
        /// Needs the exact, case-sensitive display text. Anything else, null included, falls to the
        /// default and yields Linear.
        /// </summary>
        public static DataTransformMethodType GetDataTransform(string displayString)
        {
            switch (displayString)
            {
                case "Linear Stretch":
                    return DataTransformMethodType.Linear;
                case "Logarithmic":
                    return DataTransformMethodType.Log;
                case "Histogram Equalization":
                    return DataTransformMethodType.Histogram;
                case "Custom":
                    return DataTransformMethodType.Custom;
                default:
                    return DataTransformMethodType.Linear;
            }
        }
     	}
}
