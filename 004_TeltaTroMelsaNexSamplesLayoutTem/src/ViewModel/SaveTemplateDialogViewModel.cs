using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using TeltaTro.Types;
using Resource = TeltaTro.MelsaNex.Samples.LayoutTemplate.Properties.Resource;

namespace TeltaTro.MelsaNex.Samples.LayoutTemplate.ViewModel
{
    /// <summary>
    /// What the save dialog asks: the template's name and description, and where it goes (a
    /// gallery, or a zip file). The file names follow from the name and the gallery.
    /// </summary>
    public class SaveTemplateDialogViewModel : INotifyPropertyChanged
    {
        public const string TemplateFileExtension = ".lay";

        private readonly ITeltaTroPro _application;
        private string _name;
        private string _fileName;
        private string _selectedSaveOption;

        /// <param name="canExport">Whether exporting as a zip file is one of the options.</param>
        public SaveTemplateDialogViewModel(ITeltaTroPro application, bool canExport)
        {
            _application = application;
            SaveOptions = new List<string> { Resource.Template_SaveOption_User, Resource.Template_SaveOption_Shared };
            if (canExport)
            {
                SaveOptions.Add(Resource.Template_SaveOption_ExportAsZipFile);
            }
            _selectedSaveOption = SaveOptions[0];
        }

        public List<string> SaveOptions { get; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                FileName = string.Concat((value ?? string.Empty).Trim().Where(c => !Path.GetInvalidFileNameChars().Contains(c) && c != '\\' && c != '/'));
                OnPropertyChanged();
            }
        }

        public string Description { get; set; }

        /// <summary>
        /// The option chosen; none keeps the first.
        /// </summary>
        public string SelectedSaveOption
        {
            get { return _selectedSaveOption; }
            set
            {
                _selectedSaveOption = value ?? SaveOptions[0];
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The gallery of the option chosen.
        /// </summary>
        public TemplateType SelectedSaveOptionType()
        {
            return SelectedSaveOption == Resource.Template_SaveOption_Shared ? TemplateType.Shared : TemplateType.User;
        }

        /// <summary>
        /// The template's file name without extension (the name, less what a file name cannot hold).
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; OnPropertyChanged(); }
        }

        public string FileNameWithExtension
        {
            get { return FileName + TemplateFileExtension; }
        }

        /// <summary>
        /// The template's folder in the gallery (its images, thumbnail and custom frames).
        /// </summary>
        public string TemplateFolderPath
        {
            get { return Path.Combine(LayoutTemplateFileManager.Instance.TemplateTypeToFolderPath(SelectedSaveOptionType()), FileName); }
        }

        /// <summary>
        /// The template's script in the gallery.
        /// </summary>
        public string FullFilePath
        {
            get { return Path.Combine(LayoutTemplateFileManager.Instance.TemplateTypeToFolderPath(SelectedSaveOptionType()), FileNameWithExtension); }
        }

        /// <summary>
        /// Set when the dialog is closed with OK.
        /// </summary>
        public bool IsOk { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
