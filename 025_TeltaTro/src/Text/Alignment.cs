namespace TeltaTro.Text
{
	/// <summary>
	/// Possible label orientations with respect to a label's anchor point.
	/// </summary>
	public enum Alignment
	{
        /// <summary>
        /// Sets Alignment to CenterCenter.
        /// </summary>
        CenterCenter = 0,

        /// <summary>
        /// Sets Alignment to TopLeft.
        /// </summary>
        TopLeft = 1,
		
        /// <summary>
        /// Sets Alignment to TopCenter.
        /// </summary>
        TopCenter = 2,
		
        /// <summary>
        /// Sets Alignment to TopRight.
        /// </summary>
        TopRight = 3,
		
        /// <summary>
        /// Sets Alignment to CenterLeft.
        /// </summary>
        CenterLeft = 4,
		
        /// <summary>
        /// Sets Alignment to CenterRight.
        /// </summary>
        CenterRight = 5,
		
        /// <summary>
        /// Sets Alignment to BottomLeft.
        /// </summary>
        BottomLeft = 6,
		
        /// <summary>
        /// Sets Alignment to BottomCenter.
        /// </summary>
        BottomCenter = 7,
		
        /// <summary>
        /// Sets Alignment to BottomRight.
        /// </summary>
        BottomRight = 8,

        /// <summary>
        /// The relative positions that a script's Position clause gives (the script interpreter,
        /// 059), values of their own beyond the nine anchor alignments.
        /// </summary>
        Default = 9,
        Center = 10,
        Series = 11,
        Preceeding = 12,
        ProcessCenter = 13,
        ProcessSeries = 14,
        ProcessPreceeding = 15,
        SeriesCenter = 16,
        SeriesPreceeding = 17,

        // Names the script engine (061) uses.
        MiddleLeft = CenterLeft,
        MiddleCenter = CenterCenter,
        MiddleRight = CenterRight
	}
}
