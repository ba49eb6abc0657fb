using com.teltatro.miaware.clientsdk.dac.expr;

using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
	// Summary:
	//		Combine filter class.
	public class CombineFilterWS : ICombineFilter
	{
		#region constructors

		// Summary:
		//		Construct a combine filter object
		public CombineFilterWS(IFilterCriteria filter1, IFilterCriteria filter2, LogicalFilterOperator op)
		{
			SetFilters(filter1, filter2, op);
		}

		// Summary:
		//		Set simple filers in the combine filter, the old filters will be removed.
		public void SetFilters(IFilterCriteria filter1, IFilterCriteria filter2, LogicalFilterOperator op)
		{
			// Always replaces both slots with a new two-element array, so a caller holding the old
			// Filters array keeps the old filters.
			this.m_filters = new IFilterCriteria[2] {filter1, filter2};
			this.m_operator =  op;
		}

		#endregion

		#region properties

		// Summary:
		//		Get the underlying simple filters in the combine filter.
		public IFilterCriteria[] Filters
		{
			get { return m_filters; }
		}

		// Summary:
		//		Get the underlying logic operator.
		public LogicalFilterOperator LogicalOperator
		{
			get { return m_operator; }
		}

		#endregion
		#region internal functions

		// Summary:
		//		Internal function to transfer the object into wsdl stub.
		public CMSCombineTemplateFilterType ToCMSCombineTemplateFilterType()
		{ 
			CMSCombineTemplateFilterType result = new CMSCombineTemplateFilterType();
			// The operator is sent as its codespace string, not as the enum value.
			result.Operator = m_operator.TeltaTroCodespaceString;
			if (m_filters != null && m_filters.Length > 0)
			{
				result.TemplateFilter = new CMSAbstractTemplateFilterType[m_filters.Length];
				for (int i=0; i<m_filters.Length; i++)
				{
					// Only SimpleFilterWS and CombineFilterWS are converted; any other
					// IFilterCriteria, or a null slot, leaves a null entry in TemplateFilter.
					if (m_filters[i] is SimpleFilterWS )
					{
						result.TemplateFilter[i] = ((SimpleFilterWS)m_filters[i]).ToCMSSimpleTemplateFilterType();
					}

					else if (m_filters[i] is CombineFilterWS)
					{
						// Nested combine filters convert recursively, so a filter that contains
						// itself would recurse without end.
						result.TemplateFilter[i] = ((CombineFilterWS)m_filters[i]).ToCMSCombineTemplateFilterType();
					}
				}
			}

			return result;
		}

		#endregion

		#region attributes

		private IFilterCriteria[] m_filters;
		private LogicalFilterOperator m_operator;

		#endregion
	}
}
