namespace TeltaTro.Wfs.Client;

/// <summary>
/// Dcp Type
/// </summary>
public abstract class DcpType
{
    /// <summary>
    /// The type.
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// HTTP
        /// </summary>
        HTTP
    }

    /// <summary>
    /// Gets the type of this dcp type.
    /// </summary>
    public abstract DcpType.Type DcpTypeType
    {
        // Each subclass reports which transport it describes; HTTP is the only value.
        get;
    }
}
