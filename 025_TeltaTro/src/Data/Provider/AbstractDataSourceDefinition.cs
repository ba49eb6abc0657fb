/*
 * Base for data source definitions that keeps an optional string metadata dictionary and carries
 * it through .NET serialization under the entry name "CustomMetadata". Subclasses supply
 * DataProvider and chain both the serialization constructor and GetObjectData so that their own
 * fields are kept alongside it.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace TeltaTro.Data.Provider {
using TeltaTro.Engine;

// This class is marked to allow serialization support.
[Serializable]
public abstract class AbstractDataSourceDefinition : IDataSourceDefinition, ISerializable
{
    /// <summary>
    /// Null when built with the parameterless constructor; otherwise it holds a reference to the
    /// dictionary passed in.
    /// </summary>
    private StringDictionary _customMetadata;

    public abstract IDataProvider DataProvider
    {
        get;
    }

    protected AbstractDataSourceDefinition() { }

    protected AbstractDataSourceDefinition(StringDictionary customMetadata)
    {
        _customMetadata = customMetadata;
    }

    public virtual StringDictionary CustomMetadata
    {
        get { return _customMetadata; }
    }

    #region ISerializable Members

    protected AbstractDataSourceDefinition(SerializationInfo info, StreamingContext ctxt)
    {
        // The "as" cast yields null if the stored entry is not a StringDictionary; the entry name
        // must match the one written in GetObjectData.
        _customMetadata = (info.GetValue("CustomMetadata", typeof(StringDictionary))) as StringDictionary;
    }

    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
        SerializationFormatter = true)]
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
        Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("CustomMetadata", _customMetadata);
    }

    #endregion
}
}
