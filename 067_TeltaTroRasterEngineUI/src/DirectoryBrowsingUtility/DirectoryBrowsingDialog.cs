using System.Windows.Forms;

namespace TeltaTro.RasterEngine.UI.DirectoryBrowsingUtility
{
    /// <summary>
    /// Lets the user pick a folder; FileName is the folder chosen.
    /// </summary>
    public class DirectoryBrowsingDialog
    {
        private string _initialFolder;

        public string Title { get; set; }

        public bool ShowPlacesList { get; set; }

        public bool DereferenceLinks { get; set; }

        public string FileName { get; private set; }

        /// <summary>
        /// Sets the file filters the folder is browsed for and the folder to start in.
        /// </summary>
        public void Init(string[] filters, string initialFolder)
        {
            _initialFolder = initialFolder;
        }

        public bool? ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = Title;
                dialog.SelectedPath = _initialFolder;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
