namespace com.teltatro.miaware.clientsdk.services.webfeature
{
	/// <summary>
	/// Query.
	/// </summary>
	public class Query
	{
		/// <summary>
		/// Leaves every field at its default: null type name, columns, filter and runtime
		/// properties, with geometry returned.
		/// </summary>
		public Query()
		{
		}

		public Query(string typeName,string[] columns)
			: this(typeName, columns, null)
		{
		}

		/// <summary>
		/// Stores the column array by reference, so later changes to the caller's array show
		/// through Columns.
		/// </summary>
		public Query(string typeName,string[] columns,Filter filter)
		{
			m_typeName = typeName;
			m_columns = columns;
			m_filter = filter;
		}

		/// <summary>
		/// Unlike the three-argument form, this one also sets the runtime properties; the other
		/// constructors leave them null.
		/// </summary>
		public Query(string typeName, string[] columns, Filter filter, com.teltatro.miaware.clientsdk.common.Property[] runtimeProperties)
		{
			m_typeName = typeName;
			m_columns = columns;
			m_filter = filter;
			m_runtimePropertyList = runtimeProperties;
		}

		private com.teltatro.miaware.clientsdk.common.WFSProperty[] m_Properties;

		/// <summary>
		/// Gets or sets the properties.
		/// </summary>
		/// <value>The properties.</value>
		public com.teltatro.miaware.clientsdk.common.WFSProperty[] Properties
		{
			get
			{
				return m_Properties;
			}
			set
			{
				m_Properties=value;
			}
		}

		private string m_typeName = null;

		/// <summary>
		/// Gets or sets the name of the type.
		/// </summary>
		/// <value>The name of the type.</value>
		public virtual string TypeName
		{
			get
			{
				return m_typeName;
			}
			set
			{
				m_typeName = value;
			}
		}


		/// <summary>
		/// Has no setter, so the columns can only be chosen through a constructor.
		/// </summary>
		private string[] m_columns=null;

		/// <summary>
		/// Gets the columns.
		/// </summary>
		/// <value>The columns.</value>
		public virtual string[] Columns
		{
			get
			{
				return m_columns;
			}
		}

		private Filter m_filter=null;

		/// <summary>
		/// Gets or sets the filter.
		/// </summary>
		/// <value>The filter.</value>
		public virtual Filter Filter
		{
			get
			{
				return m_filter;
			}
			set
			{
				m_filter = value;
			}
		}

		private com.teltatro.miaware.clientsdk.common.Property[] m_runtimePropertyList = null;

		/// <summary>
		/// Gets or sets the runtime properties.
		/// </summary>
		/// <value>The runtime properties.</value>
		public virtual com.teltatro.miaware.clientsdk.common.Property[] runtimeProperties
		{
			get
			{
				return m_runtimePropertyList;
			}
			set
			{
				m_runtimePropertyList = value;
			}
		}

		/// <summary>
		/// Defaults to true, so geometry is returned unless a caller turns it off.
		/// </summary>
		private bool m_returnGeometry = true;

		/// <summary>
		/// Gets or sets a value indicating whether [return geometry].
		/// </summary>
		/// <value>
		/// <c>true</c> if [return geometry]; otherwise, <c>false</c>.
		/// </value>
		public virtual bool ReturnGeometry
		{
			get
			{
				return m_returnGeometry;
			}
			set
			{
				m_returnGeometry = value;
			}
		}
	}
}
