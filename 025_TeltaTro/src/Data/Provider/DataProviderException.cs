using System;

namespace TeltaTro.Data.Provider {

/// <summary>
///	Provides exceptions relating to data provider operations. These should be
/// displayed immediately to the end user.
/// 
/// If you are having trouble opening a dataprovider: check the dataset parameters
/// passed in the provider independent dataset class. Check the inner exception. Check
/// the dataprovider driver.
/// 
/// If you are having trouble executing a query: check the inner exception. Check the
/// query language for the data provider. Check the dataprovider driver.
/// 
/// If you are having trouble getting file information: check the inner exception.
/// Check the dataprovider driver.
/// </summary>
[Serializable()]
public class DataProviderException : System.Exception
{
	/// <summary>
	/// Creates a DataProviderException indicating there has been a problem with a
	/// dataprovider operation.
	/// </summary>
	public DataProviderException(): base() { }

	/// <summary>
	/// Creates a DataProviderException indicating there has been a problem with a
	/// dataprovider operation.
	/// </summary>
	public DataProviderException(string message): base(message) { }

	/// <summary>
	/// Creates a DataProviderException indicating there has been a problem with a
	/// dataprovider operation.
	/// </summary>
	public DataProviderException(string message,  System.Exception innerException):
		base(message,innerException){ }

	/// <summary>
	/// Supports .NET serialization.
	/// </summary>
	protected DataProviderException(System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context)
		: base(info, context) { }
}
}
