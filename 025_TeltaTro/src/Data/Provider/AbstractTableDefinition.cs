using System;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TeltaTro.Data.Provider
{
	/// <summary>
	/// This base class provides a convenience for dealing with simple Interfaces.
	/// </summary>
	[Serializable]
	public abstract class AbstractTableDefinition : ITableDefinition, ISerializable
	{
		private IDataSourceDefinition _dataSourceDefinition;

		private StringDictionary _customMetadata;

		/// <summary>
		/// The constructor to use to define a table definition. The dataSourceDefinition should NOT be null in this case.
		/// </summary>
		/// <param name="dataSourceDefinition"></param>
		protected AbstractTableDefinition(IDataSourceDefinition dataSourceDefinition)
		{
			if (dataSourceDefinition == null)
				throw new ArgumentNullException("dataSourceDefinition");

			_dataSourceDefinition = dataSourceDefinition;
		}

		/// <summary>
		/// The constructor to use to define a table definition. The dataSourceDefinition should NOT 
		/// be null in this case. CustomMetadata is generally meant for supplying differentiated information for common 
		/// table definitions that return things like table, owner, query, etc.
		/// </summary>
		/// <param name="dataSourceDefinition"></param>
		/// <param name="customMetadata"></param>
		protected AbstractTableDefinition(IDataSourceDefinition dataSourceDefinition, StringDictionary customMetadata):this(dataSourceDefinition)
		{
			_customMetadata = customMetadata;
		}

		/// <summary>
		/// The constructor to use to define a table definition without a dataSourceDefinition.
		/// </summary>
		protected AbstractTableDefinition()
		{
		}

		/// <summary>
		/// Gets the dataprovider for this definition
		/// </summary>
		public abstract IDataProvider DataProvider{get;}

		/// <summary>
		/// Gets and sets the IDataSourceDefinition instance that this instance was created with.
		/// </summary>
		/// <remarks>
		/// This is implemented to allow set once behavior. This is to aid deserializer that may 
		/// not know to deserialize the wrapping ITableDefinition in the same order as a contained IDataSourceDefinition
		/// </remarks>
		public IDataSourceDefinition DataSourceDefinition	
		{
			get{return _dataSourceDefinition;}
			// Null is rejected, but a non-null value always replaces the current one despite the
			// set-once remark.
			set	{if(null == value) throw new ArgumentNullException("value"); _dataSourceDefinition = value;}
		}

		/// <summary>
		/// Gets an internal StringDictionary that is reserved for Providers who need to save more metadata than what
		/// is provided by the base. For example in SqlDataProvider there is a need to support varying types of tables, and 
		/// the table name, or query information is persisted here. This property is often null.
		/// </summary>
		public virtual StringDictionary CustomMetadata
		{
			get {return _customMetadata;}
		}


        #region Serialization

		/// <summary>
		/// The constructor used to deserialize TableDefinitions.
		/// </summary>
		/// <param name="info">The Serialization Info to be used for deserialization.</param>
		/// <param name="ctxt">The context.</param>
		protected AbstractTableDefinition(SerializationInfo info, StreamingContext ctxt) 
		{
			_dataSourceDefinition = info.GetValue("DataSourceDefinition", typeof(IDataSourceDefinition)) as IDataSourceDefinition;

			// Stays null when the original had no custom metadata.
			_customMetadata = info.GetValue("CustomMetadata", typeof(StringDictionary)) as StringDictionary;

		}

		/// <summary>
		/// Gets the object used for serialization.
		/// </summary>
		/// <param name="info">The Serialization Info to be used for serialization.</param>
		/// <param name="context">The context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("DataSourceDefinition", _dataSourceDefinition);

			info.AddValue("CustomMetadata", _customMetadata);
		}
		#endregion
	}
}
