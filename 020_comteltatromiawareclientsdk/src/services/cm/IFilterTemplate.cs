using com.teltatro.miaware.clientsdk.dac.expr;

namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// This Interface encapsulates the properties for creating and retrieving filter templates
	/// </summary>
	public interface IFilterTemplate
	{

		/// <summary>
		/// get/set the name of this filter template
		/// </summary>
		string Name
		{
			get;set;
		}

		/// <summary>
		/// get/set the description of this filter template
		/// </summary>
		string Description
		{
			get;set;
		}

		/// <summary>
		/// get/set the filter object associated with this filter template
		/// </summary>
		IFilter Filter
		{
			// This filter is what the template stores under its name for later lookup through
			// IContent.GetFilterTemplate.
			get;set;
		}
	}
}
