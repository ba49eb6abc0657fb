/*
 * Holds one file-type or extension entry for a selectable list. IsSelected always stores the value
 * but raises a change notification only when ExtnType is Extension.
 */
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    public class FileTypeToExtension : NotifyPropertyBase
    {
		private bool isSelected;

		public FileTypeToExtensionEnum ExtnType { get; set; }

        public string FileType { get; set; }

        public string FileExtension { get; set; }

		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				isSelected = value;
				if (ExtnType == FileTypeToExtensionEnum.Extension)
                {
					NotifyPropertyChanged(nameof(IsSelected));
				}
			} 
		}
	}	
}
