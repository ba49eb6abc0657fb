using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Scalebars;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars;
using System;
using System.IO;
using System.Text;
using System.Windows.Markup;
using System.Xml;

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
            // This always returns true. A write failure surfaces as an exception from
            // SerializeToXml, not as a false result.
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

            // Fragment conformance with no declaration writes only the element tree, with no
            // leading XML declaration.
            var settings = new XmlWriterSettings
            {
                Indent = true,
                ConformanceLevel = ConformanceLevel.Fragment,
                OmitXmlDeclaration = true
            };

            // Expression mode writes bindings and other expressions as markup instead of their
            // current evaluated values.
            XamlDesignerSerializationManager manager = new XamlDesignerSerializationManager(XmlWriter.Create(stringBuilder, settings))
            {
                XamlWriterMode = XamlWriterMode.Expression,
            };

            XamlWriter.Save(addInCustomFrame.GetScaleBarFrameControlInfo(), manager);
            // The XAML is built in memory first, so the file is created or truncated only after
            // XamlWriter.Save has succeeded.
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
            // Every failure becomes a null return: a missing file, malformed XAML, or a root
            // object that is not a ScaleBarFrameControlInfo (an invalid cast). Callers must check
            // for null.
            try
            {
                using (TextReader textReader = File.OpenText(fileFullName))
                {
                    toReturn = (ScaleBarFrameControlInfo)XamlReader.Load(XmlReader.Create(new StringReader(textReader.ReadToEnd())));
                }
            }
            catch (Exception)
            {
                // Indicating invalid file format.
            }

            return toReturn;
        }
    }
}
