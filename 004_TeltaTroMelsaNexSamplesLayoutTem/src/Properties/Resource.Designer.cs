// The add-in's strings (Resource.resx beside this file).
using System.Globalization;
using System.Resources;

namespace TeltaTro.MelsaNex.Samples.LayoutTemplate.Properties
{
    internal static class Resource
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get { return _resourceManager ?? (_resourceManager = new ResourceManager("TeltaTro.MelsaNex.Samples.LayoutTemplate.Properties.Resource", typeof(Resource).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string MB_IDS_ADDIN_NAME { get { return ResourceManager.GetString("MB_IDS_ADDIN_NAME", Culture); } }
        internal static string ErrorMessage_UnableToSaveTemplate { get { return ResourceManager.GetString("ErrorMessage_UnableToSaveTemplate", Culture); } }
        internal static string ErrorMessage_DirectoryAlreadyExist { get { return ResourceManager.GetString("ErrorMessage_DirectoryAlreadyExist", Culture); } }
        internal static string TemplateZipFilter { get { return ResourceManager.GetString("TemplateZipFilter", Culture); } }
        internal static string TemplateExportDialogTitle { get { return ResourceManager.GetString("TemplateExportDialogTitle", Culture); } }
        internal static string TemplateGalleryShared_DeleteAccess_Error { get { return ResourceManager.GetString("TemplateGalleryShared_DeleteAccess_Error", Culture); } }
        internal static string SaveTemplate_Title { get { return ResourceManager.GetString("SaveTemplate_Title", Culture); } }
        internal static string SaveTemplate_TemplateAlreadyExistMessage { get { return ResourceManager.GetString("SaveTemplate_TemplateAlreadyExistMessage", Culture); } }
        internal static string SaveTemplate_NameLabel { get { return ResourceManager.GetString("SaveTemplate_NameLabel", Culture); } }
        internal static string SaveTemplate_DescriptionLabel { get { return ResourceManager.GetString("SaveTemplate_DescriptionLabel", Culture); } }
        internal static string SaveTemplate_SaveOptionLabel { get { return ResourceManager.GetString("SaveTemplate_SaveOptionLabel", Culture); } }
        internal static string Template_SaveOption_User { get { return ResourceManager.GetString("Template_SaveOption_User", Culture); } }
        internal static string Template_SaveOption_Shared { get { return ResourceManager.GetString("Template_SaveOption_Shared", Culture); } }
        internal static string Template_SaveOption_ExportAsZipFile { get { return ResourceManager.GetString("Template_SaveOption_ExportAsZipFile", Culture); } }
        internal static string Template_ApplicationVersion { get { return ResourceManager.GetString("Template_ApplicationVersion", Culture); } }
        internal static string Image_Frame_Tag { get { return ResourceManager.GetString("Image_Frame_Tag", Culture); } }
        internal static string Map { get { return ResourceManager.GetString("Map", Culture); } }
        internal static string Browser { get { return ResourceManager.GetString("Browser", Culture); } }
        internal static string Legend { get { return ResourceManager.GetString("Legend", Culture); } }
        internal static string OkButton_Text { get { return ResourceManager.GetString("OkButton_Text", Culture); } }
        internal static string CancelButton_Text { get { return ResourceManager.GetString("CancelButton_Text", Culture); } }
    }
}
