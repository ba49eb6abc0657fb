/*
 * Writes the current layout of a LayoutControl to a layout template file as one XML document. The
 * public Save sets the application name and calls the private Save, which gets an open stream from
 * SaveToStream, writes the built document to it and closes it. SaveToStream builds the root
 * element with name, schema version, time and application attributes, then appends the layout
 * size, the printer conditions and the feature list, in that order. Building the feature list
 * first gives each map frame port an id in the shared services dictionary, so that map
 * placeholders can look their id up while every feature is written with its own fresh id.
 */
using System;
using System.IO;
using System.Xml;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Drawing;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// Save the Layout to a .mlt file
    /// </summary>
    public class LayoutTemplatePersistence : WorkSpacePersistence
    {
        // File extension for Layout Template
        public const string FileExtensionMLT = ".mlt";

        /// <summary>
        /// Directory of the last saved file, kept with a trailing backslash; set by SaveToStream.
        /// </summary>
        private string _defaultPath;
        private LayoutControl _layoutControl;
        /// <summary>
        /// Helper bound to this object and to the control's layout; it writes frame dimensions,
        /// drop shadows, placeholder tags, north arrows, scale bars and non-frame features into the
        /// elements built here.
        /// </summary>
        private LayoutPersistence _layoutPersistence;
        /// <summary>
        /// This object seen through the services interface it implements, which supplies the XML
        /// document, new ids and the port-to-id dictionary used by the save methods.
        /// </summary>
        private IMxpInternalPersistenceServices _services;

        /// <summary>
        /// Construct a LayoutTemplatePersistence
        /// </summary>
        /// <param name="layoutControl"></param>
        public LayoutTemplatePersistence(LayoutControl layoutControl)
        {
            _layoutControl = layoutControl;

            _layoutPersistence = new LayoutPersistence(this);
            _layoutPersistence.Layout = _layoutControl.LayoutDoc;

            _services = this;
        }

        /// <summary>
        /// Various flavours of Save to .mlt 
        /// </summary>
        /// <param name="fileName"></param>
        private FileStream SaveToStream(String fileName)
        {
            // The file is created, or an existing one truncated, before any XML is built, and the
            // stream is returned still open for the caller to fill.
            FileStream stream = null;

            // Example: for C:\maps\city.mlt the directory is C:\maps and the stored path becomes
            // C:\maps\.
            _defaultPath = Path.GetDirectoryName(fileName);
            if (!_defaultPath.EndsWith("\\"))
                _defaultPath += "\\";

            // The file name without folder or extension becomes the template's name attribute,
            // e.g. city for C:\maps\city.mlt.
            string layoutName = Path.GetFileNameWithoutExtension(fileName);

            // Create the new file
            stream = File.Open(fileName, FileMode.Create);

            // Root element; its version attribute carries the schema version constant, and date is
            // the local time of this save in XML date-time form.
            XmlElement LayoutTemplateDefinitionElement = CreateElement(LayoutTemplateElements.LayoutTemplateDefinition);
            SetAttribute(LayoutTemplateDefinitionElement, "name", layoutName);
            SetAttribute(LayoutTemplateDefinitionElement, "version", LayoutTemplateAttributes.curSupportedSchemaVersion);

            SetAttribute(LayoutTemplateDefinitionElement, "date", XmlConvert.ToString(DateTime.Now));
            SetAttribute(LayoutTemplateDefinitionElement, "xmlns:gml", "http://www.opengis.net/gml");
            // ApplicationName is the text set by the public Save, of the form appName version
            // appVersion.
            SetAttribute(LayoutTemplateDefinitionElement, "application", ApplicationName);

            // Save the layout size
            LayoutPersistence layoutPersistence = new LayoutPersistence(this);
            layoutPersistence.Layout = _layoutControl.LayoutDoc;
            // Children go under the root in a fixed order: layout size, printer conditions, then
            // the feature list.
            LayoutTemplateDefinitionElement.AppendChild(layoutPersistence.SaveLayoutSize());

            // Save the printer settings
            WindowPersistence windowPersistence = new WindowPersistence(this);
            // SavePrinterSettings returns null when the control's printer settings are not valid;
            // no drawing attributes are passed for a template.
            LayoutTemplateDefinitionElement.AppendChild(
                windowPersistence.SavePrinterSettings(
                    LayoutTemplateElements.LayoutTemplatePrinterConditions,
                    _layoutControl.PrinterSettings,
                    null));

            // Save all placeholders
            LayoutTemplateDefinitionElement.AppendChild(SavePlaceholderList());

            IMxpInternalPersistenceServices services = this;
            // The root is attached to the services document only after the whole tree is built;
            // the caller then writes that document to the stream.
            services.Document.AppendChild(LayoutTemplateDefinitionElement);

            return stream;
        }

        private void Save(String fileName)
        {
            FileStream stream = null;
            IMxpInternalPersistenceServices iserv = this;

            try
            {
                // SaveToStream returns the open stream with the document fully built; writing and
                // closing happen in the finally block.
                stream = SaveToStream(fileName);
            }
            finally
            {
                // If SaveToStream throws, stream stays null and no document is written.
                if (stream != null)
                {
                    iserv.Document.Save(stream);
                    stream.Close();
                }
            }

        }
        /// <summary>
        /// Save to .mlt file and write out the application name and version to the header
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="appName"></param>
        /// <param name="appVersion"></param>
        public void Save(String fileName,
            String appName, String appVersion)
        {
            // Example: appName MyApp and appVersion 2.0 give the header text MyApp version 2.0.
            ApplicationName = appName + " version " + appVersion;
            Save(fileName);
        }

        /// <summary>
        /// Used for browser and empty frames: the given tag, the frame dimensions from the helper
        /// and the border style, with no id attribute.
        /// </summary>
        private XmlElement SaveTemplateFramePlaceholder(string elementTag, LayoutPort layoutPort)
        {
            XmlElement framePlaceholderElement = CreateElement(elementTag);
            _layoutPersistence.AttachLayoutFrameDimensions(framePlaceholderElement, layoutPort);
            framePlaceholderElement.AppendChild(SaveStyle(_services, layoutPort.BorderStyle));

            return framePlaceholderElement;
        }

        /// <summary>
        /// Unlike other frames, a map frame placeholder has an id, read from the dictionary that
        /// RegisterMapFramePlaceholders filled; the lookup needs that registration to have run for
        /// this port.
        /// </summary>
        private XmlElement SaveMapFramePlaceholder(LayoutPort layoutPort)
        {
            XmlElement placeholderElement = CreateElement(LayoutTemplateElements.LayoutMapFramePlaceholder);
            string placeholderRef = _services.Dictionary[layoutPort];
            placeholderElement.SetAttribute("id", placeholderRef);

            _layoutPersistence.AttachLayoutFrameDimensions(placeholderElement, layoutPort);
            placeholderElement.AppendChild(SaveStyle(_services, layoutPort.BorderStyle));

            return placeholderElement;
        }

        /// <summary>
        /// Besides dimensions and border, a replaceable text placeholder keeps its font with text
        /// color and its current text as a Text child.
        /// </summary>
        private XmlElement SaveReplaceableTextPlaceholder(ReplaceableText replaceableText)
        {
            XmlElement textFrameElement = CreateElement(LayoutTemplateElements.LayoutReplaceableTextPlaceholder);
            _layoutPersistence.AttachLayoutFrameDimensions(textFrameElement, replaceableText);
            textFrameElement.AppendChild(SaveStyle(_services, replaceableText.BorderStyle));
            textFrameElement.AppendChild(SaveFontStyle(replaceableText.Font, replaceableText.TextColor));
            textFrameElement.AppendChild(NewElement("Text", replaceableText.Text));

            return textFrameElement;
        }

        /// <summary>
        /// Builds one feature element with a fresh id and a drop shadow, then adds either a
        /// placeholder for a frame or the helper's content for a non-frame feature.
        /// </summary>
        private XmlElement SaveTemplateFeature(LayoutFeature layoutFeature)
        {
            XmlElement layoutFeatureElement = CreateElement(LayoutTemplateElements.LayoutTemplateFeature);

            // Ids are drawn here after all map frame ids were registered, so feature ids come
            // later in the same sequence.
            String featureRef = (this as IMxpInternalPersistenceServices).GetNextID();
            SetAttribute(layoutFeatureElement, "id", featureRef);

            _layoutPersistence.AttachDropShadow(layoutFeatureElement, layoutFeature);

            // process any frame content, else append non-frame feature
            if (layoutFeature.IsFrame)
            {
                // The port types are tested in order and the first match wins; a port matching
                // none, or a null port, leaves the feature with only its id and drop shadow.
                LayoutPort layoutPort = layoutFeature.Port as LayoutPort;

                XmlElement placeholder = CreateElement(LayoutTemplateElements.LayoutTemplatePlaceholder);
                _layoutPersistence.AttachPlaceholderTag(placeholder, layoutFeature);

                if (layoutPort is BrowserLayoutPort || layoutPort is EmptyBrowserLayoutPort)
                {
                    placeholder.AppendChild(SaveTemplateFramePlaceholder(LayoutTemplateElements.LayoutBrowserFramePlaceholder, layoutPort));
                    layoutFeatureElement.AppendChild(placeholder);
                }
                else if (layoutPort is MapLayoutPort || layoutPort is EmptyMapLayoutPort)
                {
                    placeholder.AppendChild(SaveMapFramePlaceholder(layoutPort));
                    layoutFeatureElement.AppendChild(placeholder);
                }
                else if (layoutPort is NorthArrowLayoutPort)
                {
                    // North arrow and scale bar skip the placeholder wrapper: the helper's
                    // element, built from the port and the map port it is linked to, goes straight
                    // under the feature.
                    NorthArrowLayoutPort northArrowPort = layoutPort as NorthArrowLayoutPort;
                    // Northarrow is special case of linked map frame
                    layoutFeatureElement.AppendChild(_layoutPersistence.SaveNorthArrow(northArrowPort, northArrowPort.LinkedLayoutPort));
                }
                else if (layoutPort is ScaleBarLayoutPort)
                {
                    ScaleBarLayoutPort scaleBarPort = layoutPort as ScaleBarLayoutPort;
                    // ScaleBar is special case of linked map frame
                    layoutFeatureElement.AppendChild(_layoutPersistence.SaveScaleBar(scaleBarPort, scaleBarPort.LinkedLayoutPort));
                }
                else if (layoutPort is EmptyLayoutPort)
                {
                    placeholder.AppendChild(SaveTemplateFramePlaceholder(LayoutTemplateElements.LayoutEmptyFramePlaceholder, layoutPort));
                    layoutFeatureElement.AppendChild(placeholder);
                }
                else if (layoutPort is ReplaceableText)
                {
                    placeholder.AppendChild(SaveReplaceableTextPlaceholder(layoutPort as ReplaceableText));
                    layoutFeatureElement.AppendChild(placeholder);
                }
            }
            else
            {
                _layoutPersistence.AppendNonFrameFeature(layoutFeatureElement, layoutFeature, featureRef);
            }

            return layoutFeatureElement;
        }

        /// <summary>
        /// Gives each map or empty map frame port an id in the services dictionary before any
        /// feature is written, so SaveMapFramePlaceholder finds it whatever the feature order.
        /// </summary>
        private void RegisterMapFramePlaceholders()
        {
            foreach (LayoutFeature layoutFeature in _layoutControl.LayoutDoc.Features)
            {
                if (layoutFeature.IsFrame)
                {
                    LayoutPort layoutPort = layoutFeature.Port as LayoutPort;
                    if (layoutPort != null)
                    {
                        if (layoutPort is MapLayoutPort || layoutPort is EmptyMapLayoutPort)
                        {
                            string mapRef = _services.GetNextID();
                            _services.Dictionary.Add(layoutPort, mapRef);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Registration must run before the loop; the list then holds one feature element per
        /// layout feature, in the layout's feature order.
        /// </summary>
        private XmlElement SavePlaceholderList()
        {
            RegisterMapFramePlaceholders();

            XmlElement placeholderListElement = CreateElement(LayoutTemplateElements.LayoutTemplateFeatureList);
            foreach (LayoutFeature layoutFeature in _layoutControl.LayoutDoc.Features)
            {
                placeholderListElement.AppendChild(SaveTemplateFeature(layoutFeature));
            }
            return placeholderListElement;
        }
    }
}
