namespace TeltaTro.Data.Provider {
/// <summary>
/// Message keys for provider runtime exceptions
/// </summary>
public static class DataProviderMessageKey
{
    /// <summary>
    /// Related to an instance that is closed being called twice
    /// </summary>
    public static readonly string InstanceClosed = "TeltaTro.Data.Provider.InstanceClosed";
    /// <summary>
    /// Related to atempting to open a datasource with a null definition.
    /// </summary>
    public static readonly string NullDataSource = "TeltaTro.Data.Provider.NullDataSource";
    /// <summary>
    /// Related to an invalid <see cref="IDataSourceDefinition"/>
    /// </summary>
    public static readonly string InvalidDataSource = "TeltaTro.Data.Provider.InvalidDataSource";
    /// <summary>
    /// Related to atempting to open a table with a null definition.
    /// </summary>
    public static readonly string NullTableDefinition = "TeltaTro.Data.Provider.NullTableDefinition";
    /// <summary>
    /// Related to an invalid key type
    /// </summary>
    public static readonly string CreateKeyError = "TeltaTro.Data.Provider.CreateKeyError";
    /// <summary>
    /// Related to an error opening a table illustrated by a message as to why
    /// </summary>
    public static readonly string OpenTableError = "TeltaTro.Data.Provider.OpenTableError";
    /// <summary>
    /// For operations in the base class of table metadata not implemented in the derived class
    /// </summary>
    public static readonly string NotImplementedInBase = "TeltaTro.Data.Provider.NotImplementedInBase";
    /// <summary>
    /// For an unsupported table operation
    /// </summary>
    public static readonly string UnsupportedTableOperation = "TeltaTro.Data.Provider.UnsupportedTableOperation";
    /// <summary>
    /// For a closed datasource attempting to be used
    /// </summary>
    public static readonly string DataSourceIsClosed = "TeltaTro.Data.Provider.DataSourceIsClosed";
}
}
