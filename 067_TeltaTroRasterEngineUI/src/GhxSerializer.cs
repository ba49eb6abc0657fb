/*
 * Reads and writes raster colour-transform settings kept in a GHX XML file, mapping XML elements
 * to and from a RasterTransform object. ReadXml loads the whole document from a reader, picks the
 * Transform element whose name attribute equals TransformName, and fills a new RasterTransform
 * from its children, parsing numbers with en-US rules. WriteXml and WriteDescription reopen the
 * file at FileName, create or update elements from Transform, and overwrite the file with indented
 * XML. Both run under one static lock shared by every instance. SaveMode chooses between the full
 * colour section, with hill shading added when IncludeHillShade is set, and hill shading alone.
 * ReplaceGhxDescription copies Transform elements from another file into the transform slots named
 * by a GHX file's RenderStyle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TeltaTro.RasterEngine.Models;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Globalization;
using System.IO;
using TeltaTro.RasterEngine.UI.Helpers;
using System.Data;
using System.Xml.XPath;
using TeltaTro.RasterEngine.Common;
namespace TeltaTro.RasterEngine.UI
{
    /// <summary>
    /// Serializer class for ghx new XML based colour format
    /// </summary>
    public class GhxSerializer : IXmlSerializable
    {
       #region Private Declarations
        /// <summary>
        /// Single monitor shared by all instances, set once in the static constructor. WriteXml and
        /// WriteDescription both lock on it, so their read-modify-save cycles on a file never
        /// interleave within one process.
        /// </summary>
        private static Object lockObjWrite;
        /// <summary>
        /// Backing value for TransformName. "Transform1" is also the name DeleteTransformNodes
        /// treats as the single-transform case, which it keeps apart from the RGB transform names.
        /// </summary>
        private string _transformName = "Transform1";
        #endregion

        #region Static Constructor
        static GhxSerializer()
        {
            // The static constructor runs before any instance or static member is used, so every
            // lock statement sees this same object rather than a null.
            lockObjWrite = new object();
        }
        #endregion

        #region IXmlSerializable


        /// <summary>
        /// Serializer class no need to have the schema implemented
        /// </summary>
        /// <returns>returns null because of no implementation</returns>
        public XmlSchema GetSchema()
        {
            // IXmlSerializable lets GetSchema return null when no schema is supplied. All reading
            // and writing here is done by hand with LINQ to XML.
            return null;
        }

        /// <summary>
        /// Gets/Sets Raster Transform class
        /// </summary>
        public RasterTransform Transform { get; set; }

        /// <summary>
        /// Gets/Sets Filename to read/write
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets/Sets name of the transform to read/write
        /// </summary>
        public string TransformName
        {
            // This name is matched exactly and case-sensitively against the name attribute of
            // Transform elements, both when reading and when writing.
            get { return _transformName; }
            set { _transformName = value; }
        }

        /// <summary>
        /// Gets/Sets whether hill shading options need to be saved or not
        /// </summary>
        public bool IncludeHillShade { get; set; }

        /// <summary>
        /// Gets/Sets serialization mode. By default its SaveColor mode
        /// </summary>
        public GhxSaveMode SaveMode;
        /// <summary>
        /// Read the GHX file and update it to instance of RasterTransform class
        /// </summary>
        /// <param name="reader">XML reader pointing to the transform node in GHX</param>

        public void ReadXml(XmlReader reader)
        {
            // Cleared first so that a document with no Transform of the requested name leaves
            // Transform null, which the caller can test.
            Transform = null;
            // Loads everything from the reader's current position, so the reader is consumed. The
            // lookups below run on the in-memory tree, not on the stream.
            XDocument xdoc = XDocument.Load(reader);
            // The first Colour element anywhere in the document is used, whether or not it
            // contains the matched Transform. It only supplies the version number.
            XElement colorElm = xdoc.Descendants("Colour").FirstOrDefault();
            // Every Transform element checked before a match is found must carry a name attribute,
            // because its Value is read without a null check.
            XElement description = xdoc.Descendants("Transform").FirstOrDefault(elm =>
                                                     elm.Attribute("name").Value.Equals(TransformName));
            // When no Transform matches, nothing below runs and Transform stays null.
            if (description != null)
            {
                Transform = new RasterTransform();
                // A file that has the named Transform but no Colour element leaves
                // GhxColorVersion unset. A missing or unparsable version
                // leaves GhxColorVersion unset or sets it to 0.
                if (colorElm != null && colorElm.HasAttributes && colorElm.Attribute("version") != null)
                {
                    int colorversion = 0;
                    // A version text that does not parse as an integer leaves colorversion at 0,
                    // and 0 is what gets stored.
                    Int32.TryParse(colorElm.Attribute("version").Value, out colorversion);
                    Transform.GhxColorVersion = colorversion;
                }
                bool raster_transformOptions = false;
                // The UserDefinedMapping attribute must be present on the matched Transform.
                // Boolean.TryParse accepts "true" or "false" in any letter case, and any other
                // text gives false.
                Boolean.TryParse(description.Attribute("UserDefinedMapping").Value, out raster_transformOptions);
                Transform.IsUserDefinedMapping = raster_transformOptions;
                // Descendants searches every depth under this Transform, so the first Datamapping
                // found in document order wins, wherever it sits.
                XElement xelement = description.Descendants("Datamapping").FirstOrDefault();
                if (xelement != null)
                {
                    int datamap = 0;
                    Int32.TryParse(xelement.Value, out datamap);
                    // The parsed integer is cast straight to the enum without a range check. For
                    // example, "3" becomes the member whose underlying value is 3, and unparsable
                    // text becomes 0.
                    Transform.DataTransformMethod = (DataTransformMethodType)datamap;
                }
                XElement bandpass = description.Descendants("Bandpass").FirstOrDefault();
                if (bandpass != null)
                {
                    bool bandpassEnable;
                    // Once a Bandpass element exists, it must have an enable attribute and BPType,
                    // BP1 and BP2 children. The reads below do not check for null.
                    Boolean.TryParse(bandpass.Attribute("enable").Value, out bandpassEnable);
                    Transform.IsClipLimitsEnabled = bandpassEnable;
                    int bptype = 0;
                    Int32.TryParse(bandpass.Descendants("BPType").FirstOrDefault().Value, out bptype);
                    // As with Datamapping, the integer text is cast directly to BreakType. A value
                    // of 0 is used when the text does not parse.
                    Transform.ClipLimitsDefinedIn = (BreakType)bptype;
                    XElement bp1Node = bandpass.Descendants("BP1").FirstOrDefault();
                    XElement bp2Node = bandpass.Descendants("BP2").FirstOrDefault();
                    double bp1;
                    // With only AllowDecimalPoint and AllowLeadingSign under en-US, "-12.5" parses
                    // to -12.5. "1,000.5", "1E3" and text with surrounding spaces all fail and
                    // leave 0.
                    Double.TryParse(bp1Node.Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out bp1);
                    double bp2;
                    Double.TryParse(bp2Node.Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out bp2);
                    Transform.BP1 = bp1;
                    Transform.BP2 = bp2;
                }
                XElement papName = description.Descendants("PaletteName").FirstOrDefault();
                // A missing PaletteName gives an empty string rather than null, so later code can
                // test it with string.IsNullOrEmpty.
                Transform.PaletteName = papName == null ? string.Empty : papName.Value.ToString();
                XElement nullColour = description.Descendants("NullColour").FirstOrDefault();
                if (nullColour != null)
                {
                    NullColor nullColor = new NullColor();
                    // Each channel is parsed as a byte, so values outside 0 to 255, such as "300"
                    // or "-1", fail and leave that channel at 0.
                    byte red = 0; byte green = 0; byte blue = 0; byte alpha = 0;
                    byte.TryParse(nullColour.Attribute("r").Value, out red);
                    byte.TryParse(nullColour.Attribute("g").Value, out green);
                    byte.TryParse(nullColour.Attribute("b").Value, out blue);
                    byte.TryParse(nullColour.Attribute("a").Value, out alpha);
                    bool isVisible;
                    // The visible attribute must exist alongside r, g, b and a on NullColour. Text
                    // that does not parse gives false.
                    Boolean.TryParse(nullColour.Attribute("visible").Value, out isVisible);

                    nullColor.R = red;
                    nullColor.G = green;
                    nullColor.B = blue;
                    nullColor.A = alpha;
                    nullColor.IsNullColorVisible = isVisible;
                    Transform.NullClr = nullColor;
                }
                // Reverse is optional. When it is absent, IsReverse keeps whatever value a new
                // RasterTransform starts with.
                XElement reverse = description.Descendants("Reverse").FirstOrDefault();
                if (reverse != null)
                {
                    bool isReverse;
                    Boolean.TryParse(reverse.Value, out isReverse);
                    Transform.IsReverse = isReverse;
                }
                // The ClipMinMaxColour text is read as a boolean and stored as
                // AreClipLimitsTransparent. Unparsable text gives false.
                XElement clipMinMaxColor = description.Descendants("ClipMinMaxColour").FirstOrDefault();
                if (clipMinMaxColor != null)
                {
                    bool AreClipLimitsTransparent;
                    Boolean.TryParse(clipMinMaxColor.Value, out AreClipLimitsTransparent);
                    Transform.AreClipLimitsTransparent = AreClipLimitsTransparent;
                }
                XElement hillshade = description.Descendants("Hillshade").FirstOrDefault();
                if (hillshade != null)
                {
                    // A Hillshade element must have an enable attribute and Position, Shadow,
                    // Inclination, Intensity and Saturation children. Position is stored as the
                    // azimuth.
                    HillShade hillshadeOption = new HillShade();
                    bool isHillShadeEnabled;
                    Boolean.TryParse(hillshade.Attribute("enable").Value, out isHillShadeEnabled);
                    hillshadeOption.IsHillShadeEnabled = isHillShadeEnabled;
                    double azimuth;
                    // Descendants also reaches into Highlights, which has its own Position. The
                    // hill-shade's own Position is picked only because it comes before Highlights
                    // in document order, and WriteHillShading writes it that way.
                    Double.TryParse(hillshade.Descendants("Position").FirstOrDefault().Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out azimuth);
                    hillshadeOption.Azimuth = azimuth;
                    double shadow;
                    Double.TryParse(hillshade.Descendants("Shadow").FirstOrDefault().Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out shadow);
                    hillshadeOption.Shadow = shadow;
                    double inclination;
                    Double.TryParse(hillshade.Descendants("Inclination").FirstOrDefault().Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out inclination);
                    hillshadeOption.Inclination = inclination;
                    double intensity;
                    Double.TryParse(hillshade.Descendants("Intensity").FirstOrDefault().Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out intensity);
                    hillshadeOption.Intensity = intensity;
                    double saturation;
                    Double.TryParse(hillshade.Descendants("Saturation").FirstOrDefault().Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out saturation);
                    hillshadeOption.Saturation = saturation;

                    // Highlights is optional. Without it, HighlightInfo is left as the new
                    // HillShade sets it.
                    var hilightInfo = hillshade.Descendants("Highlights").FirstOrDefault();
                    if (hilightInfo != null)
                    {
                        Highlight highlight = new Highlight();
                        bool highlightEnabled = false;
                        // Highlights needs an enable attribute and Inclination, Intensity and
                        // Position children. The same en-US parsing rules apply.
                        Boolean.TryParse(hilightInfo.Attribute("enable").Value, out highlightEnabled);
                        highlight.IsHighlightEnabled = highlightEnabled;
                        double inclinationh;
                        Double.TryParse(hilightInfo.Descendants("Inclination").FirstOrDefault().Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out inclinationh);
                        highlight.Inclination = inclinationh;
                        double intensityh;
                        Double.TryParse(hilightInfo.Descendants("Intensity").FirstOrDefault().Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out intensityh);
                        highlight.Intensity = intensityh;
                        double azimuth1;
                        Double.TryParse(hilightInfo.Descendants("Position").FirstOrDefault().Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out azimuth1);
                        highlight.Azimuth = azimuth1;
                        hillshadeOption.HighlightInfo = highlight;
                    }
                    Transform.HillShadeOptions = hillshadeOption;
                }
                // Reproduction holds the user-defined break settings. Its presence alone is enough
                // to create a UserDefinedColorOptions, even when it has no children.
                var userDefBreakEle = description.Descendants("Reproduction").FirstOrDefault();
                if (userDefBreakEle != null)
                {
                    UserDefinedColorOptions userDefBreak = new UserDefinedColorOptions();
                    var interpolateNode = userDefBreakEle.Descendants("Interpolate").FirstOrDefault();
                    if (interpolateNode != null)
                    {
                        bool canInterp;
                        // Interpolate needs both its enable and RGB attributes once the element
                        // exists.
                        Boolean.TryParse(interpolateNode.Attribute("enable").Value, out canInterp);
                        userDefBreak.CanInterpolate = canInterp;
                        bool canRGB;
                        Boolean.TryParse(interpolateNode.Attribute("RGB").Value, out canRGB);
                        userDefBreak.CanRGB = canRGB;
                    }
                    var breakTypeNode = userDefBreakEle.Descendants("BreakType").FirstOrDefault();
                    if (breakTypeNode != null)
                    {
                        int intbtype;
                        Int32.TryParse(breakTypeNode.Value, out intbtype);
                        // BreakType text is cast to the BreakType enum. The Interval and
                        // OptionType attributes are optional and are checked one by one.
                        userDefBreak.UserDefinedBreakType = (BreakType)intbtype;
                        if (breakTypeNode.HasAttributes && breakTypeNode.Attribute("Interval") != null)
                        {
                            uint numInterval;
                            // Parsed as unsigned, so "-1" or non-numeric text leaves NumIntervals
                            // at 0.
                            UInt32.TryParse(breakTypeNode.Attribute("Interval").Value, out numInterval);
                            userDefBreak.NumIntervals = numInterval;
                        }
                        if (breakTypeNode.HasAttributes && breakTypeNode.Attribute("OptionType") != null)
                        {
                            // OptionType is copied as raw text, with no parsing.
                            userDefBreak.BreakOptionType = breakTypeNode.Attribute("OptionType").Value;
                        }
                    }
                    // Collects every record element at any depth under Reproduction, in document
                    // order. Each record must carry r, g, b, a and value attributes.
                    var colorRecords = userDefBreakEle.Descendants("record").ToList();
                    // With no records, UserdefinedBreakDetails is not assigned at all, so it keeps
                    // its default rather than holding an empty list.
                    if (colorRecords.Count > 0)
                    {
                        List<ColorTable> colors = new List<ColorTable>();
                        colorRecords.ForEach(delegate(XElement color)
                        {
                            ColorTable colordetails = new ColorTable();

                            byte red = 0; byte green = 0; byte blue = 0; byte alpha = 0;
                            Double breakValue;
                            Byte.TryParse(color.Attribute("r").Value, out red);
                            Byte.TryParse(color.Attribute("g").Value, out green);
                            Byte.TryParse(color.Attribute("b").Value, out blue);
                            Byte.TryParse(color.Attribute("a").Value, out alpha);
                            // The break value uses the same en-US rules as the other doubles. A
                            // record with value="0.5" and r="255" becomes a ColorTable with
                            // BreakValue 0.5 and R 255, placed in file order.
                            Double.TryParse(color.Attribute("value").Value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.GetCultureInfo("en-US"), out breakValue);
                            colordetails.R = red;
                            colordetails.B = blue;
                            colordetails.G = green;
                            colordetails.A = alpha;
                            colordetails.BreakValue = breakValue;
                            colors.Add(colordetails);
                        });
                        userDefBreak.UserdefinedBreakDetails = colors;
                    }
                    Transform.UserDefinedBreaks = userDefBreak;
                }
            }
        }

        /// <summary>
        /// Writes the raster transform to the file 
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // Nothing is written when there is no target file or no Transform to save. The method
            // returns silently in both cases.
            if (string.IsNullOrEmpty(FileName) || Transform == null) return;
            // Load, edit and save happen inside the lock, so a second writer in the same process
            // cannot save in between and have its changes overwritten.
            lock (lockObjWrite)
            {
                XDocument xdoc;
                // FileMode.Open requires the file to exist already. FileShare.ReadWrite lets it
                // open even while another handle has it open. The stream closes before the save
                // below reopens the same path.
                using (FileStream fstream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fstream))
                {
                    xdoc = XDocument.Load(sr);
                }
                // EnsureColorNodes guarantees at least one Colour element exists, so the lookup on
                // the next line cannot return null.
                EnsureColorNodes(xdoc);
                var colorElm = xdoc.Descendants("Colour").FirstOrDefault();
                // The first Description at any depth under Colour, which may belong to any
                // transform.
                var descElm = colorElm.Descendants("Description").FirstOrDefault();
                // With a SaveMode other than Color or HillShade, no element changes, but the
                // document is still saved back below.
                switch (SaveMode)
                {
                    case GhxSaveMode.Color:
                        WriteColorSection(colorElm, Transform, IncludeHillShade);
                        break;
                    case GhxSaveMode.HillShade:
                        // In HillShade mode, WriteHillShading receives the first Description under
                        // Colour, whichever transform it belongs to. Without one, a Description is
                        // added under the named transform.
                        if (descElm == null)
                        {
                            var hsTransformsList = colorElm.Elements("TransformsList").FirstOrDefault();
                            if (hsTransformsList == null)
                            {
                                hsTransformsList = new XElement("TransformsList");
                                colorElm.Add(hsTransformsList);
                            }
                            // Every Transform under TransformsList must carry a name attribute for
                            // this lookup. When none matches, a new one is created with the name
                            // and mapping flag.
                            var hsTransformElm = hsTransformsList.Elements("Transform").FirstOrDefault(elem => elem.Attribute("name").Value.Equals(TransformName));
                            if (hsTransformElm == null)
                            {
                                hsTransformElm = new XElement("Transform");
                                hsTransformElm.SetAttributeValue("name", TransformName);
                                // The flag is written in lower case, "true" or "false", the same
                                // form the other boolean values in the file use.
                                hsTransformElm.SetAttributeValue("UserDefinedMapping", Transform.IsUserDefinedMapping.ToString().ToLower());
                                hsTransformsList.Add(hsTransformElm);
                            }
                            descElm = new XElement("Description");
                            hsTransformElm.Add(descElm);
                        }
                        WriteHillShading(descElm, Transform);
                        break;

                }
                // XmlWriter.Create on a path creates or truncates the file, so the saved document
                // replaces the whole previous contents.
                var xmlSettings = new XmlWriterSettings { Indent = true };
                using (XmlWriter WriteStream = XmlWriter.Create(FileName, xmlSettings))
                {
                    xdoc.Save(WriteStream);
                    WriteStream.Close();
                    WriteStream.Dispose();
                }
            }
        }
        /// <summary>
        /// Writes the transform into the colour section of the ghx
        /// </summary>
        /// <param name="colour"></param>
        /// <param name="transformInfo"></param>
        /// <param name="includeHillShade"></param>
        private void WriteColorSection(XElement colour, RasterTransform transformInfo, bool includeHillShade)
        {
            // Only a direct TransformsList child of Colour is considered. One is appended when
            // missing, so DeleteTransformNodes can rely on exactly one being present in the usual
            // case.
            var transformsList = colour.Elements("TransformsList").FirstOrDefault();
            if(transformsList == null)
            {
                transformsList = new XElement("TransformsList");
                colour.Add(transformsList);
            }

            // The PreserveGhxTransformNodes setting must be present and parse as a boolean.
            // Otherwise bool.Parse throws before anything is written.
            if (!bool.Parse(RasterConfiguration.AppSettings["PreserveGhxTransformNodes"]))
            {
                // deletes other transform nodes so that only one Transform node is in Ghx file
                DeleteTransformNodes(colour);
            }

            // adds transform to the node.
            var transformElm = transformsList.Elements("Transform")
                                              .SingleOrDefault(elem => elem.Attribute("name").Value.Equals(TransformName));
            // The lookup above uses SingleOrDefault, so two Transform elements sharing
            // TransformName make it throw. When none matches, a new element is appended to
            // TransformsList.
            if(transformElm == null)
            {
                transformElm = new XElement("Transform");
                transformsList.Add(transformElm);
            }
            // Name and mapping are rewritten even on an existing element, so the element always
            // matches TransformName and the model afterwards.
            transformElm.SetAttributeValue("name", TransformName);
            transformElm.SetAttributeValue("UserDefinedMapping",
                                           transformInfo.IsUserDefinedMapping.ToString().ToLower());
            // Only a direct Description child counts, and SingleOrDefault throws when there are
            // two. The sections below are added under this Description when they are new.
            var descriptionElm = transformElm.Elements("Description").SingleOrDefault();
            if(descriptionElm == null)
            {
                descriptionElm = new XElement("Description");
                transformElm.Add(descriptionElm);
            }
            // An existing NullColour anywhere under the transform is updated in place. When
            // NullClr is null, any NullColour already in the file is left untouched.
            if (transformInfo.NullClr != null)
            {
                //Adding Null Colour
                var nullColorElm = transformElm.Descendants("NullColour").FirstOrDefault();
                if (nullColorElm == null)
                {
                    nullColorElm = new XElement("NullColour");
                    descriptionElm.Add(nullColorElm);
                }
                // Bytes are formatted with en-US, so 255 is written as "255", the form ReadXml
                // parses back with byte.TryParse.
                nullColorElm.SetAttributeValue("visible", transformInfo.NullClr.IsNullColorVisible.ToString().ToLower());
                nullColorElm.SetAttributeValue("r", transformInfo.NullClr.R.ToString(CultureInfo.GetCultureInfo("en-US")));
                nullColorElm.SetAttributeValue("g", transformInfo.NullClr.G.ToString(CultureInfo.GetCultureInfo("en-US")));
                nullColorElm.SetAttributeValue("b", transformInfo.NullClr.B.ToString(CultureInfo.GetCultureInfo("en-US")));
                nullColorElm.SetAttributeValue("a", transformInfo.NullClr.A.ToString(CultureInfo.GetCultureInfo("en-US")));
            }
            var dataMappingElm = transformElm.Descendants("Datamapping").FirstOrDefault();
            if (dataMappingElm == null)
            {
                dataMappingElm = new XElement("Datamapping");
                descriptionElm.Add(dataMappingElm);
            }
            // The enum is stored as its integer value, which ReadXml casts straight back, so the
            // numbering of DataTransformMethodType must stay stable.
            dataMappingElm.Value = ((int)transformInfo.DataTransformMethod).ToString();
            // User preferences are fetched on every save, so a change to the display mode takes
            // effect on the next write.
            var globalPref  = RasterConfig.GetUserPreferences();
            //To export the histo type 1 among the mode8, histogram type window in giving type as 1. 
            if ( transformInfo.DataTransformMethod == DataTransformMethodType.Histogram && 
                globalPref.Handler.DisplayMode == RasterEngine.Common.DisplayMode.mode8)
            {
                // Only the Histogram method combined with mode8 display marks the element with
                // HistogramType="1".
                dataMappingElm.SetAttributeValue("HistogramType", "1");
            }
            else
            {
                // Any other combination strips every attribute from Datamapping, not only
                // HistogramType.
                dataMappingElm.RemoveAttributes();
            }
            var bandPassNode = transformElm.Descendants("Bandpass").FirstOrDefault();
            // IsBandPassNotNull only controls whether a missing Bandpass is created. A Bandpass
            // that already exists is always rewritten from the model.
            if (bandPassNode == null && transformInfo.IsBandPassNotNull)
            {
                //Check IsBandPassNotNull before creating a new node
                bandPassNode = new XElement("Bandpass");
                descriptionElm.Add(bandPassNode);
            }
            if (bandPassNode != null)
            {
                bandPassNode.SetAttributeValue("enable",
                                               transformInfo.IsClipLimitsEnabled.ToString().ToLower());
                var bptypeNode = bandPassNode.Descendants("BPType").FirstOrDefault();
                if (bptypeNode == null)
                {
                    bptypeNode = new XElement("BPType");
                    bandPassNode.Add(bptypeNode);
                }
                // BPType, BP1 and BP2 are each created if missing and then overwritten. BP1 = 0.25
                // is written as "0.25" under en-US, matching the reader's parsing.
                bptypeNode.SetValue(((int)transformInfo.ClipLimitsDefinedIn).ToString());
                var bptypeChild1 = bandPassNode.Descendants("BP1").FirstOrDefault();
                if (bptypeChild1 == null)
                {
                    bptypeChild1 = new XElement("BP1");
                    bandPassNode.Add(bptypeChild1);
                }
                bptypeChild1.SetValue(transformInfo.BP1.ToString(CultureInfo.GetCultureInfo("en-US")));
                var bptypeChild2 = bandPassNode.Descendants("BP2").FirstOrDefault();
                if (bptypeChild2 == null)
                {
                    bptypeChild2 = new XElement("BP2");
                    bandPassNode.Add(bptypeChild2);
                }
                bptypeChild2.SetValue(transformInfo.BP2.ToString(CultureInfo.GetCultureInfo("en-US")));
            }
            var paletteNameNode = transformElm.Descendants("PaletteName").FirstOrDefault();
            // Same pattern as Bandpass: IsPaletteNameNotNull gates only creation, and an existing
            // PaletteName element is always updated.
            if (paletteNameNode == null && transformInfo.IsPaletteNameNotNull)
            {
                //Check if PaletteName is not null before creating a new node
                paletteNameNode = new XElement("PaletteName");
                descriptionElm.Add(paletteNameNode);
            }
            if (paletteNameNode != null)
            {
                if (string.IsNullOrEmpty(transformInfo.PaletteName))
                {
                    // An empty name is replaced by ColorHelper.DefaultColorFile, both in the file
                    // and on the model object itself, so the caller's Transform changes as a side
                    // effect of saving.
                    transformInfo.PaletteName = ColorHelper.DefaultColorFile;
                }
                paletteNameNode.Value = transformInfo.PaletteName;
            }
            var reverseFlag = transformElm.Descendants("Reverse").FirstOrDefault();
            // Reverse is created only when the model reports IsReverseNotNull. An existing element
            // is always updated.
            if (transformElm.Descendants("Reverse").FirstOrDefault() == null && transformInfo.IsReverseNotNull)
            {
                reverseFlag = new XElement("Reverse");
                descriptionElm.Add(reverseFlag);
            }
            if (reverseFlag != null)
            {
                reverseFlag.Value = transformInfo.IsReverse.ToString().ToLower(); // need to save the value as lower for Backward compatability
            }
            var clipNode = transformElm.Descendants("ClipMinMaxColour").FirstOrDefault();
            // ClipMinMaxColour follows the same create-only-when-set rule, and its value is
            // written in lower case.
            if (clipNode == null && transformInfo.AreClipLimitsTransparentNotNull)
            {
                //Check if AreClipLimitsTransparent is not Null before creating new node
                clipNode = new XElement("ClipMinMaxColour");
                descriptionElm.Add(clipNode);
            }
            if (clipNode != null)
            {
                clipNode.Value = transformInfo.AreClipLimitsTransparent.ToString().ToLower();
            }

            // A null UserDefinedBreaks removes any Reproduction under the transform, in the else
            // branch further down.
            if (transformInfo.UserDefinedBreaks != null )
            {
                XElement interpolateNode;
                // A fresh Reproduction skeleton is built only when none exists and the model has
                // break details. It is inserted right after Description inside the Transform, in
                // the order Interpolate, BreakType, ColourTable.
                if (transformElm.Descendants("Reproduction").FirstOrDefault() == null && transformInfo.UserDefinedBreaks.UserdefinedBreakDetails != null )
                {
                    var reproductionNode = new XElement("Reproduction");
                    interpolateNode = new XElement("Interpolate");
                    var breakTypeNode = new XElement("BreakType");
                    interpolateNode.SetAttributeValue("enable", "true");
                    // These starting values, enable "true", RGB true and break type 0, are
                    // overwritten by the model values a few lines down.
                    interpolateNode.SetAttributeValue("RGB", true);
                    breakTypeNode.SetValue("0");
                    descriptionElm.AddAfterSelf(reproductionNode);
                    reproductionNode.Add(interpolateNode);
                    interpolateNode.AddAfterSelf(breakTypeNode);
                    var clrTblNode = new XElement("ColourTable");
                    breakTypeNode.AddAfterSelf(clrTblNode);
                }
                else
                {
                     // Otherwise the existing Interpolate is reused. It can be null, in which case
                     // its attributes are simply not written.
                     interpolateNode = transformElm.Descendants("Interpolate").FirstOrDefault();
                }
                if (interpolateNode != null)
                {
                    interpolateNode.SetAttributeValue("enable", transformInfo.UserDefinedBreaks.CanInterpolate.ToString().ToLower());
                    interpolateNode.SetAttributeValue("RGB", transformInfo.UserDefinedBreaks.CanRGB.ToString().ToLower());
                }
                var breaktypeNodeValue = transformElm.Descendants("BreakType").FirstOrDefault();
                if (breaktypeNodeValue != null)
                {
                    // Break type is written as an integer, and Interval as NumIntervals. When
                    // BreakOptionType is null, SetAttributeValue removes the OptionType attribute
                    // instead of writing it.
                    breaktypeNodeValue.Value = ((int)transformInfo.UserDefinedBreaks.UserDefinedBreakType).ToString();
                    breaktypeNodeValue.SetAttributeValue("Interval", transformInfo.UserDefinedBreaks.NumIntervals.ToString());
                    breaktypeNodeValue.SetAttributeValue("OptionType", transformInfo.UserDefinedBreaks.BreakOptionType);
                }
                //To remove the RasterColorRecord while updating the values
                transformElm.Descendants("record").Remove();
                // All record elements under the transform were removed just above, so the colour
                // table is replaced rather than merged. For example, five records in the file and
                // three in the model leave three. When break details exist, a ColourTable must be
                // present to receive them.
                var clrTblNodeDetails = transformElm.Descendants("ColourTable").FirstOrDefault();
                if (transformInfo.UserDefinedBreaks.UserdefinedBreakDetails != null)
                {
                    foreach (ColorTable ReproductionColorRecord in transformInfo.UserDefinedBreaks.UserdefinedBreakDetails)
                    {
                        XElement record = new XElement("record");
                        // The value attribute comes from BreakXmlValue, not BreakValue. The byte
                        // channels are converted to text by XAttribute.
                        record.SetAttributeValue("value", ReproductionColorRecord.BreakXmlValue);
                        record.SetAttributeValue("r", ReproductionColorRecord.R);
                        record.SetAttributeValue("g", ReproductionColorRecord.G);
                        record.SetAttributeValue("b", ReproductionColorRecord.B);
                        record.SetAttributeValue("a", ReproductionColorRecord.A);
                        clrTblNodeDetails.Add(record);
                    }
                }
            }
            else
            {
               // Only direct Reproduction children of the Transform are removed. The Select is an
               // identity projection.
               transformElm.Elements("Reproduction").Select(x => x).Remove();
            }
            if (includeHillShade)
            {
               // Hill shading is written under this transform's own Description, not under the
               // first Description in the file.
               WriteHillShading(descriptionElm, transformInfo);
            }
        }
        /// <summary>
        /// Deletes all transform nodes in the ghx file.
        /// </summary>
        /// <param name="colour"></param>
        private void DeleteTransformNodes(XElement colour)
        {
            // Single throws unless Colour has exactly one TransformsList. WriteColorSection
            // creates one beforehand if it was missing.
            var transformsList = colour.Elements("TransformsList").Single();
            // Two rules are kept. "Transform1" never coexists with the RGB names, and
            // "CommonTransform" never coexists with the per-channel names. For example, saving
            // "RedTransform" removes Transform1 and CommonTransform but keeps GreenTransform and
            // BlueTransform.
            string[] rgbTransformNames = { "RedTransform",
                                               "BlueTransform",
                                               "GreenTransform",
                                               "CommonTransform"};
            string[] individualrgbTransformNames = {"RedTransform",
                                                        "BlueTransform",
                                                        "GreenTransform"};
            if (TransformName.Equals("Transform1"))
            {
                //deletes RGB nodes from ghx
                transformsList.Elements("Transform").Where(element => rgbTransformNames.Contains(element.Attribute("name").Value)).Remove();
            }
            else
            {
                // deletes Single Transform node
                transformsList.Elements("Transform").Where(element => element.Attribute("name").Value.Equals("Transform1")).Remove();
                // Saving "CommonTransform" removes Transform1 and the three channel transforms.
                // Any name outside these sets removes only Transform1.
                if (TransformName.Equals("CommonTransform"))
                {
                    // deletes individual RGB transform nodes
                    transformsList.Elements("Transform").Where(element => individualrgbTransformNames.Contains(element.Attribute("name").Value)).Remove();
                }
                else if (individualrgbTransformNames.Contains(TransformName))
                {
                    // Saving one channel transform removes the shared CommonTransform, leaving the
                    // other channel transforms in place.
                    transformsList.Elements("Transform").Where(element => element.Attribute("name").Value.Equals("CommonTransform")).Remove();
                }
            }
        }

        /// <summary>
        /// Removes the transformList node and create a new node for Ghx writing
        /// </summary>
        private void CreateRootNode()
        {
            // Clears all child nodes of the first ghx element but keeps its attributes, then
            // saves. First throws if the file has no ghx element.
            XDocument xdoc = XDocument.Load(FileName);
            xdoc.Descendants("ghx").First().RemoveNodes();
            xdoc.Save(FileName);
        }
        public void WriteDescription(string fileName, bool includeHillShade)
        {
            // The guard checks the FileName property, and FileName is also the file that is
            // cleared and rewritten below.
            if (string.IsNullOrEmpty(FileName) || Transform == null) return;
            lock (lockObjWrite)
            {
                // Clearing runs inside the lock, so clear, reload and rebuild form one unit per
                // process. The reload below reads the file just cleared.
                CreateRootNode();
                XDocument xdoc;
                using (FileStream fstream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fstream))
                {
                    xdoc = XDocument.Load(sr);
                }

                // This is the same ghx element CreateRootNode emptied, so every lookup under it
                // below finds nothing. Each element is newly created, and only where the model's
                // NotNull flags or non-null values allow.
                var descriptionElmParent = xdoc.Descendants("ghx").FirstOrDefault();
                switch (SaveMode)
                {
                    case GhxSaveMode.Color:
                        // Unlike WriteColorSection, the Transform goes directly under ghx, with no
                        // RasterHandler, Colour or TransformsList around it.
                        var transformElm = descriptionElmParent.Elements("Transform")
                                                .SingleOrDefault(elem => elem.Attribute("name").Value.Equals(TransformName));
                        if (transformElm == null)
                        {
                            transformElm = new XElement("Transform");
                            descriptionElmParent.Add(transformElm);
                        }
                        transformElm.SetAttributeValue("name", TransformName);
                        transformElm.SetAttributeValue("UserDefinedMapping",
                                                                        Transform.IsUserDefinedMapping.ToString().ToLower());
                        var descriptionElm = transformElm.Elements("Description").SingleOrDefault();
                        if (descriptionElm == null)
                        {
                            descriptionElm = new XElement("Description");
                            transformElm.Add(descriptionElm);
                        }
                        if (Transform.NullClr != null)
                        {
                            //Adding Null Colour
                            var nullColorElm = transformElm.Descendants("NullColour").FirstOrDefault();
                            if (nullColorElm == null)
                            {
                                nullColorElm = new XElement("NullColour");
                                descriptionElm.Add(nullColorElm);
                            }
                            nullColorElm.SetAttributeValue("visible", Transform.NullClr.IsNullColorVisible.ToString().ToLower());
                            nullColorElm.SetAttributeValue("r", Transform.NullClr.R.ToString(CultureInfo.GetCultureInfo("en-US")));
                            nullColorElm.SetAttributeValue("g", Transform.NullClr.G.ToString(CultureInfo.GetCultureInfo("en-US")));
                            nullColorElm.SetAttributeValue("b", Transform.NullClr.B.ToString(CultureInfo.GetCultureInfo("en-US")));
                            nullColorElm.SetAttributeValue("a", Transform.NullClr.A.ToString(CultureInfo.GetCultureInfo("en-US")));
                        }
                        var dataMappingElm = transformElm.Descendants("Datamapping").FirstOrDefault();
                        if (dataMappingElm == null)
                        {
                            dataMappingElm = new XElement("Datamapping");
                            descriptionElm.Add(dataMappingElm);
                        }
                        // As in WriteColorSection, the enum is stored as its integer and
                        // HistogramType is added only for Histogram in mode8.
                        dataMappingElm.Value = ((int)Transform.DataTransformMethod).ToString();
                        var globalPref = RasterConfig.GetUserPreferences();
                        //To export the histo type 1 among the mode8, histogram type window in giving type as 1. 
                        if (Transform.DataTransformMethod == DataTransformMethodType.Histogram && globalPref.Handler.DisplayMode == RasterEngine.Common.DisplayMode.mode8)
                        {
                            dataMappingElm.SetAttributeValue("HistogramType", "1");
                        }
                        else
                        {
                            dataMappingElm.RemoveAttributes();
                        }

                        var bandPassNode = transformElm.Descendants("Bandpass").FirstOrDefault();
                        // Because the root was just cleared, Bandpass, PaletteName, Reverse and
                        // ClipMinMaxColour each appear only when their NotNull flag on the model
                        // is set.
                        if (bandPassNode == null && Transform.IsBandPassNotNull)
                        {
                            //Check IsBandPassNotNull before creating a new node
                            bandPassNode = new XElement("Bandpass");
                            descriptionElm.Add(bandPassNode);
                        }
                        if (bandPassNode != null)
                        {
                            bandPassNode.SetAttributeValue("enable",
                                                           Transform.IsClipLimitsEnabled.ToString().ToLower());
                            var bptypeNode = bandPassNode.Descendants("BPType").FirstOrDefault();
                            if (bptypeNode == null)
                            {
                                bptypeNode = new XElement("BPType");
                                bandPassNode.Add(bptypeNode);
                            }
                            bptypeNode.SetValue(((int)Transform.ClipLimitsDefinedIn).ToString());
                            var bptypeChild1 = bandPassNode.Descendants("BP1").FirstOrDefault();
                            if (bptypeChild1 == null)
                            {
                                bptypeChild1 = new XElement("BP1");
                                bandPassNode.Add(bptypeChild1);
                            }
                            bptypeChild1.SetValue(Transform.BP1.ToString(CultureInfo.GetCultureInfo("en-US")));
                            var bptypeChild2 = bandPassNode.Descendants("BP2").FirstOrDefault();
                            if (bptypeChild2 == null)
                            {
                                bptypeChild2 = new XElement("BP2");
                                bandPassNode.Add(bptypeChild2);
                            }
                            bptypeChild2.SetValue(Transform.BP2.ToString(CultureInfo.GetCultureInfo("en-US")));
                        }

                        var paletteNameNode = transformElm.Descendants("PaletteName").FirstOrDefault();
                        if (paletteNameNode == null && Transform.IsPaletteNameNotNull)
                        {
                            //Check if PaletteName is not null before creating a new node
                            paletteNameNode = new XElement("PaletteName");
                            descriptionElm.Add(paletteNameNode);
                        }
                        if (paletteNameNode != null)
                        {
                            if (string.IsNullOrEmpty(Transform.PaletteName))
                            {
                                // An empty palette name is replaced by the default colour file on
                                // the model as well as in the output.
                                Transform.PaletteName = ColorHelper.DefaultColorFile;
                            }
                            paletteNameNode.Value = Transform.PaletteName;
                        }
                        var reverseFlag = transformElm.Descendants("Reverse").FirstOrDefault();
                        if (transformElm.Descendants("Reverse").FirstOrDefault() == null && Transform.IsReverseNotNull)
                        {
                            reverseFlag = new XElement("Reverse");
                            descriptionElm.Add(reverseFlag);
                        }
                        if (reverseFlag != null)
                        {
                            reverseFlag.Value = Transform.IsReverse.ToString().ToLower(); // need to save the value as lower for Backward compatability
                        }
                        var clipNode = transformElm.Descendants("ClipMinMaxColour").FirstOrDefault();
                        if (clipNode == null && Transform.AreClipLimitsTransparentNotNull)
                        {
                            //Check if AreClipLimitsTransparent is not Null before creating new node
                            clipNode = new XElement("ClipMinMaxColour");
                            descriptionElm.Add(clipNode);
                        }
                        if (clipNode != null)
                        {
                            clipNode.Value = Transform.AreClipLimitsTransparent.ToString().ToLower();
                        }

                        if (Transform.UserDefinedBreaks != null  )
                        {
                            XElement interpolateNode;
                            // After clearing, Reproduction is written only when the model has
                            // break details. With UserDefinedBreaks set but no details, no
                            // Interpolate, BreakType or ColourTable is produced, and the record
                            // loop does not run.
                            if (transformElm.Descendants("Reproduction").FirstOrDefault() == null && Transform.UserDefinedBreaks.UserdefinedBreakDetails != null)
                            {
                                var reproductionNode = new XElement("Reproduction");
                                interpolateNode = new XElement("Interpolate");
                                var breakTypeNode = new XElement("BreakType");
                                interpolateNode.SetAttributeValue("enable", "true");
                                interpolateNode.SetAttributeValue("RGB", true);
                                breakTypeNode.SetValue("0");
                                // Reproduction becomes a sibling placed right after Description
                                // inside the Transform, not a child of Description.
                                descriptionElm.AddAfterSelf(reproductionNode);
                                reproductionNode.Add(interpolateNode);
                                interpolateNode.AddAfterSelf(breakTypeNode);
                                var clrTblNode = new XElement("ColourTable");
                                breakTypeNode.AddAfterSelf(clrTblNode);
                            }
                            else
                            {
                                interpolateNode = transformElm.Descendants("Interpolate").FirstOrDefault();
                            }
                            if (interpolateNode != null)
                            {
                                interpolateNode.SetAttributeValue("enable", Transform.UserDefinedBreaks.CanInterpolate.ToString().ToLower());
                                interpolateNode.SetAttributeValue("RGB", Transform.UserDefinedBreaks.CanRGB.ToString().ToLower());
                            }
                            var breaktypeNodeValue = transformElm.Descendants("BreakType").FirstOrDefault();
                            if (breaktypeNodeValue != null)
                            {
                                breaktypeNodeValue.Value = ((int)Transform.UserDefinedBreaks.UserDefinedBreakType).ToString();
                                breaktypeNodeValue.SetAttributeValue("Interval", Transform.UserDefinedBreaks.NumIntervals.ToString());
                                breaktypeNodeValue.SetAttributeValue("OptionType", Transform.UserDefinedBreaks.BreakOptionType);
                            }
                            //To remove the RasterColorRecord while updating the values
                            transformElm.Descendants("record").Remove();
                            // Records are appended in the model's list order under the ColourTable
                            // just created.
                            var clrTblNodeDetails = transformElm.Descendants("ColourTable").FirstOrDefault();
                            if (Transform.UserDefinedBreaks.UserdefinedBreakDetails != null)
                            {
                                foreach (ColorTable ReproductionColorRecord in Transform.UserDefinedBreaks.UserdefinedBreakDetails)
                                {
                                    XElement record = new XElement("record");
                                    record.SetAttributeValue("value", ReproductionColorRecord.BreakXmlValue);
                                    record.SetAttributeValue("r", ReproductionColorRecord.R);
                                    record.SetAttributeValue("g", ReproductionColorRecord.G);
                                    record.SetAttributeValue("b", ReproductionColorRecord.B);
                                    record.SetAttributeValue("a", ReproductionColorRecord.A);
                                    clrTblNodeDetails.Add(record);
                                }
                            }
                        }
                        else
                        {
                            transformElm.Elements("Reproduction").Select(x => x).Remove();
                        }

                        if (includeHillShade)
                        {
                            // Hill shading goes inside this Transform's Description. Since the
                            // Description is new, WriteHillShading takes its create branch.
                            WriteHillShading(descriptionElm, Transform);
                        }
                        break;
                    case GhxSaveMode.HillShade:
                        // In HillShade mode this method writes nothing new, so the ghx element is
                        // saved in the empty state CreateRootNode left it in.
                        break;
                }
                var xmlSettings = new XmlWriterSettings { Indent = true };
                using(XmlWriter WriteStream = XmlWriter.Create(FileName, xmlSettings))
                {
                    xdoc.Save(WriteStream);
                    WriteStream.Close();
                    WriteStream.Dispose();
                }
            }
        }
        /// <summary>
        /// Replaces the ghx Description based on the filepath of the description file
        /// </summary>
        /// <param name="sourcePath">Filepath of the description containing ghx file</param>
        /// <param name="GhxPath">Ghx file to be formatted</param>
        public void ReplaceGhxDescription(string sourcePath, string GhxPath)
        {
            // The source file's first Transform at any depth is the one copied. This method takes
            // no lock and does not use FileName or Transform.
            XDocument descriptionParent = XDocument.Load(sourcePath);
            var descriptionNode = descriptionParent.Descendants("Transform").FirstOrDefault();
            // Returns before touching the target file when the source has no Transform, so the
            // target stays unchanged.
            if (descriptionNode == null) return;
            XDocument xdoc = XDocument.Load(GhxPath);
            // Only the first RenderStyle is used. Its value attribute selects Pseudo or RGB
            // handling by exact, case-sensitive match.
            var xelm = xdoc.Descendants("RenderStyle").FirstOrDefault();
            if (xelm != null)
            {
                XAttribute renderStyleNode = xelm.Attribute("value");

                if (renderStyleNode != null && renderStyleNode.Value.Equals("Pseudo"))
                {
                    // A Pseudo child with a name attribute must exist. The target Transform with
                    // that name is replaced by the source Transform, renamed to keep the target's
                    // name.
                    XElement pseduoEle = xelm.Element("Pseudo");
                    string transformname = pseduoEle.Attribute("name").Value;
                    XElement transform = xdoc.Descendants("Transform").FirstOrDefault(x => x.Attribute("name").Value.Equals(transformname));
                    if (transform != null)
                    {
                        descriptionNode.SetAttributeValue("name", transformname);
                        // The source element still has a parent in its own document, so LINQ to
                        // XML inserts a copy into the target tree.
                        transform.ReplaceWith(descriptionNode);
                    }
                }
                if (renderStyleNode != null && renderStyleNode.Value.Equals("RGB"))
                {
                    // Get the RGB values from the Renderstyle tag
                    XElement rgbNode = xelm.Element("RGB");
                    // Channel slots are processed in the fixed order red, green, blue. Each slot
                    // element must exist under RGB and carry a name attribute.
                    List<XElement> transformList = new List<XElement>(3);
                    transformList.Add(rgbNode.Element("Red"));
                    transformList.Add(rgbNode.Element("Green"));
                    transformList.Add(rgbNode.Element("Blue"));
                    //based on the transformlist find the transform 
                    var transforms = descriptionParent.Descendants("Transform");
                    bool reset = false;
                    // With exactly one source Transform, that same element fills all three
                    // channels. Otherwise the first, second and third sibling Transforms fill red,
                    // green and blue, so the source needs at least three consecutive sibling
                    // Transform elements.
                    if (transforms.Count() == 1)
                    {
                        reset = true;
                    }
                    var transformNode = transforms.First();
                    foreach (var element in transformList)
                    {
                        // Looks up the target Transform named by this channel slot before the slot
                        // is renamed on the next line.
                        var testElm = xdoc.Descendants("Transform").FirstOrDefault(x => x.Attribute("name").Value.Equals(element.Attribute("name").Value));
                        // The slot in RenderStyle is repointed to the source transform's name, so
                        // RenderStyle and TransformsList stay consistent after the swap.
                        element.SetAttributeValue("name", transformNode.Attribute("name").Value);
                        if (testElm == null)
                        {
                            // The first TransformsList in the target must exist, or First throws.
                            // Each pass appends its own copy of the source transform there.
                            xdoc.Descendants("TransformsList").First().Add(transformNode);
                        }
                        else
                        {
                            testElm.Remove();
                            xdoc.Descendants("TransformsList").First().Add(transformNode);
                        }
                        if (!reset)
                        {
                            // NextNode is the next sibling in the source document. If that sibling
                            // is not an element, transformNode becomes null.
                            transformNode = transformNode.NextNode as XElement;
                        }
                    }
                }
            }
            // The target is saved even when RenderStyle is missing or matched neither Pseudo nor
            // RGB.
            xdoc.Save(GhxPath);
        }

        /// <summary>
        /// Ensures the raster handler and colour nodes needed to save a color file are present, even if just empty
        /// </summary>
        /// <param name="xdoc"></param>
        public static void EnsureColorNodes(XDocument xdoc)
        {
            // RasterHandler is searched at any depth. When one is missing it becomes the first
            // child of the root, so the document must have a root element.
            var rasterHandler = xdoc.Descendants("RasterHandler").FirstOrDefault();
            if (rasterHandler == null)
            {
                rasterHandler = new XElement("RasterHandler");
                xdoc.Root.AddFirst(rasterHandler);
            }
            //Create empty color tags if not there
            var colorNode = rasterHandler.Elements("Colour").FirstOrDefault();
            // Colour must be a direct child of the RasterHandler found above. When missing, it is
            // inserted as that handler's first child, and WriteXml relies on this to find a
            // Colour.
            if (colorNode == null)
            {
                colorNode = new XElement("Colour");
                rasterHandler.AddFirst(colorNode);
            }
        }

        /// <summary>
        /// Writes HillShading part of the ghx
        /// </summary>
        /// <param name="descriptionElm"></param>
        /// <param name="rasterTransform"></param>
        private void WriteHillShading(XElement descriptionElm, RasterTransform rasterTransform)
        {
            // Only a Hillshade under the given Description counts. The values are read from
            // Transform.HillShadeOptions, which must be non-null, and every caller here passes
            // Transform as rasterTransform.
            var hillshadeNode = descriptionElm.Descendants("Hillshade").FirstOrDefault();
            if (hillshadeNode == null)
            {
                // A new Hillshade gets its five children in the order Position, Inclination,
                // Saturation, Intensity, Shadow. Highlights comes after them, so ReadXml's first
                // Position lookup returns the hill-shade azimuth.
                hillshadeNode = new XElement("Hillshade");
                hillshadeNode.SetAttributeValue("enable", Transform.HillShadeOptions.IsHillShadeEnabled.ToString().ToLower());
                hillshadeNode.Add(new XElement("Position", Transform.HillShadeOptions.Azimuth.ToString(CultureInfo.GetCultureInfo("en-US"))));
                hillshadeNode.Add(new XElement("Inclination", Transform.HillShadeOptions.Inclination.ToString(CultureInfo.GetCultureInfo("en-US"))));
                hillshadeNode.Add(new XElement("Saturation", Transform.HillShadeOptions.Saturation.ToString(CultureInfo.GetCultureInfo("en-US"))));
                hillshadeNode.Add(new XElement("Intensity", Transform.HillShadeOptions.Intensity.ToString(CultureInfo.GetCultureInfo("en-US"))));
                hillshadeNode.Add(new XElement("Shadow", Transform.HillShadeOptions.Shadow.ToString(CultureInfo.GetCultureInfo("en-US"))));

                if (Transform.HillShadeOptions.HighlightInfo != null)
                {
                    var highlightNode = new XElement("Highlights");
                    highlightNode.SetAttributeValue("enable", Transform.HillShadeOptions.HighlightInfo.IsHighlightEnabled.ToString().ToLower());
                    highlightNode.Add(new XElement("Position", Transform.HillShadeOptions.HighlightInfo.Azimuth.ToString(CultureInfo.GetCultureInfo("en-US"))));
                    highlightNode.Add(new XElement("Inclination", Transform.HillShadeOptions.HighlightInfo.Inclination.ToString(CultureInfo.GetCultureInfo("en-US"))));
                    highlightNode.Add(new XElement("Intensity", Transform.HillShadeOptions.HighlightInfo.Intensity.ToString(CultureInfo.GetCultureInfo("en-US"))));

                    hillshadeNode.Add(highlightNode);
                }

                descriptionElm.Add(hillshadeNode);
                // Everything has been written fresh, so the update path below is skipped.
                return;

            }
            // On an existing Hillshade, each of the five children must already be present, because
            // the first of each is assigned without a null check.
            hillshadeNode.SetAttributeValue("enable", Transform.HillShadeOptions.IsHillShadeEnabled.ToString().ToLower());
            hillshadeNode.Descendants("Position").FirstOrDefault().Value = Transform.HillShadeOptions.Azimuth.ToString(CultureInfo.GetCultureInfo("en-US"));
            hillshadeNode.Descendants("Inclination").FirstOrDefault().Value = Transform.HillShadeOptions.Inclination.ToString(CultureInfo.GetCultureInfo("en-US"));
            hillshadeNode.Descendants("Saturation").FirstOrDefault().Value = Transform.HillShadeOptions.Saturation.ToString(CultureInfo.GetCultureInfo("en-US"));
            hillshadeNode.Descendants("Intensity").FirstOrDefault().Value = Transform.HillShadeOptions.Intensity.ToString(CultureInfo.GetCultureInfo("en-US"));
            hillshadeNode.Descendants("Shadow").FirstOrDefault().Value = Transform.HillShadeOptions.Shadow.ToString(CultureInfo.GetCultureInfo("en-US"));

            // An existing Highlights is updated only when the model has HighlightInfo. When the
            // model has none, the element is left as it was rather than removed.
            var hilight = hillshadeNode.Descendants("Highlights").FirstOrDefault();

            if (hilight == null)
            {
                if (Transform.HillShadeOptions.HighlightInfo != null)
                {
                    // A missing Highlights is created only when the model has one. It is appended
                    // after the five hill-shade values, keeping the document order ReadXml depends
                    // on.
                    hilight = new XElement("Highlights");
                    hilight.SetAttributeValue("enable", Transform.HillShadeOptions.HighlightInfo.IsHighlightEnabled.ToString().ToLower());
                    hilight.Add(new XElement("Position", Transform.HillShadeOptions.HighlightInfo.Azimuth.ToString(CultureInfo.GetCultureInfo("en-US"))));
                    hilight.Add(new XElement("Inclination", Transform.HillShadeOptions.HighlightInfo.Inclination.ToString(CultureInfo.GetCultureInfo("en-US"))));
                    hilight.Add(new XElement("Intensity", Transform.HillShadeOptions.HighlightInfo.Intensity.ToString(CultureInfo.GetCultureInfo("en-US"))));
                    hillshadeNode.Add(hilight);
                }
            }
            else
            {
                if (Transform.HillShadeOptions.HighlightInfo != null)
                {
                    hilight.SetAttributeValue("enable", Transform.HillShadeOptions.HighlightInfo.IsHighlightEnabled.ToString().ToLower());
                    // An existing Highlights must already hold Position, Inclination and
                    // Intensity, which are overwritten in place with en-US formatting.
                    hilight.Descendants("Position").FirstOrDefault().Value = Transform.HillShadeOptions.HighlightInfo.Azimuth.ToString(CultureInfo.GetCultureInfo("en-US"));
                    hilight.Descendants("Inclination").FirstOrDefault().Value = Transform.HillShadeOptions.HighlightInfo.Inclination.ToString(CultureInfo.GetCultureInfo("en-US"));
                    hilight.Descendants("Intensity").FirstOrDefault().Value = Transform.HillShadeOptions.HighlightInfo.Intensity.ToString(CultureInfo.GetCultureInfo("en-US"));
                }
            }
        }
        #endregion
    }
}
