namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// Methods and properties for creation and retrieving filter criteria objects.
	/// </summary>
	public interface ISimpleFilter : IFilterCriteria
	{
		/// <summary>
		/// get/set the name of the attribute in this filter
		/// </summary>
		string Name
		{
			get;set;
		}

		/// <summary>
		/// get the parameters for this filter.
		/// </summary>
		string[] ParameterNames
		{
			// The count below should match the length of this array; both describe the parameters
			// added with AddParameter.
			get;
		}
		
		/// <summary>
		/// get the number of parameters for this filter.
		/// </summary>
		int NumerOfParameters
		{
			get;
		}

		/// <summary>
		/// get the value of a parameter by name
		/// </summary>
		string GetParameterValue(string name);

		/// <summary>
		/// remove a parameter by name
		/// </summary>
		void RemoveParameter(string name);

		/// <summary>
		/// remove all parameters from this filter
		/// </summary>
		void RemoveAllParameters();

		/// <summary>
		/// add a parameter to this filter
		/// </summary>
		void AddParameter(string name, string val);
	}
}
