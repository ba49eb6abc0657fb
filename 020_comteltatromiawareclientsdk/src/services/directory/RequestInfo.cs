/*
 * Holds an alias string and a new value string in plain get/set properties. Both start null, and
 * nothing here checks or converts them.
 */
using System;

namespace com.teltatro.miaware.clientsdk.services.directory
{
	
	public class RequestInfo
	{
		private System.String m_alias;
		private System.String m_NewValue;

		public RequestInfo()
		{
		}
		
		
		
		public System.String Alias
		{
			get
			{
				return m_alias;
			}
			
			set
			{
				m_alias = value;
			}
		}
		
		
		
		public System.String NewValue
		{
			get
			{
				return m_NewValue;
			}
			
			set
			{
				m_NewValue = value;
			}
		}
		

	}
}
