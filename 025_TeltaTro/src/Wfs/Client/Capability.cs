namespace TeltaTro.Wfs.Client;

using TeltaTro.Engine;
using System;
using System.Xml;

/// <summary>
/// Capability
/// </summary>
public class Capability
{
    private Request _request;
    private XmlNode _vendorSpecificCapabilities;

    /// <summary>
    /// Initializes a new instance of the TeltaTro.Wfs.Capability class.
    /// </summary>
    public Capability(Request request, XmlNode vendorSpecificCapabilities)
    {
        // The message text is passed in as the parameter-name argument, not as the message.
        if (request == null) throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException", new String[] { "request" }));
        _request = request;
        // Vendor capabilities are optional and may be null.
        _vendorSpecificCapabilities = vendorSpecificCapabilities;
    }

    /// <summary>
    /// Gets the request.
    /// </summary>
    public Request Request
    {
        get
        {
            return _request;
        }
    }

    /// <summary>
    /// Gets the vendor specific capabilities.
    /// </summary>
    public XmlNode VendorSpecificCapabilities
    {
        get
        {
            return _vendorSpecificCapabilities;
        }
    }
}
