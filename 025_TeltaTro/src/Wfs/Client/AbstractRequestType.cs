namespace TeltaTro.Wfs.Client;

using TeltaTro.Engine;
using System;
using System.Collections;

/// <summary>
/// Abstract base class for all WFS request types.
/// </summary>
public abstract class AbstractRequestType
{
    /// <summary>
    /// The dcp types.
    /// </summary>
    private IList _dcpTypes;

    /// <summary>
    /// Initializes a new instance of the AbstractRequestType class.
    /// </summary>
    /// <param name="dcpTypes">A list of dcp types. Supplied types must be URLs.</param>
    /// <exception cref="ArgumentNullException">dcpTypes is a null reference.</exception>
    /// <exception cref="ArgumentOutOfRangeException">dcpTypes is empty.</exception>
    protected AbstractRequestType(IList dcpTypes)
    {
        if (dcpTypes == null)
            throw new ArgumentNullException("dcpTypes", Session.Current.Resources.GetString("ArgumentNullException", new String[] { "dcpTypes" }));
        // Zero DCP types is rejected because an operation needs at least one way to be called.
        if (dcpTypes.Count == 0)
            throw new ArgumentOutOfRangeException("dcpTypes", dcpTypes.Count, Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", new object[] { "dcpTypes", 0 }));

        // The list is stored as given, so later changes made by the caller show through DcpTypes.
        _dcpTypes = dcpTypes;
    }

    /// <summary>
    /// Gets the GET and POST DcpTypes that are supported for the operation..
    /// </summary>
    public IList DcpTypes
    {
        get
        {
            return _dcpTypes;
        }
    }
}
