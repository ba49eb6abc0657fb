/*
 * Loads ColorBrewer palettes from an XML file in the executing assembly's folder into a dictionary
 * that maps each scheme name to its color groups, and caches the result. GetColorsAsync is the
 * entry point. It starts one background task that runs ReadColorSchemesFromFile, which reads the
 * default style attributes once through ReadStyleAttributes, then builds each scheme's groups with
 * ReadColorGroup and each group's colors with ReadColors. The finished dictionary and the
 * HasExecuted flag are stored through properties that take a static lock, so later calls return
 * the cached dictionary without parsing the file again. Every group receives the same
 * StyleAttributes instance, or null when the file has no default attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Xml;

namespace TeltaTro.Types.ColorPaletteUtilities
{
    /// <summary>
    /// Class to get the list of ColorBrewer rows
    /// </summary>
    public class ColorBrewerXmlDataProvider: IColorBrewerDataProvider
    {
        /// <summary>
        /// Guards only the lazy creation in Instance; access to the read state uses Locker instead.
        /// </summary>
        private static readonly object ObjectLocker = new object();
        /// <summary>
        /// Static, so one lock is shared by every instance, including ones made with the public
        /// constructor; it guards _hasExecuted, _fileReadtask and _colorSchemes through their
        /// properties.
        /// </summary>
        private static readonly object Locker = new object(); 
        private static ColorBrewerXmlDataProvider _instance;
        /// <summary>
        /// Full path of the XML file; stays null when the assembly directory cannot be determined,
        /// which makes GetColorsAsync return an empty result.
        /// </summary>
        private readonly string _xmlfile;
        /// <summary>
        /// Task of the first read; it is only ever assigned in GetColorsAsync and never cleared, so
        /// callers during and after the read share it.
        /// </summary>
        private Task<Dictionary<string, List<ColorGroup>>> _fileReadtask;
        private bool _hasExecuted;

        /// <summary>
        /// Starts empty and is replaced as a whole, not filled in place, when a read finishes.
        /// </summary>
        private Dictionary<string, List<ColorGroup>> _colorSchemes =
            new Dictionary<string, List<ColorGroup>>();

        /// <summary>
        /// Gets the instance of the ColorBrewerXmlDataProvider
        /// </summary>
        public static ColorBrewerXmlDataProvider Instance
        {
            get
            {
                // Double-checked: the outer test skips the lock once the instance exists, and the
                // inner test stops two threads that both passed the outer test from creating two
                // instances.
                if (_instance == null)
                {
                    lock (ObjectLocker)
                    {
                        if (_instance == null)
                        {
                            // The shared instance always reads ColorBrewer.xml from the assembly
                            // folder.
                            _instance = new ColorBrewerXmlDataProvider();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Gets if the GetColorsAsync() method HasExecuted
        /// </summary>
        public bool HasExecuted
        {
            get
            {
                // Set to true only at the end of a ReadColorSchemesFromFile call that did not
                // throw; a read that throws leaves it false.
                bool result;
                lock (Locker)
                {
                    result = _hasExecuted;
                }
                return result;
            }

            private set
            {
                lock (Locker)
                {
                    _hasExecuted = value;
                }
            }
        }

        /// <summary>
        /// The ongoing I/O file reading Task or null
        /// </summary>
        public Task<Dictionary<string, List<ColorGroup>>> FileReadtask
        {
            get
            {
                Task<Dictionary<string, List<ColorGroup>>> result;
                lock (Locker)
                {
                    result = _fileReadtask;
                }
                return result;
            }
            private set
            {
                lock (Locker)
                {
                    _fileReadtask = value;
                }
            }
        }

        /// <summary>
        /// Dictionary of ColorSchemeName as key and corresponding list of Color palettes as value
        /// </summary>
        public Dictionary<string, List<ColorGroup>> ColorSchemes
        {
            get
            {
                Dictionary<string, List<ColorGroup>> result;
                lock (Locker)
                {
                    // Returns the live dictionary reference, so all callers share the cached data
                    // and see each other's changes to it.
                    result = _colorSchemes;
                }
                return result;
            }
            private set
            {
                lock (Locker)
                {
                    _colorSchemes = value;
                }
            }
        }

        #region ctor
        /// <summary>
        /// Default constructor
        /// </summary>
        private ColorBrewerXmlDataProvider()
            : this("ColorBrewer.xml")
        {
        }

        /// <summary>
        /// Constructor which initializes the value of _xmlfile
        /// </summary>
        /// <param name="xmlFileName">The xml file name</param>
        public ColorBrewerXmlDataProvider(string xmlFileName)
        {
            // GetExecutingAssembly is the assembly holding this class, so the file is expected in
            // that assembly's folder; GetDirectoryName may return null, in which case _xmlfile
            // stays null.
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (assemblyPath != null)
            {
                // Path.Combine returns xmlFileName unchanged when it is already rooted, so an
                // absolute path passed to the public constructor is used as is.
                _xmlfile = Path.Combine(assemblyPath, xmlFileName);
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Gets the color schemes read from the xml file
        /// </summary>
        /// <returns>A task returning the color schemes</returns>
        public Task<Dictionary<string, List<ColorGroup>>> GetColorsAsync()
        {
            // Checked on every call, before the cache: a missing file or a null path yields an
            // already completed task with a new empty dictionary, which is not cached, so a later
            // call made after the file appears will read it.
            if (!File.Exists(_xmlfile))
            {
                TaskCompletionSource<Dictionary<string, List<ColorGroup>>> tcs = new TaskCompletionSource<Dictionary<string, List<ColorGroup>>>();
                tcs.SetResult(new Dictionary<string, List<ColorGroup>>());
                return tcs.Task;
            }

            // After a successful read, wraps the cached dictionary in a completed task instead of
            // reading again.
            if (HasExecuted)
            {
                TaskCompletionSource<Dictionary<string, List<ColorGroup>>> tcs = new TaskCompletionSource<Dictionary<string, List<ColorGroup>>>();
                tcs.SetResult(this.ColorSchemes);
                return tcs.Task;
            }

            // While the first read is still running, later callers get that same task rather than
            // starting a second read; a read that threw leaves this faulted task in place, so
            // later calls receive the same exception.
            if (FileReadtask != null)
            {
                return this.FileReadtask;
            }

            // StartNew runs the parse on the thread pool; exceptions from parsing are captured in
            // the task and rethrown to whoever awaits it.
            FileReadtask = Task<Dictionary<string, List<ColorGroup>>>.Factory.StartNew(() => this.ReadColorSchemesFromFile());

            return this.FileReadtask;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Reads Schemes from ColorBrewer.xml
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<ColorGroup>> ReadColorSchemesFromFile()
        {
            Dictionary<string, List<ColorGroup>> colorSchemes = new Dictionary<string, List<ColorGroup>>();
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs or entities
            // referenced by the document.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(_xmlfile);
            if (xmlDocument.DocumentElement != null)
            {
                // Absolute XPath: the root must be named ColorBrewer for defaults to be found;
                // without them every group gets null StyleAttributes.
                XmlNode defaultAttributesNode = xmlDocument.DocumentElement.SelectSingleNode("/ColorBrewer/DefaultStyleAttributes");
                StyleAttributes defaultStyleAttributes = null;
                if (defaultAttributesNode != null)
                {
                    defaultStyleAttributes = this.ReadStyleAttributes(defaultAttributesNode);
                }

                // Only ColorScheme elements directly under a ColorBrewer root are taken, in
                // document order.
                XmlNodeList nodeList = xmlDocument.DocumentElement.SelectNodes("/ColorBrewer/ColorScheme");
                if (nodeList != null)
                {
                    foreach (XmlNode xmlNode in nodeList)
                    {
                        if (xmlNode.Attributes != null)
                        {
                            // A ColorScheme element without SchemeName throws here because the
                            // indexer returns null, which faults the task.
                            string schemeName = xmlNode.Attributes["SchemeName"].Value;
                            List<ColorGroup> colorGroups = this.ReadColorGroup(xmlNode, defaultStyleAttributes);

                            if (schemeName != null && colorGroups != null)
                            {
                                // Add throws on a repeated SchemeName, which also faults the whole
                                // read; nothing is stored in ColorSchemes in that case.
                                colorSchemes.Add(schemeName, colorGroups);
                            }
                        }
                    }
                }
            }

            // ColorSchemes is assigned before HasExecuted is raised so that a caller seeing
            // HasExecuted true finds the new dictionary; each assignment is its own locked step.
            ColorSchemes = colorSchemes;
            HasExecuted = true;
            return colorSchemes;
        }

        /// <summary>
        /// Read set of color palettes from ColorScheme node
        /// </summary>
        /// <param name="schemeNode"></param>
        /// <returns></returns>
        private List<ColorGroup> ReadColorGroup(XmlNode schemeNode, StyleAttributes styleAttributes)
        {
            List<ColorGroup> colorGroups = new List<ColorGroup>();
            string nodePath = string.Concat(".//ColorGroup");
            // The .//ColorGroup path matches ColorGroup elements at any depth under the scheme
            // node, in document order.
            XmlNodeList nodes = schemeNode.SelectNodes(nodePath);
            if (nodes != null)
            {
                foreach (XmlNode xmlNode in nodes)
                {
                    if (xmlNode.Attributes != null)
                    {
                        // GroupName, NumOfColors and Id are required: a missing attribute throws
                        // NullReferenceException, and a non-numeric or out-of-short-range
                        // NumOfColors throws from short.Parse. NumOfColors is stored as written,
                        // independent of how many Color nodes ReadColors finds.
                        ColorGroup colorGroup = new ColorGroup()
                        {
                            GroupName = xmlNode.Attributes["GroupName"].Value,
                            NumOfColors = short.Parse(xmlNode.Attributes["NumOfColors"].Value),
                            Id = xmlNode.Attributes["Id"].Value,
                            Colors = this.ReadColors(xmlNode),
                            StyleAttributes = styleAttributes
                        };

                        colorGroups.Add(colorGroup);
                    }
                }
            }

            return colorGroups;
        }

        /// <summary>
        /// Read set of colors from colorGroup node
        /// </summary>
        /// <param name="colorGroupNode"></param>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<ColorPaletteColor> ReadColors(XmlNode colorGroupNode)
        {
            System.Collections.ObjectModel.ObservableCollection<ColorPaletteColor> colors = new System.Collections.ObjectModel.ObservableCollection<ColorPaletteColor>();
            // The .//Color path matches descendants at any depth, so list order follows the
            // document, not ColorNum.
            XmlNodeList nodeList = colorGroupNode.SelectNodes(".//Color");
            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    if (node.Attributes != null)
                    {
                        // All five attributes must be present, and the four parsed ones numeric
                        // within short range, or the read throws; R, G and B accept any short
                        // value, so "300" is stored as 300.
                        ColorPaletteColor color = new ColorPaletteColor()
                        {
                            ColorLetter = node.Attributes["ColorLetter"].Value,
                            ColorNum = short.Parse(node.Attributes["ColorNum"].Value),
                            R = short.Parse(node.Attributes["R"].Value),
                            G = short.Parse(node.Attributes["G"].Value),
                            B = short.Parse(node.Attributes["B"].Value)
                        };

                        colors.Add(color);
                    }
                }
            }

            return colors;
        }

        /// <summary>
        /// Reads DefaultStyleAttributes
        /// </summary>
        /// <param name="styleAttributeNode"></param>
        /// <returns></returns>
        private StyleAttributes ReadStyleAttributes(XmlNode styleAttributeNode)
        {
            // Returns default settings when there is no Region element or it has no children; each
            // of BorderWidth, BorderStyle and BorderColor is read only if present.
            StyleAttributes styleAttributes = new StyleAttributes();
            XmlNode regionNode =
                styleAttributeNode.SelectSingleNode(
                    ".//Region");
            if (regionNode != null && regionNode.HasChildNodes)
            {
                XmlNode borderWidthNode =
                    regionNode.SelectSingleNode(
                        ".//BorderWidth");

                if (borderWidthNode?.Attributes != null)
                {
                    bool result;
                    // IsApplied sets the flag only when it parses as true or false; later range
                    // checks can still turn the flag off, and that override wins.
                    if (!string.IsNullOrEmpty(borderWidthNode.Attributes["IsApplied"]?.Value) &&
                        Boolean.TryParse(borderWidthNode.Attributes["IsApplied"].Value, out result))
                    {
                        styleAttributes.CanApplyBorderWidth = result;
                    }

                    // Pixels are assumed when IsPixels is absent or empty.
                    bool isPixels = true;
                    //pixels or points
                    if (!string.IsNullOrEmpty(borderWidthNode.Attributes["IsPixels"]?.Value) &&
                        Boolean.TryParse(borderWidthNode.Attributes["IsPixels"].Value, out isPixels))
                    {
                        styleAttributes.IsBorderWidthInPixels = isPixels;
                    }

                    double value;
                    // Accepted widths run from 0 to 203.7 inclusive; anything else, or a missing
                    // or unparsable Width, leaves BorderWidth unset and disables applying it.
                    if (!string.IsNullOrEmpty(borderWidthNode.Attributes["Width"]?.Value) &&
                        Double.TryParse(borderWidthNode.Attributes["Width"].Value, out value) && value >= 0.0 &&
                        value <= 203.7)
                    {
                        // In pixels the width is stored but applying is disabled above 7: Width=10
                        // with no IsPixels gives BorderWidth 10 and CanApplyBorderWidth false,
                        // while IsPixels=false with IsApplied=true keeps it applied.
                        if (isPixels && value > 7.0)
                        {
                            styleAttributes.CanApplyBorderWidth = false;
                        }

                        styleAttributes.BorderWidth = value;
                    }
                    else
                    {
                        styleAttributes.CanApplyBorderWidth = false;
                    }
                }

                XmlNode borderStyleNode =
                    regionNode.SelectSingleNode(
                        ".//BorderStyle");

                if (borderStyleNode?.Attributes != null)
                {
                    bool result;
                    if (!string.IsNullOrEmpty(borderStyleNode.Attributes["IsApplied"]?.Value) &&
                        Boolean.TryParse(borderStyleNode.Attributes["IsApplied"].Value, out result))
                    {
                        styleAttributes.CanApplyBorderStyle = result;
                    }

                    // Valid style numbers are 1 through 118; out-of-range, missing or unparsable
                    // values leave BorderStyleNum unchanged and disable applying the style.
                    short styleNumber = 1;
                    if (!string.IsNullOrEmpty(borderStyleNode.Attributes["StyleNumber"]?.Value) &&
                        Int16.TryParse(borderStyleNode.Attributes["StyleNumber"].Value, out styleNumber) && styleNumber >= 1 && styleNumber <= 118)
                    {
                        styleAttributes.BorderStyleNum = styleNumber;
                    }
                    else
                    {
                        styleAttributes.CanApplyBorderStyle = false;
                    }
                }

                XmlNode borderColorNode =
                    regionNode.SelectSingleNode(
                        ".//BorderColor");

                if (borderColorNode?.Attributes != null)
                {
                    // Black is the starting color, so channels that are not read stay 0 and alpha
                    // stays 255.
                    Color color = Colors.Black;
                    bool result;
                    if (!string.IsNullOrEmpty(borderColorNode.Attributes["IsApplied"]?.Value) &&
                        Boolean.TryParse(borderColorNode.Attributes["IsApplied"].Value, out result))
                    {
                        styleAttributes.CanApplyBorderColor = result;
                    }

                    // Channels are read in the order R, G, B, and reading stops at the first
                    // failure, including values over 255, which Byte.TryParse rejects. Example:
                    // R=200, G=abc, B=10 gives color 200,0,0 with CanApplyBorderColor false.
                    bool readFailed = false;
                    byte channel;
                    if (!string.IsNullOrEmpty(borderColorNode.Attributes["R"]?.Value) &&
                        Byte.TryParse(borderColorNode.Attributes["R"].Value, out channel) && channel <= 255)
                    {
                        color.R = channel;
                    }
                    else
                    {
                        readFailed = true;
                    }

                    if (!readFailed)
                    {
                        if (!string.IsNullOrEmpty(borderColorNode.Attributes["G"]?.Value) &&
                            Byte.TryParse(borderColorNode.Attributes["G"].Value, out channel) && channel <= 255)
                        {
                            color.G = channel;
                        }
                        else
                        {
                            readFailed = true;
                        }
                    }

                    if (!readFailed)
                    {
                        if (!string.IsNullOrEmpty(borderColorNode.Attributes["B"]?.Value) &&
                            Byte.TryParse(borderColorNode.Attributes["B"].Value, out channel) && channel <= 255)
                        {
                            color.B = channel;
                        }
                        else
                        {
                            readFailed = true;
                        }
                    }

                    // Assigned even after a failure, so BorderColor is set whenever a BorderColor
                    // element with attributes exists; only the apply flag signals the failure.
                    styleAttributes.BorderColor = color;

                    if (readFailed)
                    {
                        styleAttributes.CanApplyBorderColor = false;
                    }
                }
            }

            return styleAttributes;
        }
        #endregion
    }
}
