namespace TeltaTro.Persistence;

using TeltaTro.Engine;
using System;
using System.Text;
using System.Xml;

/// <summary>
/// Xml utilities.
/// </summary>
public sealed class XmlUtils
{
    public const string XMLNS = "xmlns";

    public const string XSI = "xsi";

    public const string XSI_NAMESPACE_URI = "http://www.w3.org/2001/XMLSchema-instance";

    public const string SCHEMA_LOCATION = "schemaLocation";

    private XmlUtils()
    {
    }
    /// <summary>
    /// Gets an attribute that is required. If the attribute doesn't exist,
    /// throws an exception.
    /// The reader must be positioned on an element for us to use the GetAttribute methods.
    /// </summary>
    /// <param name="xmlReader">The 'element' reader.</param>
    /// <param name="name">The name of the attribute.</param>
    /// <returns>The attribute value.</returns>
    public static string ParseRequiredAttribute(XmlReader xmlReader, string name)
    {
        // MoveToContent skips whitespace, comments and processing instructions, so the attributes
        // read belong to the next element and not to a node in front of it.
        xmlReader.MoveToContent();
        string attribute = xmlReader.GetAttribute(name);
        // A missing attribute means null here; an attribute that is present but empty is returned
        // as the empty string.
        if (attribute == null)
            ThrowXmlException(xmlReader, "TeltaTro.Persistence.MissingRequiredAttribute", new String[] { "<" + xmlReader.Name + ">", name });
        return attribute;
    }

    #region Exceptions
    /// <summary>
    /// Throws an XmlException, adding line and column number if possible.
    /// </summary>
    public static void ThrowXmlException(
        XmlReader xmlReader,
        String msgKey,
        params Object[] args)
    {
        // Only XmlTextReader exposes line and position here; other readers get an exception with
        // no location.
        XmlTextReader xmlTextReader = xmlReader as XmlTextReader;
        String msg = Session.Current.Resources.GetString(msgKey, args);
        if (xmlTextReader != null)
            throw new XmlException(msg, null, xmlTextReader.LineNumber, xmlTextReader.LinePosition);
        else
            throw new XmlException(msg, null);
    }

    /// <summary>
    /// Throws an exception such that we indicate the current element is not supported
    /// because of the "unsupported" string. Used for the case when we can parse a GML element/attribute
    /// but do not support it in our geometry package.
    /// </summary>
    /// <param name="description">A description of the attribute. (Generally the full name of the element/attribute.)</param>
    /// <param name="unsupported">The offending element or attribute.</param>
    public static void ThrowUnsupportedXmlException(
        XmlReader xmlReader,
        string description,
        string unsupported)
    {
        // The message is built from the description and the element or attribute that is not
        // supported.
        ThrowXmlException(xmlReader,
            "TeltaTro.Persistence.UnsupportedXml",
            new String[] { description, unsupported });
    }
    #endregion
}
