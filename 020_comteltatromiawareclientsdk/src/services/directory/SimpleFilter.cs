/*
 * Holds one simple filter: string values for the ID, column name, operator, column type, value and
 * parameter name, plus a FilterDefinitionType. It derives from the web-feature Filter through an
 * alias and can be filled from a stub SimpleFilterType.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;
using Filter = com.teltatro.miaware.clientsdk.services.webfeature.Filter;
namespace com.teltatro.miaware.clientsdk.services.directory
{

    public class SimpleFilter : Filter
	{
        private System.String m_ID;
		private  FilterDefinitionType m_FilterDefinitionType;
        private System.String m_ColumnName;
		private System.String m_AtOperator;
		private System.String m_ColumnType;
		private System.String m_Value;
		private System.String m_ParameterName;     


        public SimpleFilter() {   
        }
		
        /// <summary>
        /// Each string member is copied only when it is non-null. Every string field starts null,
        /// so a null source member leaves the property null either way. The filter type is copied
        /// unconditionally, and sT itself must be non-null.
        /// </summary>
        public SimpleFilter(SimpleFilterType sT) {   
            if(sT.ID != null)
                  ID = sT.ID;
            if(sT.columnName !=null)
                  ColumnName = sT.columnName;
            if(sT.columnType !=null)
                  ColumnType = sT.columnType;
            // The stub member carries the verbatim prefix @ because operator is a C# keyword. Its
            // value is stored in AtOperator.
            if(sT.@operator !=null)
                  AtOperator = sT.@operator;
            if(sT.parameterName !=null)
                  ParameterName = sT.parameterName;
            if(sT.value !=null)
                  Value = sT.value;
            FilterDefinitionType = sT.type;
        }
        
		public System.String ID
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

		public FilterDefinitionType FilterDefinitionType
		{
			get
			{
				return m_FilterDefinitionType;
			}
			set
			{
				m_FilterDefinitionType = value;
			}
		}
		
		
		public System.String ColumnName
		{
			get
			{
				return m_ColumnName;
			}
			
			set
			{
				m_ColumnName = value;
			}
		}
		
		
		public System.String AtOperator
		{
			get
			{
				return m_AtOperator;
			}
			
			set
			{
				m_AtOperator = value;
			}
		}
		
		
		public System.String ColumnType
		{
			get
			{
				return m_ColumnType;
			}
			
			set
			{
				m_ColumnType = value;
			}
		}
		
		
		public System.String Value
		{
			get
			{
				return m_Value;
			}
			
			set
			{
				m_Value = value;
			}
		}
		
		
		public System.String ParameterName
		{
			get
			{
				return m_ParameterName;
			}
			
			set
			{
				m_ParameterName = value;
			}
		}

	}
}
