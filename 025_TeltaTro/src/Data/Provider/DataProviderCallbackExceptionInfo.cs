using System;

namespace TeltaTro.Data.Provider {

/// <summary>
/// Callback payload that carries an exception. Exception may be null when built through the
/// parameterless constructor.
/// </summary>
public class DataProviderCallbackExceptionInfo:IDataProviderCallbackInfo
{
    /// <summary>
    /// Constructor
    /// </summary>
    public DataProviderCallbackExceptionInfo() {}
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="exception"></param>
    public DataProviderCallbackExceptionInfo(Exception exception) { Exception = exception; }

    /// <summary>
    /// The current exception, if any.
    /// </summary>
    public Exception Exception{get;set;}
}
}
