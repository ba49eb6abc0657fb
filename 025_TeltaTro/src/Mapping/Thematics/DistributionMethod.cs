namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines how the data are distributed across the ranges of a thematic.
	/// </summary>
	public enum DistributionMethod
	{
		/// <summary>Distribute data per user-defined values in the Breaks collection.</summary>
		CustomRanges = 0,
		
		/// <summary>Distribute data so that there are approximately equal numbers of features in each range.</summary>
		EqualCountPerRange = 1,
		
		/// <summary>Distribute data so that the breaks in the data occur approximately equally spaced from one range to the next.</summary>
		EqualRangeSize = 2, 
		
		/// <summary>Calculate the breaks between ranges based on clustering of data values. This method will derive range values automatically.</summary>
		NaturalBreak = 3,  
		
		/// <summary>Calculate the breaks between ranges to minimize the spread within the range and maximize the spread outside the range. This method will derive range values automatically.</summary>
		StandardDeviation = 4, 
		
		/// <summary>Distribute data based on an ordinary best-fit straight line algorithm. This method will derive range values automatically.</summary>
		BIQuantile = 5,
		// Names the desktop controls (006) use.
		EqualCount = EqualCountPerRange,
		EqualRange = EqualRangeSize,
		EqualRanges = EqualRangeSize,
		StdDev = StandardDeviation,
		BiQuantile = BIQuantile,
		// Names the script engine (061) uses.
		Quantile = BIQuantile
 
		
	}
}
