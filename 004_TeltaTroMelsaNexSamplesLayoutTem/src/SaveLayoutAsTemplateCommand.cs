/*
 * Saves the layout in the host's active layout window as a reusable template. It queries the host
 * for every page, item and print setting and writes a script of commands that rebuilds the layout,
 * along with a thumbnail and copies of any referenced images and custom frame files. Execute runs
 * SaveLayoutAsTemplate, which loops on a dialog until a name is accepted, then either writes the
 * files into the chosen gallery folder and registers the entry, or hands off to ExportAsZipFile,
 * which builds the same files in a scratch folder, zips it and deletes it. CreateLayFile sets
 * _templateFolderPath and resets the name counters and name set, and AppendLayoutItem then sends
 * each item to a per-type writer that reads values through EvalMapBasicCommand. Those writers
 * depend on that shared state, so they only work inside a CreateLayFile run, and the host's
 * coordinate system is switched to layout units while reading and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.AccessControl;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Win32;
using TeltaTro.MelsaNex.Samples.LayoutTemplate.View;
using TeltaTro.MelsaNex.Samples.LayoutTemplate.ViewModel;
using TeltaTro.MelsaNex.Samples.LayoutTemplate;
using TeltaTro.Types;
using Encoding = System.Text.Encoding;
using Resource = TeltaTro.MelsaNex.Samples.LayoutTemplate.Properties.Resource;

namespace TeltaTro.MelsaNex.Samples.LayoutTemplate.Command
{
    /// <summary>
    /// Command bound to the host that saves its active layout as a template. The folder, the name
    /// counters and the name set are all reassigned at the start of each CreateLayFile run, so one
    /// instance can serve repeated saves.
    /// </summary>
    public class SaveLayoutAsTemplateCommand : ICommand
    {
        private readonly ITeltaTroPro _application;
        /// <summary>
        /// Next numbers tried by GetNextNameString when it invents names for unnamed map, browser
        /// and legend frames. Each counter starts at 1 for every generated file and only moves
        /// forward.
        /// </summary>
        private int _mapIndex;
        private int _browserIndex;
        private int _legendIndex;
        /// <summary>
        /// Folder that receives copied images and CustomFrame_N subfolders. CreateLayFile sets it
        /// before any item is written, and the image and custom frame writers build their paths
        /// from it.
        /// </summary>
        private string _templateFolderPath;
        /// <summary>
        /// Item names already present in the layout plus every name generated so far in the current
        /// file. A generated name is checked against this set so it never repeats an existing one.
        /// </summary>
        private HashSet<string> _itemNamelist;

        #region Constructor
        /// <summary>
        /// Rejects a null host up front, because every other member evaluates or runs commands
        /// through it.
        /// </summary>
        public SaveLayoutAsTemplateCommand(ITeltaTroPro application)
        {
            if (application == null)
                throw new ArgumentNullException("application");
            _application = application;
        }

        #endregion

        #region ICommand Members

        /// <summary>
        /// The command is enabled only while the host reports an active layout window.
        /// CreateLayFile and CreateThumbnail repeat the same lookup to read its WindowId.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return LayoutHelper.GetActiveLayoutwindow(_application) != null;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Raises CanExecuteChanged with empty arguments when a handler is attached, so bound
        /// controls query CanExecute again.
        /// </summary>
        protected virtual void OnCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Execute Command

        /// <summary>
        /// Runs the whole save flow. Any exception that escapes it, from file writes or from host
        /// evaluation, is caught here and shown with its message, so the command does not throw to
        /// its caller.
        /// </summary>
        public void Execute(object parameter)
        {
            try
            {
                SaveLayoutAsTemplate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Resource.ErrorMessage_UnableToSaveTemplate, ex.Message),
                    Resource.MB_IDS_ADDIN_NAME);
            }
        }
        #endregion

        #region ExportAsZipFile
        /// <summary>
        /// Builds the template in a scratch folder beside the chosen zip file, zips that folder and
        /// then removes it. For a chosen path such as ...\out\Plan.zip the scratch folder is
        /// ...\out\Plan. The script goes directly into the scratch folder, while the thumbnail,
        /// images and custom frame files go into its subfolder named after the dialog's FileName.
        /// Errors are handled here rather than in Execute: the scratch folder is deleted and the
        /// full exception text is shown.
        /// </summary>
        private void ExportAsZipFile(SaveTemplateDialogViewModel dialogViewModel)
        {
            // Without a file name there is nothing to seed the save dialog with, so the export is
            // skipped without a message.
            if (string.IsNullOrEmpty(dialogViewModel.FileName))
            {
                return;
            }
            string tempPath = null;
            try
            {
                //Get The File Location.
                var saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = @"C:\",
                    RestoreDirectory = true,
                    Filter = Resource.TemplateZipFilter,
                    FileName = dialogViewModel.FileName,
                    Title = Resource.TemplateExportDialogTitle
                };
                // A cancelled or closed dialog returns false or null from ShowDialog, and nothing
                // is written.
                if (saveFileDialog.ShowDialog() == true)
                {
                    var zipFile = saveFileDialog.FileName;
                    if (!string.IsNullOrEmpty(zipFile))
                    {
                        var zipFileName = Path.GetFileNameWithoutExtension(zipFile);
                        tempPath = Path.GetDirectoryName(zipFile);

                        // If no directory part can be taken from the chosen path, the export stops
                        // before anything is created.
                        if (string.IsNullOrEmpty(tempPath)) return;
                        tempPath = Path.Combine(tempPath, zipFileName);

                        // An existing folder with the scratch name is not reused. The user is told
                        // and the export ends, which keeps that folder out of the zip and out of
                        // the recursive delete further down.
                        if (!Directory.Exists(tempPath))
                        {
                            Directory.CreateDirectory(tempPath);
                        }
                        else
                        {
                            MessageBox.Show(string.Format(Resource.ErrorMessage_DirectoryAlreadyExist, tempPath), Resource.MB_IDS_ADDIN_NAME);
                            return;
                        }

                        //Creates the lay file
                        var saveTemplateLayFileName = Path.Combine(tempPath, dialogViewModel.FileNameWithExtension);
                        // The script file sits at the scratch root, but the folder passed on as
                        // the template folder is the FileName subfolder. That subfolder is where
                        // CreateLayFile points _templateFolderPath for images and custom frames.
                        var templateFolderLayFilePath = Path.Combine(tempPath, dialogViewModel.FileName);

                        CreateLayFile(saveTemplateLayFileName, templateFolderLayFilePath);

                        //Creates the thumbnail
                        var templateFolderThumbnailPath = Path.Combine(tempPath, dialogViewModel.FileName);
                        // Uses the same subfolder as above. CreateThumbnail creates it if it is
                        // missing and hands it to the template manager for the image.
                        var thumbnailPath = CreateThumbnail(templateFolderThumbnailPath, dialogViewModel.FileName);

                        // Create template file
                        var file = new TemplateFile
                        {
                            ThumbnailPath = thumbnailPath,
                            FileName = dialogViewModel.FileNameWithExtension,
                            TemplateName = dialogViewModel.Name,
                            TemplateDescription = dialogViewModel.Description,
                            TemplateFolderPath = LayoutHelper.GetDirectoryName(dialogViewModel.TemplateFolderPath),
                        };

                        //Adds template file to the target list.
                        var result = LayoutTemplateFileManager.Instance.SaveTemplate(file, tempPath);

                        // The zip is produced only when the manager reports the template saved
                        // into the scratch folder. A file already at the chosen path is deleted
                        // first, because ZipFile.CreateFromDirectory throws when its destination
                        // exists.
                        if (result)
                        {
                            if (File.Exists(saveFileDialog.FileName))
                            {
                                File.Delete(saveFileDialog.FileName);
                            }
                            // create zip file
                            ZipFile.CreateFromDirectory(tempPath, saveFileDialog.FileName);
                        }
                        // The scratch folder is removed recursively whether or not the zip was
                        // made, so only the zip stays on disk.
                        Directory.Delete(tempPath, true);

                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the partly built scratch folder is removed if it exists. tempPath is
                // still null when the failure came before it was set, hence the check.
                if (!string.IsNullOrEmpty(tempPath) && Directory.Exists(tempPath))
                {
                    Directory.Delete(tempPath, true); 
                }
                MessageBox.Show(ex.ToString(), Resource.MB_IDS_ADDIN_NAME);
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Renders a thumbnail of the layout's first page into templateFolderPath and returns the
        /// path the template manager reports. It returns null when either argument is null or
        /// empty, and the template entry then gets a null ThumbnailPath.
        /// </summary>
        private string CreateThumbnail(string templateFolderPath, string fileName)
        {
            if (string.IsNullOrEmpty(templateFolderPath) || string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            if (!Directory.Exists(templateFolderPath))
            {
                Directory.CreateDirectory(templateFolderPath);
            }
            var windowId = LayoutHelper.GetActiveLayoutwindow(_application).WindowId;
            var originalPageIndex = LayoutHelper.GetLayoutCurrentPage(_application, windowId);
            // Page 1 is made current only for the render, and the page that was current before is
            // restored afterwards. This leaves the user's view of a multi-page layout as it was.
            LayoutHelper.SetCurrentPage(_application, windowId, 1);
            var thumbnailPath = LayoutTemplateFileManager.Instance.GenerateThumbnail(templateFolderPath, fileName, windowId, _application);
            LayoutHelper.SetCurrentPage(_application, windowId, originalPageIndex);
            return thumbnailPath;
        }

        /// <summary>
        /// Writes the template script for the active layout to layFileFullPath. The order is: file
        /// header; layout header with size, zoom and centre; each page's page commands and items in
        /// index order; a return to page 1; printer settings; and the footer that restores the
        /// coordinate system. Item writers may copy images and custom frame files into
        /// templateFolderPath along the way. FileMode.Create replaces any existing file at
        /// layFileFullPath.
        /// </summary>
        private void CreateLayFile(string layFileFullPath, string templateFolderPath)
        {
            if (!Directory.Exists(templateFolderPath))
            {
                Directory.CreateDirectory(templateFolderPath);
            }
            // This must be set before any item writer runs, since CopyImagetoImagesFolder and
            // GetCustomFrameFolderName build their paths from it.
            _templateFolderPath = templateFolderPath;

            var windowId = LayoutHelper.GetActiveLayoutwindow(_application).WindowId;
            // The current coordinate-system clause is captured as a ready-to-run Set command. The
            // session is then switched to layout coordinates in the current units, so every
            // position and size read below is in those terms. The captured command is run again
            // once the text is built.
            var oldCoordsysMbString = "Set " + _application.EvalMapBasicCommand("SessionInfo(1)");
            _application.RunMapBasicCommand("Set CoordSys Layout " + GetUnitsText(), false);
            // The value evaluated here is used as the page count, with page indexes running from 1
            // to that count. A null result converts to 0, and then no page or item is written.
            var pagesCount = Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("LayoutInfo({0},{1})", windowId, 11)));
            var templateHasMultiplePages = pagesCount > 1;
            var templateFile = new StringBuilder();
            AppendTemplateHeader(templateFile);
            AppendLayoutHeader(templateFile, windowId);
            // Names are loaded and counters reset once per file, not once per page. Generated
            // names therefore keep counting across pages and never reuse a name from the window's
            // name set.
            _itemNamelist = LayoutHelper.GetItemNameList(_application, windowId);
            ResetItemsIndex();
            // Example with 3 pages: page 1 writes only its Page 1 selection, while pages 2 and 3
            // each write an Add Designer Page command followed by their Page selection, and
            // afterwards Page 1 is selected again. A single-page layout gets no page commands at
            // all.
            for (int i = 1; i <= pagesCount; i++)
            {
                if (i > 1)
                {
                    templateFile.AppendLine(2, "Add Designer Page Window FrontWindow()");
                }
                if (templateHasMultiplePages)
                {
                    templateFile.AppendLine(2, string.Format("Set Layout Window FrontWindow() Page {0}", i));
                }
                // Reads the item count for page i, passing -1 as the item position. Items are then
                // visited as 1 to count, each dispatched by its type.
                var pageItemCount = Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0}, {1}, {2}, {3})", windowId, i, -1, 22)));
                for (int j = 1; j <= pageItemCount; j++)
                {
                    AppendLayoutItem(templateFile, j, windowId, i);
                }
            }
            if (templateHasMultiplePages)
            {
                templateFile.AppendLine(2, "Set Layout Window FrontWindow() Page 1");
            }
            AppendLayoutFooter(templateFile, windowId);

            AppendTemplateFooter(templateFile);
            // Restores the session's coordinate system captured above. The generated script does
            // the same through its own restoreCoordSysString variable.
            _application.RunMapBasicCommand(oldCoordsysMbString, false);
            // The text is written as UTF-8, which matches the !Charset UTF-8 line in the header.
            using (FileStream fs = new FileStream(layFileFullPath, FileMode.Create))
            {
                using (var sw = new StreamWriter(fs, Encoding.UTF8))
                {
                    sw.Write(templateFile.ToString());
                }
            }
        }

        /// <summary>
        /// Collects name, description and save target from the dialog, resolves name clashes, then
        /// writes the script, thumbnail and gallery entry. The dialog repeats only when the chosen
        /// name matches an existing template and the user declines to overwrite it, and each repeat
        /// reopens it pre-filled with what was entered. Every other outcome either leaves the loop
        /// to save or returns without saving.
        /// </summary>
        private void SaveLayoutAsTemplate()
        {
            var isSaved = false;
            _templateFolderPath = null;
            // Set only when the user agreed to replace an existing template of the same name. In
            // that case the file name is kept unchanged below.
            bool overrideSingleFile = false;

            // Show Save Dialog.
            SaveTemplateDialogViewModel dialogViewModel = null;
            var name = string.Empty;
            var description = string.Empty;
            string selectedOption = null;
            do
            {
                // On a repeat the previous entries are carried into a fresh view model, so
                // declining an overwrite does not clear the form.
                if (dialogViewModel != null)
                {
                    name = dialogViewModel.Name;
                    description = dialogViewModel.Description;
                    selectedOption = dialogViewModel.SelectedSaveOption;
                }

                dialogViewModel = new SaveTemplateDialogViewModel(_application, true)
                {
                    Name = name,
                    Description = description,
                    SelectedSaveOption = selectedOption
                };
                var saveTemplateDialog = new SaveTemplateDialog(_application,
                    Resource.SaveTemplate_Title,
                    ref dialogViewModel);
                // Makes the host's main window the owner of the WPF dialog, so the modal dialog
                // stays attached to the host window. The helper object itself is not used
                // afterwards.
                var windowInteropHelper = new WindowInteropHelper(saveTemplateDialog)
                {
                    Owner = _application.MainHwnd
                };
                saveTemplateDialog.ShowDialog();

                // An empty file name or an unconfirmed dialog both count as cancel.
                if (string.IsNullOrEmpty(dialogViewModel.FileName) || !dialogViewModel.IsOk)
                {
                    return; // dialog was canceled
                }

                //Export As a Zip file
                if (dialogViewModel.SelectedSaveOption == Resource.Template_SaveOption_ExportAsZipFile)
                {
                    // Zip export skips the permission and name checks below, and the command ends
                    // after the export.
                    ExportAsZipFile(dialogViewModel);
                    return;
                }

                // Write access to the folder for the selected template type is checked before
                // anything is created. Without it the user is shown that folder and nothing is
                // saved.
                if (!LayoutHelper.DirectoryHasPermission(dialogViewModel.SelectedSaveOptionType(), FileSystemRights.Write))
                {
                    MessageBox.Show(string.Format(Resource.TemplateGalleryShared_DeleteAccess_Error,
                            LayoutTemplateFileManager.Instance.TemplateTypeToFolderPath(dialogViewModel.SelectedSaveOptionType())),
                        Resource.MB_IDS_ADDIN_NAME);
                    return;
                }

                //Check if template name already exists
                var templateFiles = LayoutTemplateFileManager.Instance.TemplateTypeToTemplateFiles(dialogViewModel.SelectedSaveOptionType());
                // With no list for the selected type there is nothing to compare against, so the
                // save is abandoned.
                if (templateFiles == null)
                {
                    return;
                }

                // Names are compared ordinally ignoring case, so "Plan A" clashes with an existing
                // "plan a".
                if (templateFiles.Any(item =>
                    string.Compare(item.TemplateName, dialogViewModel.Name, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    var result = MessageBox.Show(string.Format(Resource.SaveTemplate_TemplateAlreadyExistMessage,
                        dialogViewModel.Name), Resource.SaveTemplate_Title,
                        MessageBoxButton.YesNo);
                    // Yes removes the first matching entry through the manager before saving. No
                    // leaves isSaved false, and the loop shows the dialog again.
                    if (result == MessageBoxResult.Yes)
                    {
                        var templateFile = templateFiles.FirstOrDefault(item =>
                            string.Compare(item.TemplateName, dialogViewModel.Name, StringComparison.OrdinalIgnoreCase) == 0);
                        if (!LayoutTemplateFileManager.Instance.RemoveTemplateFile(templateFile, templateFiles))
                        {
                            return; //If delete is failed, then we should not save that template, so returning.
                        }

                        overrideSingleFile = true; // indicates that this is a overwrite of file...single file...

                        isSaved = true;
                    }
                }
                else
                {
                    isSaved = true;
                }

            } while (!isSaved);

            // If a file with the target name is already on disk and this is not an agreed
            // overwrite, a name from LayoutHelper.GetUniqueFileName replaces FileName. On an
            // agreed overwrite the path is kept, and CreateLayFile replaces the file's contents.
            if(File.Exists(dialogViewModel.FullFilePath) && !overrideSingleFile )
            {
                dialogViewModel.FileName = LayoutHelper.GetUniqueFileName(dialogViewModel.FileName);
            }

            // The script is written first, then the thumbnail into the template folder. The
            // gallery entry built next records the thumbnail path, the file name with extension,
            // name, description, folder name and template type.
            CreateLayFile(dialogViewModel.FullFilePath, dialogViewModel.TemplateFolderPath);
            var thumbNailPath = CreateThumbnail(dialogViewModel.TemplateFolderPath, dialogViewModel.FileName);

            // Create template file
            var file = new TemplateFile
            {
                ThumbnailPath = thumbNailPath,
                FileName = dialogViewModel.FileNameWithExtension,
                TemplateName = dialogViewModel.Name,
                TemplateDescription = dialogViewModel.Description,
                TemplateFolderPath = LayoutHelper.GetDirectoryName(dialogViewModel.TemplateFolderPath),
                Type = dialogViewModel.SelectedSaveOptionType(), 
            };

            //Adds template file to the target list.
            LayoutTemplateFileManager.Instance.AddTemplateFile(file);
        }

        /// <summary>
        /// Restarts all three name counters at 1. It is called once per generated file, right after
        /// the current names are loaded.
        /// </summary>
        private void ResetItemsIndex()
        {
            _mapIndex = 1;
            _browserIndex = 1;
            _legendIndex = 1;
        }

        /// <summary>
        /// Writes the first lines of every template: a workspace marker, the version string from
        /// resources, and the UTF-8 charset line that matches how CreateLayFile encodes the file.
        /// </summary>
        private void AppendTemplateHeader(StringBuilder templateFile)
        {
            templateFile.AppendLine("!Workspace");
            templateFile.AppendLine("!Version " + Resource.Template_ApplicationVersion);
            templateFile.AppendLine("!Charset UTF-8");
        }

        /// <summary>
        /// Starts the Layout Designer block. It writes page width and height with units, two script
        /// variables holding the front window and the coordinate-system command to restore, a
        /// switch to layout coordinates, and the window's zoom and centre. The window id is only
        /// used to read values; the script itself refers to the window through uniqueLayoutWin or
        /// FrontWindow().
        /// </summary>
        private void AppendLayoutHeader(StringBuilder templateFile, int layoutWindowId)
        {
            templateFile.AppendLine("Layout Designer");
            templateFile.AppendLine(2, "Width " + _application.EvalMapBasicCommand(string.Format("LayoutInfo({0}, {1})", layoutWindowId, 2)) + " " + GetUnitsText());
            templateFile.AppendLine(2, "Height " + _application.EvalMapBasicCommand(string.Format("LayoutInfo({0}, {1})", layoutWindowId, 3)) + " " + GetUnitsText());
            templateFile.AppendLine(2, "Dim uniqueLayoutWin As Integer");
            templateFile.AppendLine(2, "uniqueLayoutWin = FrontWindow()");
            templateFile.AppendLine(2, "Dim restoreCoordSysString As String");
            templateFile.AppendLine(2, "restoreCoordSysString = \"Set \" + SessionInfo(1)");
            templateFile.AppendLine(2, "Set CoordSys Layout " + GetUnitsText());
            // Zoom and the two centre coordinates are inserted exactly as the host returns them,
            // without reformatting.
            templateFile.AppendLine(2, "Set Layout Window uniqueLayoutWin Zoom " + _application.EvalMapBasicCommand(string.Format("LayoutInfo({0}, {1})", layoutWindowId, 8)) + " Center(" + _application.EvalMapBasicCommand(string.Format("LayoutInfo({0}, {1})", layoutWindowId, 9)) + " , " + _application.EvalMapBasicCommand(string.Format("LayoutInfo({0}, {1})", layoutWindowId, 10)) + ")");
        }

        /// <summary>
        /// The layout footer consists only of the printer and page settings line.
        /// </summary>
        private void AppendLayoutFooter(StringBuilder templateFile, int windowId)
        {
            AppendPageInformation(templateFile, windowId);
        }

        /// <summary>
        /// Closes the script. It runs the saved coordinate-system command and releases the two
        /// variables declared in the layout header, so running a template restores the session's
        /// previous coordinate system.
        /// </summary>
        private void AppendTemplateFooter(StringBuilder templateFile)
        {
            templateFile.AppendLine("Run Command restoreCoordSysString");
            templateFile.AppendLine("Undim restoreCoordSysString");
            templateFile.AppendLine("UnDim uniqueLayoutWin");
        }

        /// <summary>
        /// Builds one Set Window FrontWindow() Printer command from the window's print settings,
        /// adding each clause only when its value is present. Orientation defaults to Portrait and
        /// a value of 2 selects Landscape; any other or missing value keeps Portrait, so the
        /// Orientation clause is always written.
        /// </summary>
        private void AppendPageInformation(StringBuilder templateFile, int windowId)
        {
            string orientationCommand = "Portrait";
            var pageOrientation = LayoutHelper.GetWindowInfo(_application, windowId, 22);
            if (!string.IsNullOrEmpty(pageOrientation))
            {
                // A non-numeric value makes Convert.ToInt32 throw, and the exception reaches the
                // caller's handler.
                var orientationValue = Convert.ToInt32(pageOrientation);
                if (orientationValue == 1)
                {
                    orientationCommand = "Portrait";
                }
                else if (orientationValue == 2)
                {
                    orientationCommand = "Landscape";
                }
            }

            var paperSize = LayoutHelper.GetWindowInfo(_application, windowId, 24);
            var printerName = LayoutHelper.GetWindowInfo(_application, windowId, 21);
            var numberofCopies = LayoutHelper.GetWindowInfo(_application, windowId, 23);
            var leftMargin = LayoutHelper.GetWindowInfo(_application, windowId, 25);
            var rightMargin = LayoutHelper.GetWindowInfo(_application, windowId, 26);
            var topMargin = LayoutHelper.GetWindowInfo(_application, windowId, 27);
            var bottomMargin = LayoutHelper.GetWindowInfo(_application, windowId, 28);
            var Resolution = LayoutHelper.GetWindowInfo(_application, windowId, 52);

            string pageInformationCommand = "Set Window FrontWindow() Printer";
            if (!string.IsNullOrEmpty(printerName))
            {
                pageInformationCommand += " Name \"" + printerName + "\"";
            }
            if (!string.IsNullOrEmpty(orientationCommand))
            {
                pageInformationCommand += " Orientation " + orientationCommand;
            }
            if (!string.IsNullOrEmpty(numberofCopies))
            {
                pageInformationCommand += " Copies " + numberofCopies;
            }
            if (!string.IsNullOrEmpty(paperSize))
            {
                pageInformationCommand += " Papersize " + paperSize;
            }
            if (!string.IsNullOrEmpty(Resolution))
            {
                pageInformationCommand += " Resolution " + Resolution;
            }
            // check for empty or 0 values of margins
            if (!IsMarginsZero(leftMargin, rightMargin, topMargin, bottomMargin))
            {
                // The four margins are written in left, right, top, bottom order and followed by
                // the current Units clause. A missing value leaves nothing after its keyword.
                pageInformationCommand += " Margins Left " + leftMargin + " Right " + rightMargin + " Top " + topMargin + " Bottom " + bottomMargin + " " + GetUnitsText();
            }
            templateFile.AppendLine(pageInformationCommand);
        }

        /// <summary>
        /// Returns true as soon as any one of the four margins is exactly the text "0", and a null
        /// or empty margin never counts. So margins "0", "1", "1", "1" give true, all-null margins
        /// give false, and "0.0" is not matched because the check compares text.
        /// </summary>
        private bool IsMarginsZero(string leftMargin, string rightMargin, string topMargin, string bottomMargin)
        {
            if ((!string.IsNullOrEmpty(leftMargin) && leftMargin == "0")
            || (!string.IsNullOrEmpty(rightMargin) && rightMargin == "0")
                || (!string.IsNullOrEmpty(topMargin) && topMargin == "0")
                || (!string.IsNullOrEmpty(bottomMargin) && bottomMargin == "0"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the item's type code and hands the item to the writer for that type. Codes not
        /// listed here write nothing, so such items are absent from the template.
        /// </summary>
        private void AppendLayoutItem(StringBuilder templateFile, int itemId, int layoutWindowId, int pageIndex)
        {
            switch (Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},11)", layoutWindowId, pageIndex, itemId))))
            {
                case ((int)LayoutItemType.LayoutItemTypeEmpty):
                    AppendLayoutItemEmpty(templateFile, layoutWindowId, itemId, pageIndex);
                    break;
                case ((int)LayoutItemType.LayoutItemTypeMapper):
                    AppendLayoutItemMapper(templateFile, layoutWindowId, itemId, pageIndex);
                    break;
                case ((int)LayoutItemType.LayoutItemTypeBrowser):
                    AppendLayoutItemBrowser(templateFile, layoutWindowId, itemId, pageIndex);
                    break;
                case ((int)LayoutItemType.LayoutItemTypeLegend):
                    AppendLayoutItemLegends(templateFile, layoutWindowId, itemId, pageIndex);
                    break;
                case ((int)LayoutItemType.LayoutItemTypeText):
                    AppendLayoutItemText(templateFile, layoutWindowId, itemId, pageIndex);
                    break;
                case ((int)LayoutItemType.LayoutItemTypeShape):
                    AppendLayoutItemShape(templateFile, layoutWindowId, itemId, pageIndex);
                    break;
                case ((int)LayoutItemType.LayoutItemTypeImage):
                    AppendLayoutItemImage(templateFile, layoutWindowId, itemId, pageIndex);
                    break;
                case ((int)LayoutItemType.LayoutItemTypeCustomFrame):
                    AppendLayoutItemCustomFrame(templateFile, layoutWindowId, itemId, pageIndex);
                    break;
            }
        }

        /// <summary>
        /// Returns the bare name of the first file in folder whose lowercased extension equals
        /// extension, or an empty string when none matches. The extension must therefore be passed
        /// in lowercase with its dot, as in ".xps". Which file counts as first follows
        /// Directory.GetFiles order.
        /// </summary>
        private string GetfileName(string folder, string extension)
        {
            string[] files = Directory.GetFiles(folder);
            foreach (string fileName in files)
            {
                var extensionExtracted = Path.GetExtension(fileName);
                if (extensionExtracted != null && extensionExtracted.ToLower() == extension)
                {
                    return Path.GetFileName(fileName);
                }
            }
            return "";
        }

        /// <summary>
        /// Copies an image into the Images subfolder of _templateFolderPath, overwriting a file of
        /// the same name, and returns the copy's full path. Any failure, such as a missing source
        /// file, returns null instead of throwing, and the caller then leaves the image item out.
        /// Two source images with the same file name end up as one copy, the later one.
        /// </summary>
        private string CopyImagetoImagesFolder(string imageFilePath)
        {
            try
            {
                var imagesFolder = Path.Combine(_templateFolderPath, "Images");
                if (!Directory.Exists(imagesFolder))
                {
                    Directory.CreateDirectory(imagesFolder);
                }
                var fileName = Path.GetFileName(imageFilePath);
                if (fileName != null)
                {
                    var newPath = Path.Combine(Path.Combine(_templateFolderPath, "Images"), fileName);
                    File.Copy(imageFilePath, newPath, true);
                    return newPath;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the first CustomFrame_N folder under _templateFolderPath that does not yet exist,
        /// counting N from 1. With CustomFrame_1 and CustomFrame_2 present it returns
        /// ...\CustomFrame_3, so each custom frame item gets its own folder.
        /// </summary>
        private string GetCustomFrameFolderName()
        {
            bool exits;
            string query;
            var counter = 1;
            do
            {
                query = _templateFolderPath;
                query += string.Format(@"\CustomFrame_{0}", counter++);
                exits = Directory.Exists(query);
            } while (exits);
            return query;
        }

        /// <summary>
        /// Writes an Add Custom Frame command for a custom frame item. The host is asked to save
        /// the frame's files into a fresh CustomFrame_N folder. The item is written only when that
        /// call returns "T" and the folder then holds both an .mlcf and an .xps file; otherwise it
        /// is left out. The command lists position, size, optional pen and brush, priority, name,
        /// the source file name and the two saved files.
        /// </summary>
        private void AppendLayoutItemCustomFrame(StringBuilder templateFile, int layoutWindowId, int itemId, int pageIndex)
        {
            var folderPath = GetCustomFrameFolderName();
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            var result = _application.EvalMapBasicCommand(string.Format("SaveLayoutItemCustomFrameFiles({0},{1}, {2},\"{3}\" ) ", layoutWindowId, pageIndex, itemId, folderPath));
            if (result != null && Convert.ToString(result) == "T")
            {
                var mlcfFileName = GetfileName(folderPath, ".mlcf");
                var xpsFileName = GetfileName(folderPath, ".xps");
                if (!string.IsNullOrEmpty(mlcfFileName) && !string.IsNullOrEmpty(xpsFileName))
                {
                    templateFile.AppendLine("Add Custom Frame Position (" + GetLayoutItemPositionX(layoutWindowId, itemId, pageIndex) + ", " + GetLayoutItemPositionY(layoutWindowId, itemId, pageIndex) + ") " + GetUnitsText());
                    templateFile.AppendLine("Width " + GetLayoutItemWidth(layoutWindowId, itemId, pageIndex) + " " + GetUnitsText());
                    templateFile.AppendLine("Height " + GetLayoutItemHeight(layoutWindowId, itemId, pageIndex) + " " + GetUnitsText());
                    // Pen and brush are written only when the brush differs from this one fixed
                    // brush string; otherwise both lines are left out.
                    if (GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex) != "Brush (1, 0, 16777215)")
                    {
                        templateFile.AppendLine(GetLayoutItemPenString(layoutWindowId, itemId, pageIndex));
                        templateFile.AppendLine(GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex));
                    }
                    templateFile.AppendLine(GetLayoutItemPriorityString(layoutWindowId, itemId, pageIndex));
                    templateFile.AppendLine(GetLayoutItemNameText(layoutWindowId, itemId, pageIndex));
                    // Only the file-name part of the item's source path goes into the From File
                    // clause.
                    string fileName = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0}, {1}, {2}, {3})", layoutWindowId, pageIndex, itemId, 19));
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        templateFile.AppendLine("From File \"" + Path.GetFileName(fileName) + "\"");
                    }
                    // The using and view paths are built from LayoutHelper.GetDirectoryName of the
                    // template folder joined with the CustomFrame_N folder name, not from the full
                    // path on disk.
                    var directoryName = LayoutHelper.GetDirectoryName(folderPath);
                    var saveTemplateFolderPath = LayoutHelper.GetDirectoryName(_templateFolderPath) + "\\" + directoryName;

                    if (!string.IsNullOrEmpty(mlcfFileName))
                    {
                        mlcfFileName = Path.Combine(saveTemplateFolderPath, mlcfFileName);
                        templateFile.AppendLine("using \"" + mlcfFileName + "\"");
                    }
                    if (!string.IsNullOrEmpty(xpsFileName))
                    {
                        xpsFileName = Path.Combine(saveTemplateFolderPath, xpsFileName);
                        templateFile.AppendLine("view \"" + xpsFileName + "\"");
                    }
                }
            }
        }
        /// <summary>
        /// Writes a Create Text command: text, bounding box and font come first. Spacing,
        /// justification and angle are omitted when they equal "1", "justify Left" and "0"
        /// respectively. Pen and brush are written only when either differs from its fixed string,
        /// and priority and name end the command on one line.
        /// </summary>
        private void AppendLayoutItemText(StringBuilder templateFile, int layoutWindowId, int itemId, int pageIndex)
        {
            string spacingCommand = _application.EvalMapBasicCommand(string.Format("ObjectInfo(LayoutPageItemInfo({0}, {1}, {2}, 13),4)", layoutWindowId, pageIndex, itemId));
            string rotationAngle = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},18)", layoutWindowId, pageIndex, itemId));
            var textJustify = GetLayoutItemTextJustify(layoutWindowId, itemId, pageIndex);
            string penString = GetLayoutItemPenString(layoutWindowId, itemId, pageIndex);
            string brushString = GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex);
            string priority = GetLayoutItemPriorityString(layoutWindowId, itemId, pageIndex);
            string text = _application.EvalMapBasicCommand(string.Format("ObjectInfo(LayoutPageItemInfo({0}, {1}, {2}, 13),3)", layoutWindowId, pageIndex, itemId));
            templateFile.AppendLine("Create Text");
            templateFile.AppendLine(2, "Into Window FrontWindow()");
            // The raw text goes through LayoutHelper.ConvertTextForTemplate before it is wrapped
            // in quotes.
            templateFile.AppendLine(2, "\"" + LayoutHelper.ConvertTextForTemplate(text) + "\"");
            templateFile.AppendLine(2, GetLayoutItemShapePosition(layoutWindowId, itemId, pageIndex));
            templateFile.AppendLine(2, GetLayoutItemFontText(layoutWindowId, itemId, pageIndex));
            if (!string.Equals(spacingCommand, "1", StringComparison.InvariantCultureIgnoreCase))
            {
                templateFile.AppendLine(2, "Spacing " + spacingCommand);
            }

            // GetLayoutItemTextJustify returns an empty string for an unknown alignment, so
            // nothing is written in that case. The comparison with "justify Left" is
            // case-sensitive and matches that method's exact output.
            if (!string.IsNullOrEmpty(textJustify) && !string.Equals(textJustify, "justify Left"))
            {
                templateFile.AppendLine(2, textJustify);
            }

            if (!string.Equals(rotationAngle, "0", StringComparison.InvariantCultureIgnoreCase))
            {
                templateFile.AppendLine(2, "Angle " + rotationAngle);
            }

            if (brushString != "Brush (1, 0, 16777215)" || penString != "Pen (1, 2, 0)")
            {
                templateFile.AppendLine(2, penString + " " + brushString);
            }

            // When the item has no name, GetLayoutItemNameText returns an empty string, leaving a
            // trailing space after the priority.
            templateFile.AppendLine(2, priority + " " + GetLayoutItemNameText(layoutWindowId, itemId, pageIndex));
        }

        /// <summary>
        /// Returns a SetKey clause for one metadata key, ending in a space, or an empty string when
        /// the frame has no value for that key.
        /// </summary>
        private string GetMetadataMapBasicString(int layoutWindowId, int pageIndex, int itemId, string key)
        {
            string value = LayoutHelper.GetFrameMetadataValue(_application, layoutWindowId, pageIndex, itemId, key);
            if (!string.IsNullOrEmpty(value))
            {
                return "SetKey \"" + key + "\" To \"" + value + "\" ";
            }
            return "";
        }

        /// <summary>
        /// Returns the raw item name from the host, which is empty for an unnamed item.
        /// </summary>
        private string GetLayoutItemName(int layoutWindowId, int itemId, int pageIndex)
        {
            return _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},14)", layoutWindowId, pageIndex, itemId)).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Wraps a non-empty name as Name "..." and returns an empty string otherwise, so callers
        /// can test the result or append it unconditionally.
        /// </summary>
        private string GetLayoutItemNameText(int layoutWindowId, int itemId, int pageIndex)
        {
            string itemName = GetLayoutItemName(layoutWindowId, itemId, pageIndex);
            if (!string.IsNullOrEmpty(itemName))
            {
                return "Name \"" + itemName + "\"";
            }
            return "";
        }

        /// <summary>
        /// Returns the item's font clause as the host formats it.
        /// </summary>
        private string GetLayoutItemFontText(int layoutWindowId, int itemId, int pageIndex)
        {
            return _application.EvalMapBasicCommand(
                string.Format(
                    "ObjectInfo(LayoutPageItemInfo({0}, {1}, {2}, 13),2)",
                    layoutWindowId,
                    pageIndex,
                    itemId));
        }

        /// <summary>
        /// Writes a Create command for a drawn shape, chosen by the shape type code. Each handled
        /// type is followed by a pen line (except points), a priority line and, when present, a
        /// name. An unknown shape type returns before anything is written, so that item is dropped.
        /// </summary>
        private void AppendLayoutItemShape(StringBuilder templateFile, int layoutWindowId, int itemId, int pageIndex)
        {
            int shapeType = Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("ObjectInfo(LayoutPageItemInfo({0}, {1}, {2}, 13),1)", layoutWindowId, pageIndex, itemId)));

            switch (shapeType)
            {
                case ((int)LayoutItemShapeType.LayoutItemShapeTypeEllipse):
                    templateFile.AppendLine("Create Ellipse " + GetLayoutItemShapePosition(layoutWindowId, itemId, pageIndex));
                    templateFile.AppendLine(2, GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex));
                    break;
                case ((int)LayoutItemShapeType.LayoutItemShapeTypeLine):
                    templateFile.AppendLine("Create Line " + GetLayoutItemShapePosition(layoutWindowId, itemId, pageIndex));
                    break;
                case ((int)LayoutItemShapeType.LayoutItemShapeTypePolyline):
                    // The value read here is both written as the Pline node count and used as the
                    // loop bound. Node coordinates are read with 1 as the second argument and
                    // indexes 1 to count.
                    var lineWithArrowInt = Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("ObjectInfo(LayoutPageItemInfo({0}, {1}, {2},13),20)", layoutWindowId, pageIndex, itemId)));

                    templateFile.AppendLine(string.Format("Create Pline {0}", lineWithArrowInt));

                    for (int index = 1; index <= lineWithArrowInt; index++)
                    {
                        var xCoordinate = LayoutHelper.DoubleToMbString(_application.EvalMapBasicCommand(string.Format("ObjectNodeX(LayoutPageItemInfo({0}, {1}, {2},13),1,{3})", layoutWindowId, pageIndex, itemId, index)), 4);
                        var yCoordinate = LayoutHelper.DoubleToMbString(_application.EvalMapBasicCommand(string.Format("ObjectNodeY(LayoutPageItemInfo({0}, {1}, {2},13),1,{3})", layoutWindowId, pageIndex, itemId, index)), 4);
                        templateFile.AppendLine(2, "(" + xCoordinate + "," + yCoordinate + ")");
                    }
                    break;
                case ((int)LayoutItemShapeType.LayoutItemShapeTypePoint):
                    templateFile.AppendLine("Create Point " + GetLayoutItemShapeLeftTopPosition(layoutWindowId, itemId, pageIndex));
                    templateFile.AppendLine(2, _application.EvalMapBasicCommand(string.Format("ObjectInfo(LayoutPageItemInfo({0}, {1}, {2}, 13),2)", layoutWindowId, pageIndex, itemId)));
                    break;
                case ((int)LayoutItemShapeType.LayoutItemShapeTypeRectangle):
                    templateFile.AppendLine("Create Rect " + GetLayoutItemShapePosition(layoutWindowId, itemId, pageIndex));
                    templateFile.AppendLine(2, GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex));
                    break;
                case ((int)LayoutItemShapeType.LayoutItemShapeTypeRoundedRectangle):
                    // The corner value is taken as an absolute value, so a negative result from
                    // the host is written as positive, formatted with precision 3.
                    var xmargin = Math.Abs(LayoutHelper.StringToDouble(_application.EvalMapBasicCommand(string.Format("ObjectGeography(LayoutPageItemInfo({0}, {1}, {2}, 13), 5)", layoutWindowId, pageIndex, itemId))));
                    templateFile.AppendLine("Create Roundrect " + GetLayoutItemShapePosition(layoutWindowId, itemId, pageIndex) + " " + LayoutHelper.DoubleToMbString(xmargin, 3));
                    templateFile.AppendLine(2, GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex));
                    break;
                case ((int)LayoutItemShapeType.LayoutItemShapeTypePolygon):
                    // The Create Region line carries one count and the next line another, and the
                    // second count bounds the coordinate loop. After the nodes come the brush and
                    // a Center clause at the region's centroid.
                    var nodeCount = Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("ObjectInfo(LayoutPageItemInfo({0}, {1}, {2}, 13),21)", layoutWindowId, pageIndex, itemId)));
                    templateFile.AppendLine(string.Format("Create Region {0}", nodeCount));
                    var polyLineCount = Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("ObjectInfo(LayoutPageItemInfo({0}, {1}, {2},13),20)", layoutWindowId, pageIndex, itemId)));
                    templateFile.AppendLine(2, polyLineCount.ToString());
                    for (int index = 1; index <= polyLineCount; index++)
                    {
                        var xCoordinate = LayoutHelper.DoubleToMbString(_application.EvalMapBasicCommand(string.Format("ObjectNodeX(LayoutPageItemInfo({0}, {1}, {2},13),1,{3})", layoutWindowId, pageIndex, itemId, index)), 4);
                        var yCoordinate = LayoutHelper.DoubleToMbString(_application.EvalMapBasicCommand(string.Format("ObjectNodeY(LayoutPageItemInfo({0}, {1}, {2},13),1,{3})", layoutWindowId, pageIndex, itemId, index)), 4);
                        templateFile.AppendLine(2, "(" + xCoordinate + "," + yCoordinate + ")");
                    }

                    templateFile.AppendLine(GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex));
                    var centroidX = LayoutHelper.DoubleToMbString(_application.EvalMapBasicCommand(string.Format("CentroidX(LayoutPageItemInfo({0}, {1}, {2},13))", layoutWindowId, pageIndex, itemId)), 4);
                    var centroidY = LayoutHelper.DoubleToMbString(_application.EvalMapBasicCommand(string.Format("CentroidY(LayoutPageItemInfo({0}, {1}, {2},13))", layoutWindowId, pageIndex, itemId)), 4);
                    templateFile.AppendLine("Center (" + centroidX + "," + centroidY + ")");
                    break;
                default:
                    return;
            }

            // Points carry their own symbol clause, written above, so they get no pen line.
            if (shapeType != ((int)LayoutItemShapeType.LayoutItemShapeTypePoint))
            {
                templateFile.AppendLine(2, GetLayoutItemPenString(layoutWindowId, itemId, pageIndex));
            }

            templateFile.AppendLine(2, GetLayoutItemPriorityString(layoutWindowId, itemId, pageIndex));
            var name = GetLayoutItemNameText(layoutWindowId, itemId, pageIndex);
            if (!string.IsNullOrEmpty(name))
            {
                templateFile.AppendLine(2, name);
            }
        }

        /// <summary>
        /// Reads the item's image path and delegates to the overload that copies the file and
        /// writes the frame.
        /// </summary>
        private void AppendLayoutItemImage(StringBuilder templateFile, int layoutWindowId, int itemId, int pageIndex)
        {
            var imageFilePath = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},12)", layoutWindowId, pageIndex, itemId));
            AppendLayoutItemImage(templateFile, layoutWindowId, itemId, imageFilePath, pageIndex);
        }

        /// <summary>
        /// Writes an Add Image Frame command only when the image could be copied into the
        /// template's Images folder; otherwise the item is left out. The From File path is
        /// LayoutHelper.GetImageFolderPath of the template folder joined to the copied file name
        /// with a backslash, so it points at the copy, not the source.
        /// </summary>
        private void AppendLayoutItemImage(StringBuilder templateFile, int layoutWindowId, int itemId, string imageFilePath, int pageIndex)
        {
            var newImagePath = CopyImagetoImagesFolder(imageFilePath);
            if (!string.IsNullOrEmpty(newImagePath))
            {
                templateFile.AppendLine("Add Image Frame Position (" + GetLayoutItemPositionX(layoutWindowId, itemId, pageIndex) + ", " + GetLayoutItemPositionY(layoutWindowId, itemId, pageIndex) + ") " + GetUnitsText());
                templateFile.AppendLine("Width " + GetLayoutItemWidth(layoutWindowId, itemId, pageIndex) + " " + GetUnitsText());
                templateFile.AppendLine("Height " + GetLayoutItemHeight(layoutWindowId, itemId, pageIndex) + " " + GetUnitsText());
                if (GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex) != "Brush (1, 0, 16777215)")
                {
                    templateFile.AppendLine(GetLayoutItemPenString(layoutWindowId, itemId, pageIndex));
                    templateFile.AppendLine(GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex));
                }
                // Rotation is added only when the host returns something other than the text "0".
                var rotationAngle = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},18)", layoutWindowId, pageIndex, itemId));
                if (!string.Equals(rotationAngle, "0", StringComparison.InvariantCultureIgnoreCase))
                {
                    templateFile.AppendLine("Angle " + rotationAngle);
                }
                templateFile.AppendLine(GetLayoutItemPriorityString(layoutWindowId, itemId, pageIndex));
                string name = GetLayoutItemNameText(layoutWindowId, itemId, pageIndex);
                if (!string.IsNullOrEmpty(name))
                {
                    templateFile.AppendLine(name);
                }
                var fileName = Path.GetFileName(newImagePath);
                var imageFolderPath = LayoutHelper.GetImageFolderPath(_templateFolderPath);

                // The original source path is written only when both the file name and the image
                // folder path are empty.
                if (!string.IsNullOrEmpty(fileName) || !string.IsNullOrEmpty(imageFolderPath))
                {
                    string newPath = imageFolderPath + "\\" + fileName;
                    templateFile.AppendLine("From File \"" + newPath + "\"");
                }
                else
                {
                    templateFile.AppendLine("From File \"" + imageFilePath + "\"");
                }
            }
        }

        /// <summary>
        /// Writes a Create Frame command for an empty frame, followed by its name line and any
        /// ContentType metadata. If LayoutHelper.IsItemNameEmptyOrDefault flags the name, it
        /// becomes the fixed image frame tag when ContentType is "Image", is kept as is when
        /// non-empty, and is left out when empty. Any other name is written as is.
        /// </summary>
        private void AppendLayoutItemEmpty(StringBuilder templateFile, int layoutWindowId, int itemId, int pageIndex)
        {
            templateFile.AppendLine(GetCreateFrameMapBasic(layoutWindowId, itemId, pageIndex));
            string name = GetLayoutItemName(layoutWindowId, itemId, pageIndex);
            if (LayoutHelper.IsItemNameEmptyOrDefault(name))
            {
                var contentType = LayoutHelper.GetFrameMetadataValue(_application, layoutWindowId, pageIndex, itemId, "ContentType");
                if (contentType == "Image")
                {
                    templateFile.AppendLine(" Name \"" + Resource.Image_Frame_Tag + "\"");
                }
                else if (!string.IsNullOrEmpty(name))
                {
                    templateFile.AppendLine(GetLayoutItemNameText(layoutWindowId, itemId, pageIndex));
                }
            }
            else
            {
                templateFile.AppendLine(GetLayoutItemNameText(layoutWindowId, itemId, pageIndex));
            }

            string value = GetMetadataMapBasicString(layoutWindowId, pageIndex, itemId, "ContentType");
            if (value != "")
            {
                templateFile.AppendLine(" Metadata " + value + " ");
            }
        }

        /// <summary>
        /// Builds Create Frame (left,top) (right, bottom) followed by pen, brush and priority,
        /// separated by single spaces. The mapper, browser, legend and empty-frame writers all
        /// start their command from this.
        /// </summary>
        private string GetCreateFrameMapBasic(int layoutWindowId, int itemId, int pageIndex)
        {
            string penString = GetLayoutItemPenString(layoutWindowId, itemId, pageIndex);
            string brushString = GetLayoutItemBrushString(layoutWindowId, itemId, pageIndex);
            string priority = GetLayoutItemPriorityString(layoutWindowId, itemId, pageIndex);
            return "Create Frame " + GetLayoutItemXy(layoutWindowId, itemId, pageIndex) + " " + penString + " " + brushString + " " + priority;
        }

        /// <summary>
        /// Generates the next free name for a map, browser or legend frame as label-number,
        /// advancing that type's counter past every name already in _itemNamelist. Example: with
        /// label-1 and label-2 taken and the counter at 1, it tries 1 and 2, returns label-3 and
        /// leaves the counter at 4. The result is added to the set so no later item gets it, and
        /// any other type returns null.
        /// </summary>
        private string GetNextNameString(int layoutWindowId, int itemType)
        {
            string nextName = null;
            switch (itemType)
            {
                case ((int)LayoutItemType.LayoutItemTypeMapper):
                    nextName = String.Format("{0}-{1}", Resource.Map, _mapIndex++);
                    while (_itemNamelist.Contains(nextName))
                    {
                        nextName = String.Format("{0}-{1}", Resource.Map, _mapIndex++);
                    }
                    break;
                case ((int)LayoutItemType.LayoutItemTypeBrowser):
                    nextName = String.Format("{0}-{1}", Resource.Browser, _browserIndex++);
                    while (_itemNamelist.Contains(nextName))
                    {
                        nextName = String.Format("{0}-{1}", Resource.Browser, _browserIndex++);
                    }
                    break;
                case ((int)LayoutItemType.LayoutItemTypeLegend):
                    nextName = String.Format("{0}-{1}", Resource.Legend, _legendIndex++);
                    while (_itemNamelist.Contains(nextName))
                    {
                        nextName = String.Format("{0}-{1}", Resource.Legend, _legendIndex++);
                    }
                    break;
            }
            if (!string.IsNullOrEmpty(nextName))
            {
                _itemNamelist.Add(nextName);
            }
            return nextName;
        }

        /// <summary>
        /// Returns the name fragment to append to a frame command. It gives a generated Name "..."
        /// with surrounding spaces when the current name is empty or default, and a space followed
        /// by the existing Name clause otherwise. It returns null when the type cannot be read or
        /// when no name can be generated for that type; string concatenation treats the starting
        /// null as empty.
        /// </summary>
        private string GetIncrementedItemNameText(int layoutWindowId, int itemId, int pageIndex)
        {
            string type = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},11)", layoutWindowId, pageIndex, itemId));
            if (type == null)
            {
                return null;
            }
            string itemName = null;
            int itemType = Convert.ToInt32(type);

            if (LayoutHelper.IsItemNameEmptyOrDefault(GetLayoutItemName(layoutWindowId, itemId, pageIndex)))
            {
                string newName = GetNextNameString(layoutWindowId, itemType);
                if (!string.IsNullOrEmpty(newName))
                {
                    itemName = itemName + " Name \"" + newName + "\" ";
                }
            }
            else
            {
                itemName = itemName + " " + GetLayoutItemNameText(layoutWindowId, itemId, pageIndex);
            }
            return itemName;
        }

        /// <summary>
        /// Writes one line for a legend frame: the Create Frame base, a name and ContentType Legend
        /// metadata. When present, it also adds a MapperFrameAssociationId and the legend's title,
        /// subtitle, style, fonts, sizes and unit as further SetKey clauses.
        /// </summary>
        private void AppendLayoutItemLegends(StringBuilder templateFile, int layoutWindowId, int itemId, int pageIndex)
        {
            string newCommand = GetCreateFrameMapBasic(layoutWindowId, itemId, pageIndex);
            var newLayoutCommand = GetIncrementedItemNameText(layoutWindowId, itemId, pageIndex);
            if (!string.IsNullOrEmpty(newLayoutCommand))
            {
                newCommand += newLayoutCommand;
            }
            newCommand += " Metadata Setkey \"ContentType\" To \"Legend\"";


            // The value read here is used as the id of the map window the legend refers to, and 0
            // or empty means no association is written. The id is turned into a frame index and
            // type, and that frame's unique id is stored, tying the legend to the same kind of
            // value the mapper writer stores for its own frame.
            var mapper = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendTeltaTro, pageIndex);
            if (!string.IsNullOrEmpty(mapper))
            {
                int frameId = Convert.ToInt32(mapper);
                if (frameId != 0)
                {
                    int frameType = 0;
                    int itemIndex = LayoutHelper.GetFrameIdFromMapWindowId(_application, layoutWindowId, frameId, out frameType);
                    if (itemIndex != -1)
                    {
                        var uniqueId = LayoutHelper.GetFrameUniqueId(_application, layoutWindowId, itemIndex, frameType);
                        if (!string.IsNullOrEmpty(uniqueId))
                        {
                            newCommand = newCommand + " Setkey \"MapperFrameAssociationId\" To \"" + uniqueId + "\" ";
                        }
                    }
                }
            }
            var title = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendMapTitle, pageIndex);
            var titleFont = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendMapTitleFont, pageIndex);

            // Each double-quote character in the font text is replaced by a backslash followed by
            // two double quotes before the text is placed inside the quoted SetKey value.
            titleFont = titleFont.Replace("\"", "\\\"\"");

            var subTitle = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendMapSubTitle, pageIndex);
            var subTitleFont = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendMapSubTitleFont, pageIndex);

            subTitleFont = subTitleFont.Replace("\"", "\\\"\"");

            var style = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendMapStyle, pageIndex);
            var styleFont = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendStyleTextFont, pageIndex);

            styleFont = styleFont.Replace("\"", "\\\"\"");
            var autoFontSize = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendAutoFontSize, pageIndex);
            var lineWidth = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendLineWidth, pageIndex);
            var regionWidth = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendRegionWidth, pageIndex);
            var regionHeight = LayoutHelper.GetLegendInfo(_application, layoutWindowId, itemId, (int)LayoutLegendInfoType.LayoutLegendRegionHeight, pageIndex);
            // Each present setting adds its own SetKey clause ending in a space, in this fixed
            // order, and empty settings are skipped.
            if (!string.IsNullOrEmpty(title))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultTitle\" To \"" + title + "\" ";
            }
            if (!string.IsNullOrEmpty(titleFont))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultTitleFont\" To \"" + titleFont + "\" ";
            }
            if (!string.IsNullOrEmpty(subTitle))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultSubTitle\" To \"" + subTitle + "\" ";
            }
            if (!string.IsNullOrEmpty(subTitleFont))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultSubtitleFont\" To \"" + subTitleFont + "\" ";
            }
            if (!string.IsNullOrEmpty(style))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultStyle\" To \"" + style + "\" ";
            }
            if (!string.IsNullOrEmpty(styleFont))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultStyleFont\" To \"" + styleFont + "\" ";
            }
            if (!string.IsNullOrEmpty(autoFontSize))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultAutoFontSize\" To \"" + autoFontSize + "\" ";
            }
            if (!string.IsNullOrEmpty(lineWidth))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultLineWidth\" To \"" + lineWidth + "\" ";
            }
            if (!string.IsNullOrEmpty(regionWidth))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultRegionWidth\" To \"" + regionWidth + "\" ";
            }
            if (!string.IsNullOrEmpty(regionHeight))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultRegionHeight\" To \"" + regionHeight + "\" ";
            }
            // The region unit is the session's current unit, the same value used in every Units
            // clause.
            var unit = GetUnit();
            if (!string.IsNullOrEmpty(unit))
            {
                newCommand = newCommand + "Setkey \"LegendDefaultRegionUnit\" To \"" + unit + "\" ";
            }
            templateFile.AppendLine(newCommand);
        }

        /// <summary>
        /// Writes one line for a map frame: the Create Frame base, a name, ContentType Mapper, and
        /// the frame's unique id as MapperFrameAssociationId, the key legends also use for their
        /// association.
        /// </summary>
        private void AppendLayoutItemMapper(StringBuilder templateFile, int layoutWindowId, int itemId, int pageIndex)
        {
            string newCommand = GetCreateFrameMapBasic(layoutWindowId, itemId, pageIndex);
            var newLayoutCommand = GetIncrementedItemNameText(layoutWindowId, itemId, pageIndex);
            if (!string.IsNullOrEmpty(newLayoutCommand))
            {
                newCommand += newLayoutCommand;
            }
            newCommand += " Metadata Setkey \"ContentType\" To \"Mapper\"";
            newCommand = newCommand + " Setkey \"MapperFrameAssociationId\" To \"" + LayoutHelper.GetFrameUniqueId(_application, layoutWindowId, itemId, pageIndex) + "\"";

            templateFile.AppendLine(newCommand);
        }

        /// <summary>
        /// Writes one line for a browser frame: the Create Frame base, a name and ContentType
        /// Browser metadata, with no association id.
        /// </summary>
        private void AppendLayoutItemBrowser(StringBuilder templateFile, int layoutWindowId, int itemId, int pageIndex)
        {
            string newCommand = GetCreateFrameMapBasic(layoutWindowId, itemId, pageIndex);
            var newLayoutCommand = GetIncrementedItemNameText(layoutWindowId, itemId, pageIndex);
            if (!string.IsNullOrEmpty(newLayoutCommand))
            {
                newCommand += newLayoutCommand;
            }
            newCommand += " Metadata Setkey \"ContentType\" To \"Browser\" ";
            templateFile.AppendLine(newCommand);
        }

        /// <summary>
        /// Returns the current session unit name, re-read on every call rather than cached.
        /// </summary>
        private string GetUnit()
        {
            return _application.EvalMapBasicCommand(string.Format("SessionInfo({0})", 4));
        }

        /// <summary>
        /// Returns Units "unit", or an empty string when the session reports no unit. In that case
        /// position and size lines end without a Units clause.
        /// </summary>
        private string GetUnitsText()
        {
            var unit = GetUnit();
            if (!string.IsNullOrEmpty(unit))
            {
                return "Units \"" + unit + "\"";
            }
            return "";
        }

        /// <summary>
        /// Brush and pen strings are returned exactly as the host formats them. The text, image and
        /// custom frame writers compare them against fixed default strings.
        /// </summary>
        private string GetLayoutItemBrushString(int layoutWindowId, int itemId, int pageIndex)
        {
            return _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0}, {1}, {2}, 16)", layoutWindowId, pageIndex, itemId));
        }

        private string GetLayoutItemPenString(int layoutWindowId, int itemId, int pageIndex)
        {
            return _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0}, {1}, {2}, 15)", layoutWindowId, pageIndex, itemId));
        }

        /// <summary>
        /// Convert.ToInt32 of a null string gives 0, so an unreadable priority becomes Priority 0,
        /// while a non-numeric value throws.
        /// </summary>
        private string GetLayoutItemPriorityString(int layoutWindowId, int itemId, int pageIndex)
        {
            return "Priority " + Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},17)", layoutWindowId, pageIndex, itemId)));
        }

        /// <summary>
        /// Maps the alignment code to justify Left, justify Center or justify Right, and any other
        /// code gives an empty string.
        /// </summary>
        private string GetLayoutItemTextJustify(int layoutWindowId, int itemId, int pageIndex)
        {
            var justifyCommand = "";
            switch (Convert.ToInt32(_application.EvalMapBasicCommand(string.Format("ObjectInfo(LayoutPageItemInfo({0}, {1}, {2}, 13),5)", layoutWindowId, pageIndex, itemId))))
            {
                case ((int)LayoutPageTextAlignment.LayoutPageTextAlignmentLeft):
                    justifyCommand = "Left";
                    break;
                case ((int)LayoutPageTextAlignment.LayoutPageTextAlignmentCenter):
                    justifyCommand = "Center";
                    break;
                case ((int)LayoutPageTextAlignment.LayoutPageTextAlignmentRight):
                    justifyCommand = "Right";
                    break;

            }
            if (!string.IsNullOrEmpty(justifyCommand))
            {
                return "justify " + justifyCommand;
            }
            return "";
        }

        /// <summary>
        /// The position and size getters return the host value reformatted by
        /// LayoutHelper.DoubleToMbString with precision 4. They return null when the host returns
        /// null, which leaves that value empty in the concatenated command.
        /// </summary>
        private string GetLayoutItemPositionX(int layoutWindowId, int itemId, int pageIndex)
        {
            var pageX = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},1)", layoutWindowId, pageIndex, itemId));
            if (pageX != null)
            {
                return LayoutHelper.DoubleToMbString(pageX, 4);
            }
            return null;
        }

        private string GetLayoutItemPositionY(int layoutWindowId, int itemId, int pageIndex)
        {
            var pageY = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},2)", layoutWindowId, pageIndex, itemId));
            if (pageY != null)
            {
                return LayoutHelper.DoubleToMbString(pageY, 4);
            }
            return null;
        }

        private string GetLayoutItemWidth(int layoutWindowId, int itemId, int pageIndex)
        {
            var itemWidth = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},3)", layoutWindowId, pageIndex, itemId));
            if (itemWidth != null)
            {
                return LayoutHelper.DoubleToMbString(itemWidth, 4);
            }
            return null;
        }

        private string GetLayoutItemHeight(int layoutWindowId, int itemId, int pageIndex)
        {
            var itemHeight = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},4)", layoutWindowId, pageIndex, itemId));
            if (itemHeight != null)
            {
                return LayoutHelper.DoubleToMbString(itemHeight, 4);
            }
            return null;
        }

        /// <summary>
        /// Returns the frame rectangle as (left,top) (right, bottom) built from the item's position
        /// and size, with right = x + width and bottom = y + height. For example, x 1, y 2, width
        /// 3.5 and height 1.25 give (1,2) (4.5, 3.25) before formatting. Left and top are formatted
        /// from the host's strings, and right and bottom from the computed doubles.
        /// </summary>
        private string GetLayoutItemXy(int layoutWindowId, int itemId, int pageIndex)
        {
            var pageX = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},1)", layoutWindowId, pageIndex, itemId));
            var pageY = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},2)", layoutWindowId, pageIndex, itemId));
            var itemWidth = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},3)", layoutWindowId, pageIndex, itemId));
            var itemHeight = _application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},4)", layoutWindowId, pageIndex, itemId));
            var convertedPageX = LayoutHelper.StringToDouble(pageX);
            var convertedItemWidth = LayoutHelper.StringToDouble(itemWidth);
            var convertedPageY = LayoutHelper.StringToDouble(pageY);
            var convertedItemHeight = LayoutHelper.StringToDouble(itemHeight);
            var rightBottomCoordinateX = convertedPageX + convertedItemWidth;
            var rightBottomCoordinateY = convertedPageY + convertedItemHeight;
            string left = LayoutHelper.DoubleToMbString(pageX, 4);
            string top = LayoutHelper.DoubleToMbString(pageY, 4);
            string right = LayoutHelper.DoubleToMbString(rightBottomCoordinateX, 4);
            string bottom = LayoutHelper.DoubleToMbString(rightBottomCoordinateY, 4);
            return "(" + left + "," + top + ") (" + right + ", " + bottom + ")";
        }

        /// <summary>
        /// Returns only the first corner of the shape's geometry; the point writer uses it as the
        /// point's position.
        /// </summary>
        private string GetLayoutItemShapeLeftTopPosition(int layoutWindowId, int itemId, int pageIndex)
        {
            var leftTopX = _application.EvalMapBasicCommand(string.Format("ObjectGeography(LayoutPageItemInfo({0},{1},{2},13), 1)", layoutWindowId, pageIndex, itemId));
            var leftTopY = _application.EvalMapBasicCommand(string.Format("ObjectGeography(LayoutPageItemInfo({0},{1},{2},13), 2)", layoutWindowId, pageIndex, itemId));
            string shapeItemX = LayoutHelper.DoubleToMbString(leftTopX, 4);
            string shapeItemY = LayoutHelper.DoubleToMbString(leftTopY, 4);
            return "(" + shapeItemX + "," + shapeItemY + ")";
        }

        /// <summary>
        /// Returns the shape's bounds as (x1,y1) (x2, y2), read from its geometry rather than from
        /// the frame's position and size.
        /// </summary>
        private string GetLayoutItemShapePosition(int layoutWindowId, int itemId, int pageIndex)
        {
            var leftTopX = _application.EvalMapBasicCommand(string.Format("ObjectGeography(LayoutPageItemInfo({0},{1},{2},13), 1)", layoutWindowId, pageIndex, itemId));
            var leftTopY = _application.EvalMapBasicCommand(string.Format("ObjectGeography(LayoutPageItemInfo({0},{1},{2},13), 2)", layoutWindowId, pageIndex, itemId));
            var rightBottomX = _application.EvalMapBasicCommand(string.Format("ObjectGeography(LayoutPageItemInfo({0},{1},{2},13), 3)", layoutWindowId, pageIndex, itemId));
            var rightBottomY = _application.EvalMapBasicCommand(string.Format("ObjectGeography(LayoutPageItemInfo({0},{1},{2},13), 4)", layoutWindowId, pageIndex, itemId));

            string leftItemX = LayoutHelper.DoubleToMbString(leftTopX, 4);
            string leftItemY = LayoutHelper.DoubleToMbString(leftTopY, 4);
            string rightItemX = LayoutHelper.DoubleToMbString(rightBottomX, 4);
            string rightItemY = LayoutHelper.DoubleToMbString(rightBottomY, 4);

            return "(" + leftItemX + "," + leftItemY + ") (" + rightItemX + ", " + rightItemY + ")";
        }

        #endregion


    }
}
