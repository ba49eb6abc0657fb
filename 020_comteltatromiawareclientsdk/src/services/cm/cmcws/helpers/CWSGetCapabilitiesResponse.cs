/*
 * Wraps a server capabilities response and exposes its enterprise names and SRS names as string
 * arrays.
 */
using System.Collections;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class CWSGetCapabilitiesResponse : Response
	{
		private CMSGetCapabilitiesResponseType response = null;

		public CWSGetCapabilitiesResponse(CMSGetCapabilitiesResponseType response)
		{
			this.response = response;
		}

		#region Response methods
		public string[] AvailableEnterprises 
		{
			get
			{
				// Empty enterprise names are dropped. If none remain, or the array is absent, the
				// result is null rather than an empty array; for example, {"A",""} gives {"A"} and
				// {""} gives null.
				ArrayList availableEnterpriseList = new ArrayList(5);
				string[] ents = response.AvaliableEnterprise;
				for (int i=0; ents != null && i<ents.Length; i++)
				{
					if (ents[i].Length > 0)
					{
						availableEnterpriseList.Add(ents[i]);
					}
				}
				return (availableEnterpriseList.Count > 0) ? (string[])availableEnterpriseList.ToArray(typeof(string)) : null;
			}
			
		}
		
		/// <summary>
		/// Gets the available SRS names!
		/// </summary>
		public string[] AvailableSRSNames
		{
			get
			{
				// Returns the server's array unchanged, with empty entries included, and returns
				// null when no response was wrapped.
				return response != null ? response.AvaliableSRS : null;
			}
		}
		#endregion Response methods
	}
}
