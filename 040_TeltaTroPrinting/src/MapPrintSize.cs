namespace TeltaTro.Printing
{
	/// <summary>
	/// Zero = map size
	/// One = fit page
	/// Two = fill page
	/// </summary>
    public enum MapPrintSize
    {
        /// <summary>
        /// MapSize keeps the on-screen physical size; it is not the default.
        /// </summary>
        MapSize,
        FitPage,
        FillPage
    };
}
