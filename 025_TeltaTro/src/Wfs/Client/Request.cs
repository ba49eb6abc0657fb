/*
 * Holds the request types offered for the six WFS operations. The constructor requires at least
 * one of them, and any operation that was not offered is stored as null. It has no Equals
 * override, so comparison is by reference.
 */
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// WFS Request
	/// </summary>
	public class Request
	{
		#region Private Members
		private GetCapabilitiesType _GetCapabilities;
		private DescribeFeatureTypeType _DescribeFeatureType;
		private TransactionType _Transaction;
		private GetFeatureType _GetFeature;
		private GetFeatureWithLockType _GetFeatureWithLock;
		private LockFeatureType _LockFeature;
		#endregion

		#region Constructor

		/// <summary>
		/// Request
		/// </summary>
		/// <param name="getCapabilitiesType"></param>
		/// <param name="describeFeatureTypeType"></param>
		/// <param name="transactionType"></param>
		/// <param name="getFeatureType"></param>
		/// <param name="getFeatureWithLockType"></param>
		/// <param name="lockFeatureType"></param>
		public Request(GetCapabilitiesType getCapabilitiesType, DescribeFeatureTypeType describeFeatureTypeType, TransactionType transactionType, GetFeatureType getFeatureType, GetFeatureWithLockType getFeatureWithLockType, LockFeatureType lockFeatureType)
		{
			// Throws ArgumentException only when all six arguments are null. Any combination with
			// at least one operation is accepted.
			if(getCapabilitiesType==null && describeFeatureTypeType ==null  && transactionType==null  && getFeatureType==null  && getFeatureWithLockType==null  && lockFeatureType==null)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.Request.NonNull"));
			// Each argument is stored as given, so callers must expect null from any property
			// whose operation was not offered.
			_GetCapabilities=getCapabilitiesType;
			_DescribeFeatureType=describeFeatureTypeType;
			_Transaction=transactionType;
			_GetFeature=getFeatureType;
			_GetFeatureWithLock=getFeatureWithLockType;
			_LockFeature=lockFeatureType;
		}
		#endregion

		/// <summary>
		/// GetCapabilities Type
		/// </summary>
		public GetCapabilitiesType GetCapabilities
		{
			// Returns null when no GetCapabilities type was supplied.
			get{return _GetCapabilities;}
		}

		/// <summary>
		/// DescribeFeatureType
		/// </summary>
		public DescribeFeatureTypeType DescribeFeatureType
		{
			get{return _DescribeFeatureType;}
		}

		/// <summary>
		/// Transaction Type
		/// </summary>
		public TransactionType Transaction
		{
			get{return _Transaction;}
		}

		/// <summary>
		/// GetFeature Types
		/// </summary>
		public GetFeatureType GetFeature
		{
			// When present, this holds at least one result format, because GetFeatureType rejects
			// an empty list.
			get{return _GetFeature;}
		}

		/// <summary>
		/// GetFeatureWithLock Type
		/// </summary>
		public GetFeatureWithLockType GetFeatureWithLock
		{
			// When present, this also holds at least one result format.
			get{return _GetFeatureWithLock;}
		}

		/// <summary>
		/// LockFeature Type
		/// </summary>
		public LockFeatureType LockFeature
		{
			get{return _LockFeature;}
		}
	}
}
