namespace com.teltatro.miaware.clientsdk.services.webfeature
{
	/// <summary>
	/// Service.
	/// </summary>
	public class Service
	{
		private string m_name;

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public virtual string Name
		{
			get
			{
				return m_name;
			}
		}

		private string m_title;

		/// <summary>
		/// Gets the title.
		/// </summary>
		/// <value>The title.</value>
		public virtual string Title
		{
			get
			{
				return m_title;
			}
		}

		private string m_abstract;

		/// <summary>
		/// Gets the abstract.
		/// </summary>
		/// <value>The abstract.</value>
		public virtual string Abstract
		{
			get
			{
				return m_abstract;
			}
		}

		private string m_keywords;

		/// <summary>
		/// Gets the keywords.
		/// </summary>
		/// <value>The keywords.</value>
		public virtual string Keywords
		{
			get
			{
				return m_keywords;
			}
		}

		private string m_onlineResource;

		/// <summary>
		/// Gets the online resource.
		/// </summary>
		/// <value>The online resource.</value>
		public virtual string OnlineResource
		{
			get
			{
				return m_onlineResource;
			}
		}

		private string m_fees;

		/// <summary>
		/// Gets the fees.
		/// </summary>
		/// <value>The fees.</value>
		public virtual string Fees
		{
			get
			{
				return m_fees;
			}
		}

		private string m_accessConstraints;

		/// <summary>
		/// Gets the access constraints.
		/// </summary>
		/// <value>The access constraints.</value>
		public virtual string AccessConstraints
		{
			get
			{
				return m_accessConstraints;
			}
		}

		/// <summary>
		/// A null service type leaves every field null instead of throwing.
		/// </summary>
		internal Service(com.teltatro.miaware.clientsdk.stub.ServiceType st)
		{
			if (st != null)
			{
				m_name = st.Name;
				m_title = st.Title;
				m_abstract = st.Abstract;
				m_keywords = st.Keywords;
				// The online resource comes back as an untyped object: a string is taken as is,
				// null stays null, and anything else goes through ToString.
				object onlineResource = st.OnlineResource;
				if (onlineResource is string)
				{
					m_onlineResource = (string)onlineResource;
				}
				else
				{
					// A service type that carries no online resource leaves the field null.
					m_onlineResource = onlineResource == null ? null : onlineResource.ToString();
				}
				m_fees = st.Fees;
				m_accessConstraints = st.AccessConstraints;
			}
		}

		/// <summary>
		/// All values are stored as given with no checks, and there are no setters, so the object
		/// cannot change after construction.
		/// </summary>
		public Service(string name, string title, string abs,
			string keywords, string onlineResource,
			string fees, string accessConstraints)
		{
			m_name = name;
			m_title = title;
			m_abstract = abs;
			m_keywords = keywords;
			m_onlineResource = onlineResource;
			m_fees = fees;
			m_accessConstraints = accessConstraints;
		}
	}
}
