using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI
{
    /// <summary>
    /// Reads and writes the colour side file (ghx) of a raster: its render style
    /// (RasterHandler/RenderStyle), its colour transforms and hill shading (through
    /// <see cref="GhxSerializer"/>).
    /// </summary>
    public static class GhxHelper
    {
        private const string PseudoTransformName = "Transform1";

        /// <summary>
        /// The ghx file the engine keeps for the raster; null when the raster cannot be opened.
        /// </summary>
        public static string GetGhxFileName(string rasterFileName)
        {
            try
            {
                IRasterDataset dataset = RasterDatasetFactory.Open(rasterFileName, new RasterOpenArgs { CacheMode = RasterCacheMode.Disable });
                try
                {
                    string ghxFileName;
                    dataset.GetGhxFileName(out ghxFileName);
                    return ghxFileName;
                }
                finally
                {
                    dataset.Close();
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// The render style stored in the ghx file; null when the file or its RenderStyle is missing.
        /// </summary>
        public static RenderSettingInfo LoadGhxRenderingSettings(string ghxFileName)
        {
            if (!File.Exists(ghxFileName))
            {
                return null;
            }

            XElement style = XDocument.Load(ghxFileName).Descendants("RenderStyle").FirstOrDefault();
            RenderStyleType active;
            if (style == null || !Enum.TryParse((string)style.Attribute("value"), out active))
            {
                return null;
            }

            var info = new RenderSettingInfo
            {
                ActiveRenderStyleType = active,
                UnderviewMethod = (int?)style.Attribute("underview") ?? 0,
                EnableAlpha = (bool?)style.Attribute("alpha") ?? false,
                RenderStyleDefinitionInfo = new Dictionary<RenderComponent, RenderDefinitionInfo>()
            };
            foreach (XElement definition in style.Descendants())
            {
                RenderComponent component;
                if (Enum.TryParse(definition.Name.LocalName, out component) && definition.Attribute("name") != null)
                {
                    info.RenderStyleDefinitionInfo[component] = new RenderDefinitionInfo
                    {
                        TransformName = (string)definition.Attribute("name"),
                        FieldId = (int?)definition.Attribute("field") ?? 0,
                        BandId = (int?)definition.Attribute("band") ?? 0
                    };
                }
            }

            return info;
        }

        /// <summary>
        /// Stores the render style in the ghx file, creating the file when needed. RGB channels go
        /// under an RGB element, the other components directly under RenderStyle.
        /// </summary>
        public static void SaveGhxRenderingSetting(string ghxFileName, RenderSettingInfo renderStyleInfo)
        {
            XDocument xdoc = LoadOrCreate(ghxFileName);
            GhxSerializer.EnsureColorNodes(xdoc);
            XElement rasterHandler = xdoc.Descendants("RasterHandler").First();
            rasterHandler.Elements("RenderStyle").Remove();

            var style = new XElement("RenderStyle",
                new XAttribute("value", renderStyleInfo.ActiveRenderStyleType),
                new XAttribute("underview", renderStyleInfo.UnderviewMethod),
                new XAttribute("alpha", renderStyleInfo.EnableAlpha.ToString().ToLower()));
            XElement rgb = null;
            if (renderStyleInfo.RenderStyleDefinitionInfo != null)
            {
                foreach (KeyValuePair<RenderComponent, RenderDefinitionInfo> definition in renderStyleInfo.RenderStyleDefinitionInfo)
                {
                    var element = new XElement(definition.Key.ToString(),
                        new XAttribute("name", definition.Value.TransformName ?? RenderDefinitionInfo.GetTransformName(definition.Key)),
                        new XAttribute("field", definition.Value.FieldId),
                        new XAttribute("band", definition.Value.BandId));
                    bool isChannel = definition.Key == RenderComponent.Red || definition.Key == RenderComponent.Green || definition.Key == RenderComponent.Blue;
                    if (isChannel)
                    {
                        if (rgb == null)
                        {
                            rgb = new XElement("RGB");
                            style.Add(rgb);
                        }

                        rgb.Add(element);
                    }
                    else
                    {
                        style.Add(element);
                    }
                }
            }

            rasterHandler.Add(style);
            xdoc.Save(ghxFileName);
        }

        /// <summary>The named colour transform of the ghx file; null when it has none.</summary>
        public static RasterTransform LoadRasterTransformSetting(string ghxFileName, string transformName)
        {
            if (!File.Exists(ghxFileName))
            {
                return null;
            }

            var serializer = new GhxSerializer { FileName = ghxFileName, TransformName = transformName };
            using (XmlReader reader = XmlReader.Create(ghxFileName))
            {
                serializer.ReadXml(reader);
            }

            return serializer.Transform;
        }

        /// <summary>Writes a colour transform (or its hill shading) into the ghx file.</summary>
        public static void SaveGhxSetting(RasterTransform transform, string ghxFileName, GhxSaveMode saveMode, string transformName, bool includeHillShade)
        {
            if (!File.Exists(ghxFileName))
            {
                LoadOrCreate(ghxFileName).Save(ghxFileName);
            }

            var serializer = new GhxSerializer
            {
                FileName = ghxFileName,
                Transform = transform,
                TransformName = transformName,
                SaveMode = saveMode,
                IncludeHillShade = includeHillShade
            };
            serializer.WriteXml(null);
        }

        /// <summary>
        /// The hill shading of the raster's pseudo colour transform; null when there is none.
        /// </summary>
        public static HillShade LoadHillShadeSetting(string rasterFileName)
        {
            string ghxFileName = GetGhxFileName(rasterFileName);
            return string.IsNullOrEmpty(ghxFileName) ? null : LoadRasterTransformSetting(ghxFileName, PseudoTransformName)?.HillShadeOptions;
        }

        /// <summary>
        /// Stores the hill shading in the raster's pseudo colour transform.
        /// </summary>
        public static void SaveHillShadeSetting(HillShade hillShade, string rasterFileName, int fieldIndex, int bandIndex)
        {
            string ghxFileName = GetGhxFileName(rasterFileName);
            if (string.IsNullOrEmpty(ghxFileName) || hillShade == null)
            {
                return;
            }

            RasterTransform transform = LoadRasterTransformSetting(ghxFileName, PseudoTransformName) ?? new RasterTransform();
            transform.HillShadeOptions = hillShade;
            SaveGhxSetting(transform, ghxFileName, GhxSaveMode.HillShade, PseudoTransformName, true);
        }

        private static XDocument LoadOrCreate(string ghxFileName)
        {
            return File.Exists(ghxFileName) ? XDocument.Load(ghxFileName) : new XDocument(new XElement("ghx"));
        }
    }
}
