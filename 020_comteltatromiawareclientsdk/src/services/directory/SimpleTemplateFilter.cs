/*
 * Represents a template filter as a name plus name/value parameters, and toXLS converts it to the
 * stub SimpleTemplateFilterType. The constructors set the name and, optionally, the parameter
 * array. The array is stored by reference, so later changes to it show up when toXLS reads it.
 */
using System;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.directory
{
	
	public class SimpleTemplateFilter:TemplateFilter
	{
		public virtual com.teltatro.miaware.clientsdk.common.Property[] FilterParameter
		{
			get
			{
				return m_filterParameter;
			}
			
			set
			{
				m_filterParameter = value;
			}
		}
		
		public virtual System.String filterName
		{
			get
			{
				return m_filterName;
			}
			
			set
			{
				m_filterName = value;
			}
		}
		
		
        public SimpleTemplateFilter() {
        }
		
        public SimpleTemplateFilter(System.String name) {
			m_filterName = name;
        }
		
        public SimpleTemplateFilter(System.String name, Property[] props) {
			m_filterName = name;
			m_filterParameter = props;
        }
		

		public override com.teltatro.miaware.clientsdk.stub.AbstractTemplateFilterType toXLS() {
			com.teltatro.miaware.clientsdk.stub.SimpleTemplateFilterType type = 
				new com.teltatro.miaware.clientsdk.stub.SimpleTemplateFilterType();
			// A null or empty parameter array leaves the stub FilterParameter unset. Otherwise the
			// stub array has the same length, and null entries stay null at their index. For
			// example, three properties with a null middle entry give [param, null, param].
			if(FilterParameter !=null && FilterParameter.Length > 0){
				type.FilterParameter =
					new com.teltatro.miaware.clientsdk.stub.FilterParameterType[FilterParameter.Length];
				for(int i=0; i<FilterParameter.Length; ++i ){
					if (FilterParameter[i] != null) {
						type.FilterParameter[i] =
							new com.teltatro.miaware.clientsdk.stub.FilterParameterType();
						type.FilterParameter[i].parameterName = FilterParameter[i].Name;
						type.FilterParameter[i].value = FilterParameter[i].Value;
					}
				}
			}
			type.filterName = filterName;
			return type;
		}
        
        private com.teltatro.miaware.clientsdk.common.Property[] m_filterParameter = null;


        private System.String m_filterName = null;
	}
}
