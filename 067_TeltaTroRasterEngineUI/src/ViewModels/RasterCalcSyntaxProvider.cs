/*
 * Keeps the raster calculator's special characters and keyword groups in static lists shared by
 * every caller. FromEmbededResourceFile reads an embedded XML syntax file and merges it into those
 * lists: characters and groups already present are kept, and keywords already in a group are
 * skipped, so loading the same file twice adds nothing. Reset clears both lists and is needed
 * before reloading if stale entries must go. The query methods scan the groups in the order they
 * were added.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Media;
using System.IO;
using System.Reflection;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public static class RasterCalcSyntaxProvider
    {
        private static readonly List<char> _specialChars = new List<char>();
        private static readonly List<RasterCalcKeywordGroup> _keywordGroups = new List<RasterCalcKeywordGroup>();

        public static List<char> SpecialChars => _specialChars;

        public static void Reset()
        {
            _specialChars.Clear();
            _keywordGroups.Clear();
        }

        public static List<RasterCalcKeywordGroup> KeywordGroups => _keywordGroups;

        public static RasterCalcKeywordGroup FindGroupByName(string groupName)
        {
            // Exact, case-sensitive match on the group's display name; the first match wins.
            return _keywordGroups.FirstOrDefault(keywordGroup => keywordGroup.Name == groupName);
        }
        
        /// <summary>
        /// Removes the tag only from Inputs and Variables groups, so operators and functions with
        /// the same name stay.
        /// </summary>
        public static void RemoveVariableTag(string tag)
        {
            foreach (RasterCalcKeywordGroup group in KeywordGroups)
            {
                if (group.Category == RasterCalcKeywordGroup.GroupCategory.Inputs ||
                    group.Category == RasterCalcKeywordGroup.GroupCategory.Variables)
                    group.KeyWordsInGroup.Remove(tag);
            }
        }

        public static bool IsSpecialCharacter(char op)
        {
            return SpecialChars.Contains(op);
        }

        /// <summary>
        /// Searches every group regardless of category.
        /// </summary>
        public static bool IsKnownTag(string tag)
        {
            foreach (RasterCalcKeywordGroup group in KeywordGroups)
            {
                if (group.KeyWordsInGroup.ContainsKey(tag))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The first group holding the tag decides its color; unknown tags are black.
        /// </summary>
        public static Color GetColor(string tag)
        {
            foreach (RasterCalcKeywordGroup group in KeywordGroups)
            {
                if (group.KeyWordsInGroup.ContainsKey(tag))
                    return group.Color;
            }
            return Colors.Black;
        }

        public static void FromEmbededResourceFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();

            // The resource name is the namespace prefix plus the file name. For example,
            // "Syntax.xml" resolves to TeltaTro.RasterEngine.UI.Resources.Syntax.xml.
            using (Stream stream = Assembly.GetAssembly(typeof(RasterCalcSyntaxProvider)).GetManifestResourceStream("TeltaTro.RasterEngine.UI.Resources." + fileName))
            {
                if (stream != null)
                    doc.Load(stream);
            }
            XmlNodeList specialChars = doc.SelectNodes("//RasterCalculatorSyntaxProvider/SpecialCharacters/SpecialCharacter");
            if (specialChars != null)
            {
                foreach (XmlNode xmlSpecialCharNode in specialChars)
                {
                    // Only the first character of the decoded text is kept, so "&lt;" becomes '<'.
                    char specialChar = Normalize(xmlSpecialCharNode.ChildNodes[0].Value)[0];
                    if (!SpecialChars.Contains(specialChar))
                        SpecialChars.Add(specialChar);
                }
            }

            XmlNodeList groups = doc.SelectNodes("//RasterCalculatorSyntaxProvider/Group");
            if (groups != null)
            {
                foreach (XmlNode node in groups)
                {
                    string name = node.Attributes["Name"].Value;
                    // The group is named by its localized string when the Name is a resource key,
                    // otherwise by the raw Name, and is matched by that display name.
                    string displayName = !string.IsNullOrEmpty(Strings.ResourceManager.GetString(name)) ? Strings.ResourceManager.GetString(name) : name;
                    RasterCalcKeywordGroup group = FindGroupByName(displayName);
                    if (group == null)
                    {
                        group = new RasterCalcKeywordGroup(displayName);
                        if (node.Attributes["Color"] != null)
                        {
                            // ColorConverter accepts named colors and hex forms such as
                            // "#FF0000FF".
                            var colorVal = ColorConverter.ConvertFromString(node.Attributes["Color"].Value);
                            if (colorVal != null)
                                group.Color = (Color) colorVal;
                        }
                        // Enum.Parse is case-sensitive and throws on a value that is not a
                        // GroupCategory member; like Color, the category is applied only when the
                        // group is first created.
                        if (node.Attributes["Category"] != null)
                            group.Category = (RasterCalcKeywordGroup.GroupCategory)
                                             Enum.Parse(typeof (RasterCalcKeywordGroup.GroupCategory),
                                                        node.Attributes["Category"].Value);
                        KeywordGroups.Add(group);
                    }
                    //Input Category is created here with no items in the list;
                    if (group.Category == RasterCalcKeywordGroup.GroupCategory.Inputs)
                        continue;

                    XmlNodeList keywordNodes = node.SelectNodes("Tag");
                    if (keywordNodes != null)
                    {

                        foreach (XmlNode keywordNode in keywordNodes)
                        {
                            string keyword = Normalize(keywordNode.Attributes["Name"].Value);
                            // A keyword already in the group, from this file or an earlier load,
                            // is skipped entirely, so the first definition wins.
                            if (group.FindKeywordByName(keyword) != null)
                                continue;

                            string template = keywordNode.Attributes["Template"] != null
                                                 ? keywordNode.Attributes["Template"].Value
                                                 : null;
                            string returnType = keywordNode.Attributes["ReturnType"] != null
                                                 ? keywordNode.Attributes["ReturnType"].Value
                                                 : null;
                            // A missing position defaults to "0"; int.Parse throws on text that is
                            // not an integer.
                            string curPos = keywordNode.Attributes["CursorPositionFromEnd"] != null
                                                 ? keywordNode.Attributes["CursorPositionFromEnd"].Value
                                                 : "0";
                            string description = null;
                            if (keywordNode.Attributes["Description"] != null)
                            {
                                string di = keywordNode.Attributes["Description"].Value;
                                // A resource key is replaced by its decoded localized text; any
                                // other Description is used as written, without decoding.
                                description = !string.IsNullOrEmpty(Strings.ResourceManager.GetString(di))
                                                ? Normalize(Strings.ResourceManager.GetString(di))
                                                : di;
                            }


                            var keyWord = new RasterCalcKeyword(keyword, template, int.Parse(curPos), description, returnType);

                            XmlNodeList inputNodes = keywordNode.SelectNodes("Inputs");
                            if (inputNodes != null)
                            {
                                foreach (XmlNode inputNode in inputNodes)
                                {
                                    string alias = Normalize(inputNode.Attributes["Alias"].Value);
                                    string filePath = null;
                                    if (inputNode.ChildNodes.Count > 0)
                                        filePath = Normalize(inputNode.ChildNodes[0].Value);
                                    // Each Inputs element adds one alias and path, with null when
                                    // it has no text; Dictionary.Add throws if the same alias
                                    // appears twice on one tag.
                                    keyWord.Inputs.Add(alias, filePath);
                                }
                            }
                            //reset
                            inputNodes = null;
                            // Variables are read from Variable elements in the same way as inputs.
                            inputNodes = keywordNode.SelectNodes("Variable");
                            if (inputNodes != null)
                            {
                                foreach (XmlNode inputNode in inputNodes)
                                {
                                    string alias = Normalize(inputNode.Attributes["Alias"].Value);
                                    string filePath = null;
                                    if (inputNode.ChildNodes.Count > 0)
                                        filePath = Normalize(inputNode.ChildNodes[0].Value);
                                    keyWord.Variables.Add(alias, filePath);
                                }
                            }
                            //reset
                            inputNodes = null;
                            inputNodes = keywordNode.SelectNodes("ParameterSet");
                            if (inputNodes != null)
                            {
                                foreach (XmlNode inputNode in inputNodes)
                                {
                                    XmlNodeList parameterNodes = inputNode.SelectNodes("Parameter");
                                    if (parameterNodes != null)
                                    {
                                        // Each ParameterSet becomes one parameter list; a set with
                                        // no Parameter children is dropped.
                                        List<Tuple<string, string>> paramSet = new List<Tuple<string, string>>();
                                        foreach (XmlNode parameterNode in parameterNodes)
                                        {
                                            string name1 = Normalize(parameterNode.Attributes["Name"].Value);
                                            string type = Normalize(parameterNode.Attributes["Type"].Value);
                                            paramSet.Add(new Tuple<string, string>(name1, type));
                                        }
                                        if (paramSet.Count > 0)
                                            keyWord.ParameterListSet.Add(paramSet);
                                    }
                                }
                            }

                            if (!group.KeyWordsInGroup.ContainsKey(keyWord.Name))
                                group.KeyWordsInGroup.Add(keyWord.Name, keyWord);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes only the three entities shown, in one pass with &amp;amp; last, so
        /// "&amp;amp;lt;" becomes "&amp;lt;" and not "&lt;".
        /// </summary>
        static string Normalize(string xmlString)
        {
            xmlString = xmlString.Replace("&lt;", "<");
            xmlString = xmlString.Replace("&gt;", ">");
            xmlString = xmlString.Replace("&amp;", "&");
            return xmlString;
        }
    }
}
