/*
 * Stores the raster calculator's user-defined expressions in an XML document with a
 * RasterExpressionProvider root, a UserExpressions element and one Expression element per entry.
 * FromRasterExpressionFile loads that document from disk, ExpressionsList turns its Expression
 * elements into RasterCalcKeyword objects, AddExpression writes new entries, and ToXmlString
 * serializes the result. Each Expression holds its text in ExpressionValue plus Variables and
 * Inputs lists of alias and path pairs, the same names ExpressionsList reads back.
 */
using TeltaTro.RasterEngine.UI.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    class RasterCalculatorExpression
    {
        XmlDocument _document;
        double version = 2.0;

        public RasterCalculatorExpression()
        {
            _document = new XmlDocument();
        }

        public RasterCalculatorExpression(XmlDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// OpenOrCreate with ReadWrite creates an empty file when none exists and needs write
        /// access even just to read; an empty file or any failure, which is logged, yields an empty
        /// or partly loaded document rather than an exception.
        /// </summary>
        public static RasterCalculatorExpression FromRasterExpressionFile(string filePath)
        {
            XmlDocument document = new XmlDocument();
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                if (fileStream.Length > 0)
                {
                    document.Load(fileStream);
                }
                fileStream.Close();
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                if (fileStream != null)
                    fileStream.Close();
            }
            return new RasterCalculatorExpression(document);
        }

        /// <summary>
        /// Rebuilt on every read from the first UserExpressions element anywhere in the document;
        /// an empty document gives an empty list.
        /// </summary>
        public List<RasterCalcKeyword> ExpressionsList
        {
            get
            {
                List<RasterCalcKeyword> ret = new List<RasterCalcKeyword>();
                XmlElement documentElement = _document.DocumentElement;
                XmlNode userExpressions = null;

                if (documentElement != null)
                {
                    XmlNodeList userExpressionsList = documentElement.GetElementsByTagName("UserExpressions");
                    if (userExpressionsList.Count > 0)
                        userExpressions = userExpressionsList[0];

                    if (userExpressions != null)
                    {
                        foreach (var child in userExpressions.ChildNodes)
                        {
                            var xmlNode = child as XmlNode;
                            // Each expression's Name attribute becomes the keyword name;
                            // ExpressionValue then replaces the template and details with the
                            // stored text, or with an empty string when the element has no text.
                            RasterCalcKeyword keyWord = new RasterCalcKeyword(xmlNode.Attributes["Name"].Value);
                            foreach (var child1 in xmlNode.ChildNodes)
                            {
                                var node1 = child1 as XmlNode;
                                if (node1.Name == "ExpressionValue")
                                {
                                    keyWord.Template = node1.ChildNodes.Count > 0 ? node1.ChildNodes[0].Value : "";
                                    keyWord.Details = keyWord.Template;
                                }
                                if (node1.Name.Equals("Inputs") || node1.Name.Equals("Variables"))
                                {
                                    foreach (var child2 in node1.ChildNodes)
                                    {
                                        var node2 = child2 as XmlNode;
                                        // Entries under both Inputs and Variables are keyed by
                                        // Alias with their text as the path, empty when absent; a
                                        // repeated alias within one list makes Dictionary.Add
                                        // throw.
                                        string alias = node2.Attributes["Alias"].Value;
                                        string path = node2.ChildNodes.Count > 0 ? node2.ChildNodes[0].Value : "";
                                        if (node1.Name.Equals("Inputs"))
                                        {
                                            keyWord.Inputs.Add(alias, path);
                                        }
                                        else
                                        {
                                            //variables dictionary
                                            keyWord.Variables.Add(alias, path);
                                        }
                                    }
                                }
                            }
                            ret.Add(keyWord);
                        }
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Unless append is true the whole document is replaced first, so only the new expression
        /// remains.
        /// </summary>
        public void AddExpression(string expression, Dictionary<string, string> inputsDictionary, Dictionary<string, string> variableDictionary, bool append = false)
        {
            if (!append)
                _document = new XmlDocument();

            XmlElement documentElement = _document.DocumentElement;
            XmlNode userExpressions = null;

            if (documentElement == null)
            {
                documentElement = _document.CreateElement("RasterExpressionProvider");
                XmlAttribute version = (XmlAttribute)_document.CreateNode(XmlNodeType.Attribute, "Version", null);
                // Writes the version 2.0 as "2", since a whole double prints without decimals.
                version.Value = this.version.ToString();
                documentElement.Attributes.Append(version);
                _document.AppendChild(documentElement);
                userExpressions =
                    documentElement.AppendChild(_document.CreateNode(XmlNodeType.Element, "UserExpressions", null));
            }
            else
            {
                // An existing document is appended to only when it already has a UserExpressions
                // element; otherwise nothing is written.
                XmlNodeList userExpressionsList = documentElement.GetElementsByTagName("UserExpressions");
                if (userExpressionsList.Count > 0)
                    userExpressions = userExpressionsList[0];
            }
            if (userExpressions != null)
            {
                var expressionNode = userExpressions.AppendChild(_document.CreateNode(XmlNodeType.Element, "Expression", null));

                XmlAttribute expressionNodeName = (XmlAttribute)_document.CreateNode(XmlNodeType.Attribute, "Name", null);
                // The number is the entry count after appending, so with two saved expressions the
                // new one is named "User Expression 3".
                expressionNodeName.Value = "User Expression " + userExpressions.ChildNodes.Count;
                expressionNode.Attributes.Append(expressionNodeName);

                XmlNode textVal = expressionNode.AppendChild(_document.CreateNode(XmlNodeType.Element, "ExpressionValue", null));

                var textElement = _document.CreateNode(XmlNodeType.Text, "TextValue", null);
                textElement.Value = expression;
                textVal.AppendChild(textElement);

                // Variables are written before Inputs; ExpressionsList reads both by element name,
                // so the order does not matter when loading.
                var vars = expressionNode.AppendChild(_document.CreateNode(XmlNodeType.Element, "Variables", null));
                if (vars != null)
                {
                    foreach (var variable in variableDictionary)
                    {
                        var varNode = vars.AppendChild(_document.CreateNode(XmlNodeType.Element, "Variable", null));
                        XmlAttribute varNodeAttribute = (XmlAttribute)_document.CreateNode(XmlNodeType.Attribute, "Alias", null);
                        varNodeAttribute.Value = variable.Key;
                        varNode.Attributes.Append(varNodeAttribute);

                        var varValue = _document.CreateNode(XmlNodeType.Text, "Value", null);
                        varValue.Value = variable.Value;
                        varNode.AppendChild(varValue);
                    }
                }


                var inputs = expressionNode.AppendChild(_document.CreateNode(XmlNodeType.Element, "Inputs", null));
                if (inputs != null)
                {
                    foreach (var input in inputsDictionary)
                    {
                        var inputNode = inputs.AppendChild(_document.CreateNode(XmlNodeType.Element, "Input", null));
                        XmlAttribute inputNodeAttribute = (XmlAttribute)_document.CreateNode(XmlNodeType.Attribute, "Alias", null);
                        inputNodeAttribute.Value = input.Key;
                        inputNode.Attributes.Append(inputNodeAttribute);

                        var inputValue = _document.CreateNode(XmlNodeType.Text, "Path", null);
                        inputValue.Value = input.Value;
                        inputNode.AppendChild(inputValue);
                    }
                }
            }
        }

        public string ToXmlString()
        {
            StringBuilder sb = new StringBuilder();

            // Output is indented with two spaces and every line break is written as CRLF.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, IndentChars = ("  "), NewLineChars = "\r\n", NewLineHandling = NewLineHandling.Replace };
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                _document.Save(writer);
            }
            return sb.ToString();
        }
    }
}
