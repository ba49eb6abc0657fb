/*
 * Keeps fixed parameter-name strings for interpolator settings and wraps a native interpolator
 * that is created from a format string.
 */
namespace TeltaTro.InterpolatorWrapper
{
	internal class Params
	{
		static public string szExponent = "EXPONENT";
		static public string szSearchRadius = "SEARCH RADIUS";
		static public string szMinPoints = "MIN POINTS";
		static public string szMaxPoints = "MAX POINTS";
		static public string szGridHeight = "GRID HEIGHT";
		static public string szGridWidth = "GRID WIDTH";
		static public string szCellSize = "CELL SIZE";
		static public string szBorder = "BORDER";
		static public string szAggregationMethod = "AGGREGATION METHOD";
		static public string szReadOnly = "READ ONLY";
	}

	public class mInterpolator
	{
		protected unsafe CMIInterpolatorInterface* m_pInterpolator;
		
		public unsafe mInterpolator(string strFormat)
		{
			// InterpolatorModule.CreateInterpolator builds the native object from the given
			// format, and derived classes reach it through the protected field.
			m_pInterpolator = InterpolatorModule.CreateInterpolator(strFormat);
		}
	}	
}
