using System;
using System.Collections.Specialized;
using com.teltatro.miaware.clientsdk.dac.expr;

namespace com.teltatro.miaware.clientsdk.services.cm
{
    /// <summary>
    /// A named attribute of a content, query template or table, with its data type.
    /// </summary>
    public interface IAttribute
    {
        string Name { get; set; }
        AttributeDataType Type { get; set; }
    }

    /// <summary>
    /// A category of a domain; a category under another is named by its dotted path.
    /// </summary>
    public interface ICategory
    {
        IDomain Domain { get; }
        ICategory Parent { get; }
        string Name { get; set; }
        string Description { get; set; }
    }

    /// <summary>
    /// One user's read and resource-write rights.
    /// </summary>
    public interface ICMCAccess
    {
        string User { get; set; }
        CMCAccessRights Read { get; set; }
        CMCAccessRights WriteResource { get; set; }
    }

    /// <summary>
    /// Access rights on a content, which add the right to write its data.
    /// </summary>
    public interface ICMCContentAccess : ICMCAccess
    {
        CMCAccessRights WriteData { get; set; }
    }

    /// <summary>
    /// How a data source reaches its data: a file or a database.
    /// </summary>
    public interface IConnection
    {
        string Id { get; set; }
        string Url { get; set; }
        ConnectionType Type { get; }
        NameValueCollection DriverProperties { get; set; }
    }

    /// <summary>
    /// Settings of the connection pool of a data source.
    /// </summary>
    public interface IConnectionPool
    {
        int MinValue { get; set; }
        int MaxActive { get; set; }
        ExhaustedBehaviourEnum ExhaustedBehaviour { get; set; }
        int MaxIdle { get; set; }
        long MaxWait { get; set; }
        long TimeBetweenEvictionRuns { get; set; }
    }

    /// <summary>
    /// A filter that instantiates filter templates held by the server.
    /// </summary>
    public interface IFilterCriteria
    {
    }

    /// <summary>
    /// Two filter criteria joined by a logical operator.
    /// </summary>
    public interface ICombineFilter : IFilterCriteria
    {
        IFilterCriteria[] Filters { get; }
        LogicalFilterOperator LogicalOperator { get; }
    }

    // The enums below follow the order of the service's own enums, since the two are converted
    // by value.

    public enum CMCAccessRights
    {
        UNKNOWN,
        GRANT,
        DENY,
    }

    public enum AttributeDataType
    {
        BOOLEAN,
        BYTE,
        CHAR,
        DATE,
        DATETIME,
        DECIMAL,
        DOUBLE,
        FLOAT,
        INT,
        NUMBER,
        SHORT,
        STRING,
        GEOMETRY,
        UNKNOWN,
    }

    public enum ConnectionType
    {
        FILE,
        DBMS,
    }

    public enum FileTypeConnection
    {
        TAB,
        CSV,
        XML,
    }

    public enum DataBaseTypeConnection
    {
        ORACLE,
        INFORMIX,
        DB2,
        SQLSERVER,
        ACCESS,
        MYSQL,
        GENERICJDBCXY,
        OTHER,
    }

    public enum ExhaustedBehaviourEnum
    {
        Fail,
        Wait,
    }

    public enum CoordSysType
    {
        SRSNAME,
        MAPBASIC,
        MAPPROJECTION,
    }
}
