using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TeltaTro.Types;

namespace TeltaTro.MelsaNex.Samples.LayoutTemplate
{
    /// <summary>
    /// The template galleries a layout can be saved into.
    /// </summary>
    public enum TemplateType
    {
        User,
        Shared
    }

    /// <summary>
    /// One entry of a template gallery: the script file, its thumbnail and its name.
    /// </summary>
    public class TemplateFile
    {
        public string TemplateName { get; set; }
        public string TemplateDescription { get; set; }
        /// <summary>The script's file name, in the gallery folder.</summary>
        public string FileName { get; set; }
        /// <summary>The folder of the template's images, thumbnail and custom frames, by name.</summary>
        public string TemplateFolderPath { get; set; }
        public string ThumbnailPath { get; set; }
        public TemplateType Type { get; set; }
    }

    /// <summary>
    /// Keeps the galleries: each is a folder holding the template scripts, a folder per template,
    /// and the list of its templates (Templates.xml).
    /// </summary>
    public class LayoutTemplateFileManager
    {
        public const string IndexFileName = "Templates.xml";

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<TemplateFile>));

        public static LayoutTemplateFileManager Instance { get; } = new LayoutTemplateFileManager();

        /// <summary>
        /// The gallery folders; the user's gallery is in the user's application data, the shared
        /// one in the machine's.
        /// </summary>
        public IDictionary<TemplateType, string> Folders { get; } = new Dictionary<TemplateType, string>
        {
            [TemplateType.User] = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeltaTro", "LayoutTemplates"),
            [TemplateType.Shared] = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TeltaTro", "LayoutTemplates")
        };

        public string TemplateTypeToFolderPath(TemplateType type)
        {
            return Folders[type];
        }

        /// <summary>
        /// The gallery's templates; null when its list cannot be read.
        /// </summary>
        public List<TemplateFile> TemplateTypeToTemplateFiles(TemplateType type)
        {
            try
            {
                return Read(TemplateTypeToFolderPath(type));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds the template to its gallery's list (in place of one of the same name).
        /// </summary>
        public void AddTemplateFile(TemplateFile file)
        {
            var folder = TemplateTypeToFolderPath(file.Type);
            var files = Read(folder);
            files.RemoveAll(f => string.Equals(f.TemplateName, file.TemplateName, StringComparison.OrdinalIgnoreCase));
            files.Add(file);
            Write(folder, files);
        }

        /// <summary>
        /// Deletes the template's script and folder and takes it off its gallery's list.
        /// </summary>
        public bool RemoveTemplateFile(TemplateFile file, List<TemplateFile> files)
        {
            try
            {
                var folder = TemplateTypeToFolderPath(file.Type);
                var script = Path.Combine(folder, file.FileName);
                if (File.Exists(script))
                {
                    File.Delete(script);
                }
                var templateFolder = Path.Combine(folder, file.TemplateFolderPath ?? string.Empty);
                if (!string.IsNullOrEmpty(file.TemplateFolderPath) && Directory.Exists(templateFolder))
                {
                    Directory.Delete(templateFolder, true);
                }
                files.Remove(file);
                Write(folder, files);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a list of the one template into the folder (a template exported on its own).
        /// </summary>
        public bool SaveTemplate(TemplateFile file, string folder)
        {
            try
            {
                Write(folder, new List<TemplateFile> { file });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Has the host save the layout window as a PNG image in the folder; returns its path.
        /// </summary>
        public string GenerateThumbnail(string folder, string fileName, int windowId, ITeltaTroPro application)
        {
            var path = Path.Combine(folder, fileName + ".png");
            application.RunMapBasicCommand(string.Format("Save Window {0} As \"{1}\" Type \"PNG\"", windowId, path), false);
            return path;
        }

        private static List<TemplateFile> Read(string folder)
        {
            var index = Path.Combine(folder, IndexFileName);
            if (!File.Exists(index))
            {
                return new List<TemplateFile>();
            }
            using (var stream = File.OpenRead(index))
            {
                return (List<TemplateFile>)Serializer.Deserialize(stream);
            }
        }

        private static void Write(string folder, List<TemplateFile> files)
        {
            Directory.CreateDirectory(folder);
            using (var stream = File.Create(Path.Combine(folder, IndexFileName)))
            {
                Serializer.Serialize(stream, files);
            }
        }
    }
}
