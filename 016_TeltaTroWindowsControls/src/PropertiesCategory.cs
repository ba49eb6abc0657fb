namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Category identifiers of features within a PropertiesControl
	/// </summary>
	public enum PropertiesCategory
	{
		/// <summary>
		/// Values start at 1 and are explicit, so zero matches no category; the numbers identify
		/// categories and should not be renumbered.
		/// </summary>
		Visibility = 1, Style = 2, Position = 3, Information = 4,
		Options = 5, Properties = 6, CoordSys = 7, Text = 8,
		Expression = 9, Extents = 10, View = 11, Rules = 12, Theme = 13,
		Labels = 14, Table = 15, Data = 16, Metadata = 17, About = 18,
		Projection = 19, Tools = 20, Editing = 21, Drawing = 22,
		/// <summary>
		/// Add new categories after this one with the next free value.
		/// </summary>
		AutoLabel = 23, Custom = 24, Reprojection = 25, Hillshade = 26,
		// The categories of the property pages of 006.
		None = 0, Display = 27, Advanced = 28, Labeling = 29, Tool = 30, Map = 31, MapGeneral = 32,
		SelectionProperties = 33, FeatureStyleModifierTheme = 34, GraticuleLayer = 35,
		GraticuleGridLayerExtentsControl = 36, LineSpacing = 37, LineLabelProperties = 38
	}

}
