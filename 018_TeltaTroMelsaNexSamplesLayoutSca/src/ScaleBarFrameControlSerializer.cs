using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Scalebars;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars;
using System;
using System.IO;
using System.Text;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;
using MiProAddInFontPicker;
using TeltaTro.Types;
using XamlLanguage = System.Xaml.XamlLanguage;
using XamlNodeType = System.Xaml.XamlNodeType;
using XamlXmlReader = System.Xaml.XamlXmlReader;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn
{
    /// <summary>
    /// This class provides serialize and deserialize methods for ScaleBarFrameControl objects.
    /// </summary>
    public class ScaleBarFrameControlSerializer
    {
        /// <summary>
        /// Serializes the contents of a ScaaleBarFrameControl object to a file.
        /// </summary>
        /// <param name="addInCustomFrame">The add in custom frame.</param>
        /// <param name="fileFullName">Full name of the file.</param>
        /// <returns></returns>
        public static bool Serialize(ScaleBarFrameControl addInCustomFrame, string fileFullName)
        {
            SerializeToXml(addInCustomFrame, fileFullName);
            return true;
        }

        /// <summary>
        /// Deserializes a file to a ScaleBarFrameControl object.
        /// </summary>
        /// <param name="fileFullName">Full name of the file.</param>
        /// <returns></returns>
        public static ScaleBarFrameControlInfo Deserialize(string fileFullName)
        {
            return DeserializefromXml(fileFullName);
        }

        /// <summary>
        /// Serializes the ScaleBarFrameControl object into Xml and saves to file.
        /// </summary>
        /// <param name="addInCustomFrame">The add in custom frame.</param>
        /// <param name="fileFullName">Name of the file.</param>
        private static void SerializeToXml(ScaleBarFrameControl addInCustomFrame, string fileFullName)
        {
            StringBuilder stringBuilder = new StringBuilder();

            var settings = new XmlWriterSettings
            {
                Indent = true,
                ConformanceLevel = ConformanceLevel.Fragment,
                OmitXmlDeclaration = true
            };

            XamlDesignerSerializationManager manager = new XamlDesignerSerializationManager(XmlWriter.Create(stringBuilder, settings))
            {
                XamlWriterMode = XamlWriterMode.Expression,
            };

            XamlWriter.Save(addInCustomFrame.GetScaleBarFrameControlInfo(), manager);
            using (TextWriter textWriter = File.CreateText(fileFullName))
            {
                textWriter.Write(stringBuilder.ToString());
            }
        }

        /// <summary>
        /// Deserialize Xml to ScaleBarFrameControl.
        /// </summary>
        /// <param name="fileFullName">Name of the file.</param>
        /// <returns></returns>
        private static ScaleBarFrameControlInfo DeserializefromXml(string fileFullName)
        {
            ScaleBarFrameControlInfo toReturn = null;
            try
            {
                using (TextReader textReader = File.OpenText(fileFullName))
                {
                    string xaml = textReader.ReadToEnd();
                    if (HoldsOnlySavedTypes(xaml))
                    {
                        toReturn = (ScaleBarFrameControlInfo)XamlReader.Load(XmlReader.Create(new StringReader(xaml)));
                    }
                }
            }
            catch (Exception)
            {
                // Indicating invalid file format.
            }

            return toReturn;
        }

        /// <summary>
        /// The classes SerializeToXml writes, and x:Null. The brushes and fonts in them are WPF media
        /// objects (PresentationCore).
        /// </summary>
        private static readonly Type[] SavedTypes = { typeof(ScaleBarFrameControlInfo), typeof(ScaleBarModelInfo), typeof(LayoutMapFrameInfo),
            typeof(ScaleBarStyleInfo), typeof(DimensionedValue), typeof(FontInfo), typeof(NullExtension) };

        /// <summary>
        /// Whether the Xml makes only objects of the kinds SerializeToXml writes, so that loading it
        /// creates nothing else.
        /// </summary>
        /// <param name="xaml">The file's Xml.</param>
        /// <returns></returns>
        private static bool HoldsOnlySavedTypes(string xaml)
        {
            using (var nodes = new XamlXmlReader(XmlReader.Create(new StringReader(xaml)), XamlReader.GetWpfSchemaContext()))
            {
                while (nodes.Read())
                {
                    if (nodes.NodeType == XamlNodeType.StartObject && Array.IndexOf(SavedTypes, nodes.Type.UnderlyingType) < 0
                            && nodes.Type.UnderlyingType?.Assembly != typeof(SolidColorBrush).Assembly
                        || nodes.NodeType == XamlNodeType.StartMember && nodes.Member == XamlLanguage.FactoryMethod)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
