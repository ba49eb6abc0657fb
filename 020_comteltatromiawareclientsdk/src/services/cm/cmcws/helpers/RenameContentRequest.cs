namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS RenameContentRequest 
	/// </summary>
	internal class RenameContentRequest : CMCWSREquest
	{		
		private string m_enterprise;
		private string m_domain;
		private string m_oldName;
		private string m_newName;
		
		/// <summary>
		/// Initializes a new instance of the RenameContentRequest
		/// </summary>
		/// <param name="enterpriseName">The enterprise name</param>
		/// <param name="domainName">The domain name</param>
		/// <param name="oldName">The old name(orignal name)</param>
		/// <param name="newName">The new name</param>
		internal RenameContentRequest(string enterpriseName, string domainName, string oldName, string newName)
		{
			m_domain = domainName;
			m_enterprise = enterpriseName;
			m_oldName = oldName;
			m_newName = newName;
		}
		
		#region Request Overrides

		/// <summary>
		/// Gets the AbstractRequestParametersType
		/// </summary>
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				ContentRequestType contentReq = new ContentRequestType();
				NameChangeType nameReq = new NameChangeType();
				nameReq.domainName = m_domain;
				nameReq.enterpriseName = m_enterprise;
				// The original name identifies the existing item; the new name must differ for a
				// real change, though nothing here enforces it.
				nameReq.originalName = m_oldName;
				nameReq.newName = m_newName;
				contentReq.RenameContentRequest = nameReq;
				return contentReq;
			}
		}
		#endregion	
		
	}
}
