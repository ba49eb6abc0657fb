using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    /// <summary>
    /// A drop-down of files (key: path, value: display name) that can also be browsed for: the
    /// view's browse dialog uses <see cref="DialogCaption"/> and offers the files of
    /// <see cref="ExtensionList"/>.
    /// </summary>
    public class BrowseableDropDownVm : DropDownVm<KeyValuePair<string, string>>
    {
        public string DialogCaption { get; set; }

        public List<FileExtensions> ExtensionList { get; set; }
    }
}
