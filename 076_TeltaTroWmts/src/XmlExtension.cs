namespace TeltaTro.Wmts
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using System.Globalization;

    internal static class XmlExtension
    { 
        
        /// <summary>
        /// Extension method to parse a path containing attribute to search for and retrieve the first
        /// element containing the specified attribute and value.
        /// </summary>
        /// <param name="element">Parent element containing this element</param>        
        /// <param name="path">Path to this element</param>
        /// <param name="ns">Namespace</param>
        /// <returns>The first element matching the path, containing parse attribute information</returns>
		public static XElement XPathSelectElement(this XElement element, string path, XNamespace ns)
        {
            // A null element or empty path gives null instead of throwing.
            if (element == null || string.IsNullOrEmpty(path)) return null;
            try
            {
                // Paths use '/' between element names, and a step like "Layer[@id='x']" selects
                // the first child whose attribute equals the value.
                foreach (var el in path.Split('/'))
                {
                    // A step that finds nothing stops the walk, so the result is null.
                    if (element == null) break;
                    if (el.Contains("[@")) // attribute? if so then break and search for the attribute
                    {
                        var parts = el.Split(new string[] { "[@" }, StringSplitOptions.None);
                        var att = parts.ElementAt(1);
                        var elName = parts.First();

                        var attname = att.Split('=').First();
                        // Quotes and the closing bracket are stripped from the value, so
                        // "[@id='x']" compares against x; values containing '=' are cut at the
                        // first '='.
                        var attvalue = att.Split('=').ElementAt(1).Trim(new char[] { '\'', ']' });

                        element = element.Elements(XName.Get(elName, ns.NamespaceName)).FirstOrDefault(elt => XmlExtension.GetAttributeValue(elt, XName.Get(attname)) == attvalue);
                    }
                    else
                        element = element.Element(XName.Get(el, ns.NamespaceName));
                }
            }
            catch (Exception ex)
            {
                throw new WmtsException(ex.Message);
            }
            return element;
        }

        /// <summary>
        /// Extension method to parse a the value of a specified attribute name.
        /// </summary>
        /// <param name="element">Element from where to parse the attribute value</param>        
        /// <param name="attName">Specified attribute name sought.</param>
        /// <returns>The value of the specified attribute, if found.</returns>
        public static string GetAttributeValue(this XElement element, XName attName)
        {
            var att = element?.Attribute(attName);
            return att?.Value;
        }

        /// <summary>
        /// Extension method to return the value of the specified element
        /// </summary>
        /// <param name="element">XElement from which the value sought.</param>                
        /// <returns>The value of the specified element</returns>
        public static string GetValue(this XElement element)
        {
            // Null checks are evaluated and and invoked implicitly
            return element?.Value;
        }


        /// <summary>
        /// Extension method to  parse the element value containing a mappoint type value.
        /// </summary>
        /// <param name="element">XElement from which the value is parsed.</param>
        /// <returns>A MapPoint with the values.</returns>
        public static MapPoint GetMapPoint(this XElement element)
        {
            // The value must be exactly two space-separated numbers; anything else gives null.
            // Numbers are parsed with the invariant culture, so "1.5 2" works regardless of
            // locale.
            var values = element?.GetValue().Split(' ');
            if (values == null || values.Length != 2) return null;
            return new MapPoint(double.Parse(values.First(), CultureInfo.InvariantCulture), double.Parse(values.Last(), CultureInfo.InvariantCulture));
        }


        /// <summary>
        /// Extension method to parse the element value containing double string to double type.
        /// </summary>
        /// <param name="element">XElement from which the value is parsed</param>
        /// <returns>The parsed double value.</returns>
        public static double GetDoubleValue(this XElement element)
        {
            double result = 0.0;
            // A null element yields 0.0; only a present but non-numeric value throws.
            if (element != null && !double.TryParse(element.GetValue(), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                throw new WmtsException(string.Format(WmtsResourceManager.GetString("TeltaTro.Wmts.DoubleParsingError"), element));
            return result;
        }

        /// <summary>
        /// Extension method to parse the element value containing an int value to an int type.
        /// </summary>
        /// <param name="element">XElement from which the value is parsed</param>
        /// <returns>The parsed int value.</returns>
        public static int GetIntValue(this XElement element)
        {
            int result = 0;
            // NumberStyles.None rejects signs and whitespace, so "-1" or " 3" throw; a null
            // element yields 0.
            if (element != null && !int.TryParse(element.GetValue(), NumberStyles.None, CultureInfo.InvariantCulture, out result))
                throw new WmtsException(string.Format(WmtsResourceManager.GetString("TeltaTro.Wmts.IntParsingError"), element));
            return result;
        }

        /// <summary>
        /// Extension method to parse the element value containing a bool value to a bool type.
        /// </summary>
        /// <param name="element">XElement from which the value is parsed</param>
        /// <returns>The bool equivalent of the string value (true, false)</returns>
        public static bool GetBoolValue(this XElement element)
        {
            var value = element.GetValue();
            // Only "true" in any case or "1" count as true; a null element gives false.
            return (!string.IsNullOrEmpty(value)) && (value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "1");
        }

        /// <summary>
        /// Turns a CRS string into an EPSG code as text, e.g. "urn:ogc:def:crs:EPSG::3857" gives
        /// "3857" and a value ending in "CRS84" gives "4326". Null input gives null.
        /// </summary>
        public static string GetEpsgCode(this XElement element)
        {
            int epsgCode = 0;
            if (element == null) return null;
            string strEpsgCode = element.GetValue();
            string result = "";
            if (strEpsgCode != null)
            {
                if (strEpsgCode.Contains(@"EPSG:"))
                {
                    if (!int.TryParse(strEpsgCode.Trim().Split(':').Last(), NumberStyles.None, CultureInfo.InvariantCulture, out epsgCode))
                        throw new WmtsException(string.Format(WmtsResourceManager.GetString("TeltaTro.Wmts.CrsParseError"), strEpsgCode));
                }
                else
                {
                    if (strEpsgCode.Trim().EndsWith(@"CRS84")) epsgCode = WmtsConstants.kEpsgCodeForWgs84;
                    
                }
                result = epsgCode.ToString(CultureInfo.InvariantCulture);
                // Any CRS that is neither EPSG nor CRS84 ends with code 0 and throws.
                if (epsgCode == 0) throw new WmtsException(string.Format(WmtsResourceManager.GetString("TeltaTro.Wmts.CrsParseError"), strEpsgCode));
            }
            
            return result;
        }
    }
}
