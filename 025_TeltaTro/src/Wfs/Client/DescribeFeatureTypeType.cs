namespace TeltaTro.Wfs.Client;

using TeltaTro.Engine;
using System;
using System.Collections;

/// <summary>
/// DescribeFeatureType Request.
/// </summary>
public class DescribeFeatureTypeType : AbstractRequestType
{
    /// <summary>
    /// The SchemaDescriptionLanguages.
    /// </summary>
    private IList _schemaDescriptionLanguages;

    /// <summary>
    /// Initializes a new instance of the TeltaTro.Wfs.DescribeFeatureTypeType class.
    /// </summary>
    /// <param name="schemaDescriptionLanguages">Supported schema description languages.</param>
    /// <param name="dcpTypes">A list of dcp types. Supplied types must be URLs.</param>
    public DescribeFeatureTypeType(IList schemaDescriptionLanguages, IList dcpTypes)
        : base(dcpTypes)
    {
        // The message text is given as the parameter name here, as in Capability.
        if (schemaDescriptionLanguages == null)
            throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException", new object[] { "schemaDescriptionLanguages" }));
        // An empty list is rejected, so at least one schema description language is always
        // available.
        if (schemaDescriptionLanguages.Count == 0)
            throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", new object[] { "schemaDescriptionLanguages", 1 }));

        _schemaDescriptionLanguages = schemaDescriptionLanguages;
    }

    /// <summary>
    /// Gets the supported schema description languages.
    /// </summary>
    public IList SchemaDescriptionLanguages
    {
        get
        {
            return _schemaDescriptionLanguages;
        }
    }
}
