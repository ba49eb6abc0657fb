/*
 * Holds a named query string and its parameters, keyed by attribute name in a Hashtable, and maps
 * them to and from the QueryTemplateType stub. The internal constructor reads the stub's value
 * placeholders into AttributeWS parameters, and ToQueryTemplateType writes them back as
 * ValuePlaceHolderType entries. Parameter order follows the Hashtable's key order, so it need not
 * match insertion order or the order in the stub.
 */
using System;
using System.Collections;

using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
 /**
 * This is a concrete class implementing the IQueryTemplate interface.
 * @see IQueryTemplate
 */
	public class QueryTemplateWS:IQueryTemplate {

    	private string m_name;
    	private string m_desc;
    	private string m_query;
        /// <summary>
        /// Keyed by attribute name; the capacity of 5 is only an initial sizing hint.
        /// </summary>
        private Hashtable m_params = new Hashtable( 5 );
    	
    	/**
    	 * Constructor
    	 * @name template name
    	 * @description template description
    	 * @query the query for this template
    	 */
    	  public QueryTemplateWS(string name, string description, string query) {
    	    m_name = name;
    	    m_desc = description;
    	    m_query = query;
		  }
    	
    	/**
    	 * Constructor 
    	 * @param stub QueryTemplateType is a XLS stub class defining the query template.
    	 * @see com.teltatro.miaware.clientsdk.stub.QueryTemplateType
    	 */
    	internal QueryTemplateWS(QueryTemplateType stub) {
    	    Validator.AssertIsNotNull( stub, "QueryTemplateType" );
    	    Name = stub.name;
    	    Description = stub.Description;
    	    Query  = stub.Query;
    	    RemoveAllQueryParameters();
    	    ValuePlaceHolderType[] ValuePlaceHolderArray = stub.ValuePlaceHolder;
    	    if ( null != ValuePlaceHolderArray && ValuePlaceHolderArray.Length > 0 ) {
                for ( int i = 0; i < ValuePlaceHolderArray.Length; i++ ) {
                    // Hashtable.Add throws ArgumentException when two placeholders share a name,
                    // so such a stub cannot be loaded.
                    AddQueryParameter( new AttributeWS( ValuePlaceHolderArray[ i ] ) );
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
        
        public string Description {
            get {
                return m_desc;
            }
            set {
                m_desc = value;
            }
        }
        
        public string Query {
            get {
                return m_query;
            }
            set {
                m_query = value;
            }
        }
        
        public string[] QueryParameterNames {
            get {
                string[] names = null;
                // Returns null, not an empty array, when no parameters are set.
                if ( m_params.Count > 0 ) {
                    names = new string[ m_params.Count ];
                    m_params.Keys.CopyTo( names, 0 );
                }
                return names;
            }
        }
        
        /// <summary>
        /// Setting replaces every parameter, and null or an empty array just clears them; there is
        /// no getter for the attribute objects.
        /// </summary>
        public IAttribute[] QueryParameters {
            set {
                RemoveAllQueryParameters();
                if ( null != value && value.Length > 0 ) {
                    for ( int i = 0; i < value.Length; i++ ) {
                        AddQueryParameter( value[ i ] );
                    }
                }
            }

        }

      	/**
      	 * Add a query parameter 
      	 * @param attribute the extended attribute
      	 */
        public void AddQueryParameter(IAttribute attribute) {
            // Adding a name that is already present throws ArgumentException, so a parameter must
            // be removed before it is replaced; a null attribute or a null name also throws.
            m_params.Add( attribute.Name, attribute );
        }
        
      	/**
      	 * Remove a query parameter
      	 * @param name query parameter name
      	 */
        public void RemoveQueryParameter(string name) {
            // Null or unknown names are ignored.
            if ( null != name && m_params.ContainsKey( name ) ) {
                m_params.Remove( name );
            }
        }
        
      	/**
      	 * Remove all query parameters
      	 */
        public void RemoveAllQueryParameters() {
            m_params.Clear();
        }

        internal QueryTemplateType ToQueryTemplateType() {
            QueryTemplateType XLSQueryTemplate = new QueryTemplateType();
            XLSQueryTemplate.name = Name;
			XLSQueryTemplate.Description = Description;
			XLSQueryTemplate.Query = Query;
			// With no parameters, the stub's ValuePlaceHolder stays unset.
			if ( m_params.Count > 0 ) {
				string[] names = QueryParameterNames;
                ValuePlaceHolderType[] ValuePlaceHolderArray = new ValuePlaceHolderType[ m_params.Count ];
                for ( int i = 0; i < names.Length; i++ ) {
                    // Each stored parameter must be an AttributeWS; any other IAttribute added
                    // through AddQueryParameter makes this cast throw InvalidCastException.
                    ValuePlaceHolderArray[ i ] = ( ( AttributeWS )m_params[ names[ i ] ] ).ToValuePlaceHolderType();
                }
                XLSQueryTemplate.ValuePlaceHolder = ValuePlaceHolderArray;
			}
			return XLSQueryTemplate;
        }
	}
}
