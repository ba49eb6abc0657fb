using TeltaTro.Mapping;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Saves the themes and style overrides of a layer to a file, and applies those of a file to a
	/// layer (the layer control's export and import of theme styles).
	/// </summary>
	public class ExportImportThemeStyle
	{
		/// <exception cref="PersistThemeStyleException">The layer or file name is missing, or the styles cannot be written.</exception>
		public void Export(string fileName, IMapLayer layer)
		{
			new WorkSpacePersistence().ExportLayerThemeStyle(fileName, layer);
		}

		/// <exception cref="PersistThemeStyleException">The layer or file name is missing, or the file holds no styles.</exception>
		public void Import(string fileName, IMapLayer layer)
		{
			new WorkSpacePersistence().ImportLayerThemeStyle(fileName, layer);
		}
	}
}
