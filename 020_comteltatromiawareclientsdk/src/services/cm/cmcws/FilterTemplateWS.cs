/*
 * Represents a named filter template that is built either from client values or from a
 * FilterTemplateType stub, and converts back to that stub. Both directions go through
 * FilterConversion.ToFilter for the filter part, while the name and description are copied
 * directly. The three properties are plain settable fields with no validation, so any of them may
 * be null.
 */
using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.dac.expr;
using com.teltatro.miaware.clientsdk.dac.expr.impl;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
 /**
 * This is a concrete class implementing the IFilterTemplate interface.
 * @see IFilterTemplate
 */
	public class FilterTemplateWS:IFilterTemplate {
				private string m_name;
				private string m_desc;
				private IFilter m_filter;
				
				/**
				* Constructor
				*/
				public FilterTemplateWS(string name, string description, IFilter filter) {
				    Name = name;
				    Description = description;
				    Filter = filter;
				}

				/**
				* Constructor
				* @param stub FilterTemplateType is a XLS stub class defining a filter template.
				*/
				internal FilterTemplateWS(FilterTemplateType stub) {
				    // A null stub leaves all three properties null instead of throwing.
				    if ( null != stub ) {
				        Name = stub.name;
				        Description = stub.Description;
                        Filter = FilterConversion.ToFilter( stub._Filter, null );
				    }
				}

                /// <summary>
                /// Builds a new stub and converts the filter again on every call, so changing the
                /// returned object does not alter this template.
                /// </summary>
                internal FilterTemplateType ToFilterTemplate() {
 				    FilterTemplateType XLSFilterTemplate = new FilterTemplateType();
                    XLSFilterTemplate.name = Name;
                    XLSFilterTemplate.Description = Description;
                    XLSFilterTemplate._Filter = FilterConversion.ToFilter( Filter );
                    return XLSFilterTemplate;
                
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
                
                public IFilter Filter {
                    get {
                        return m_filter;
                    }
                    set {
                        m_filter = value;
                    }
                }
	}
}
