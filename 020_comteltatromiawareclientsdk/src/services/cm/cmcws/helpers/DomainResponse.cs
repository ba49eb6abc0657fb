/*
 * Wraps a DomainResponseType reply and exposes one accessor per domain operation: list, get, add,
 * get default and update. Each accessor returns null when the wrapped reply is null or its
 * matching part is absent. The get and get-default accessors also return null when a key name
 * inside that part is missing.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class DomainResponse : Response
	{
		DomainResponseType m_xlsResponse;

		internal DomainResponse(DomainResponseType response)
		{
			m_xlsResponse=response;
		}

		DomainResponseType XLSResponse
		{
			get {return m_xlsResponse;}
		}

		internal DomainNameListType ListDomain
		{
			get
			{
				if (!IsResponseValid)
					return null;

				if (XLSResponse.ListDomainResponse==null)
					return null;
				
				return XLSResponse.ListDomainResponse;
			}
		}
		
		internal DomainType GetDomain
		{
			get
			{
				if (!IsResponseValid)
					return null;

				if (XLSResponse.GetDomainResponse==null)
					return null;

				// A get-domain reply without an enterprise name counts as no domain, so null is
				// returned.
				if (XLSResponse.GetDomainResponse.enterpriseName==null)
					return null;
				
				return XLSResponse.GetDomainResponse;
			}
		}

		internal DomainType AddDomain
		{
			get
			{
				if (!IsResponseValid)
					return null;

				if (XLSResponse.AddDomainResponse==null)
					return null;

				return XLSResponse.AddDomainResponse;
			}
		}

		internal NameType GetDefaultDomain
		{
			get
			{
				if (!IsResponseValid)
					return null;
                
				if (XLSResponse.GetDefaultDomainResponse==null)
					return null;
                
				// A default-domain reply with no domain name counts as no default domain, so null
				// is returned.
				if (XLSResponse.GetDefaultDomainResponse.domainName==null)
					return null;
                
				return XLSResponse.GetDefaultDomainResponse;
			}
		}

		internal DomainType UpdateDomain
		{
			get
			{
				if (!IsResponseValid)
					return null;

				if (XLSResponse.UpdateDomainResponse==null)
					return null;

				return XLSResponse.UpdateDomainResponse;
			}
		}
		
		/// <summary>
		/// Checks only that a reply object was supplied; no status carried inside the reply is
		/// inspected.
		/// </summary>
		bool IsResponseValid
		{
			get
			{
				if (XLSResponse==null)
				{
					return false;
				}
				return true;
			}
		}
	}
}
