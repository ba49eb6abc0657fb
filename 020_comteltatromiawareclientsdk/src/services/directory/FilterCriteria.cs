/*
 * Holds a filter with an ID, a logical operator and name-value parameters, and converts it into
 * the FilterCriteriaType stub that DirectoryRequest.toXLS places in its extended request.
 */
namespace com.teltatro.miaware.clientsdk.services.directory
{
	using System;

	using com.teltatro.miaware.clientsdk.common;
	using com.teltatro.miaware.clientsdk.stub;

	public class FilterCriteria
	{
		private String m_ID;
		private LogicalOperatorType m_LogicalOperator;
		private Property[] m_FilterParameters;

		public FilterCriteria()
			: base()
		{
		}

		public FilterCriteria(String id)
		{
			ID = id;
		}

    /// <summary>
    /// Converts the filter criteria to its FilterCriteriaType representation.
    /// </summary>
		public FilterCriteriaType toXLS()
		{
			FilterCriteriaType xlsFilterCriteria = new FilterCriteriaType();

			if (ID != null) xlsFilterCriteria.ID = ID;
			xlsFilterCriteria.LogicalOperator = LogicalOperator;
			// The operator is always marked as specified, so an unset LogicalOperator is still
			// sent with its enum default value.
			xlsFilterCriteria.LogicalOperatorSpecified = true;

			// With null or empty parameters, FilterParameter stays unset; otherwise each
			// Property's Name and Value go into one FilterParameterType in the same order, and
			// every element must be non-null.
			if (FilterParameters != null && FilterParameters.Length > 0)
			{
				FilterParameterType[] xlsFilterParameter = new FilterParameterType[FilterParameters.Length];
				for (int index = 0; index < FilterParameters.Length; index++)
				{
					xlsFilterParameter[index] = new FilterParameterType();
					xlsFilterParameter[index].parameterName = FilterParameters[index].Name;
					xlsFilterParameter[index].value = FilterParameters[index].Value;
					xlsFilterCriteria.FilterParameter = xlsFilterParameter;
				}
			}

			return xlsFilterCriteria;
		}

		public virtual String ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}

		public virtual LogicalOperatorType LogicalOperator
		{
			get
			{
				return m_LogicalOperator;
			}
			set
			{
				m_LogicalOperator = value;
			}
		}

		public virtual Property[] FilterParameters
		{
			get
			{
				return m_FilterParameters;
			}
			set
			{
				m_FilterParameters = value;
			}
		}
	}
}
