using System;
using System.Collections;

using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
 /**
 * This is a concrete class implementing the ISimpleFilter interface.
 * The difference bettwen SimpleFilter and Filter is 
 * SimpleFilter is used to instantiate a filterTemplate at the server side, 
 * Filter is used to shape a query which will be executed at the server side at runtime.
 * @see ISimpleFilter
 * @see IFilterCriteria
 */
	public class SimpleFilterWS:ISimpleFilter {
		private string m_name;
		/// <summary>
		/// Maps parameter name to string value; adding a name again overwrites it.
		/// </summary>
		private Hashtable m_params = new Hashtable( 10 );
		
		/**
		 * Constructor
		 * @param name filter name.
		 */
		public SimpleFilterWS(string name){
			// The name must be non-null and non-empty.
			Validator.AssertIsTrue( name != null && name.Length > 0, "name" );
            Name = name;
		}

        public SimpleFilterWS( CMSSimpleTemplateFilterType filter ) {
            Validator.AssertIsNotNull( filter, "filter" );
            // The stub's filter name is not checked the way the string constructor checks it.
            Name = filter.filterName;
            if ( filter.FilterParameter != null && filter.FilterParameter.Length > 0 ) {
                foreach ( CMSFilterParameterType XLSFilterParam in filter.FilterParameter ) {
                    // AddParameter rejects a null name or value from the stub.
                    AddParameter( XLSFilterParam.parameterName, XLSFilterParam.value );
                }
            }
        }

        public string Name {
            get {
                return m_name;
            }
            set {
                m_name = value;
            }
        }
        
        public int NumerOfParameters
        {
            get
            {
                return m_params.Count;
            }
        }
        
        public string[] ParameterNames
        {
            get
            {
                string[] names = null;
                // Returns null, not an empty array, when there are no parameters; the name order
                // is not fixed.
                if ( m_params.Count > 0 ) {
                    ICollection keys = m_params.Keys;
                    names = new string[ keys.Count ];
                    keys.CopyTo( names, 0 );
                }
                return names;
            }
        }     
        
      //////////////////////IFilterCriteria implementation
      	/**
      	 * Get the value of the given parameter name
      	 * @param name parameter name
      	 * @return the value of the given parameter name
      	 */
        public string GetParameterValue(string name) {
            Validator.AssertIsNotNull( name, "name" );
            // Returns null for an unknown name.
            return ( string )m_params[ name ];
        }
        
      	/**
      	 * Remove a parameter by name
      	 * @param name parameter name
      	 */
        public void RemoveParameter(string name) {
            Validator.AssertIsNotNull( name, "name" );
            if ( m_params.Contains( name ) ) {
                m_params.Remove( name );
            }
        }
        
      	/**
      	 * Remove all parameters
      	 */
        public void RemoveAllParameters() {
            m_params.Clear();
        }
        
      	/**
      	 * Add a parameter
      	 * @param name parameter name
      	 * @param val parameter value
      	 */
        public void AddParameter(string name, string val) {
            Validator.AssertIsNotNull( name, "name" );
            Validator.AssertIsNotNull( val, "value" );
            // The indexer overwrites an existing name where Add would throw.
            m_params[ name ] = val;
        }

        public CMSSimpleTemplateFilterType ToCMSSimpleTemplateFilterType() {
            CMSSimpleTemplateFilterType XLSFilter = new CMSSimpleTemplateFilterType();
            XLSFilter.filterName = Name;
            if ( NumerOfParameters > 0 ) {
                CMSFilterParameterType[] XLSParamsArray = new CMSFilterParameterType[ NumerOfParameters ];
                IEnumerator e = m_params.Keys.GetEnumerator();
                // Each key is read by enumeration and then looked up to get its value; the array
                // size comes from the count.
                for ( int j = 0; e.MoveNext(); j++ ) {
                    XLSParamsArray[ j ] = new CMSFilterParameterType();
                    XLSParamsArray[ j ].parameterName = ( string )e.Current;
                    XLSParamsArray[ j ].value = ( string )m_params[ XLSParamsArray[ j ].parameterName ];
                }
                // FilterParameter is left unset when there are no parameters.
                XLSFilter.FilterParameter = XLSParamsArray;
            }
            return XLSFilter;   
        }
	}
}
