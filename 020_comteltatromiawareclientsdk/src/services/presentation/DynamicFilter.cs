using System;

using com.teltatro.miaware.clientsdk.common;
using Stub = com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// A wrapper class on top of the WSDL-generated DynamicFilerType , the class
    /// is used to delegate the client set or get a DynamicFilter String value as String 
    /// instead of the more complicated ENUM type , also there are less
    /// amount of wrapping/unwrapping duing service call as the developer would not 
    /// need to took care of the ENUM type any more
    /// For more information regrading DynamicFilter , Please see <paramref name="Stub.DynamicFilterType"/>
    /// </summary>
    public class DynamicFilter
    {
        private String m_Name;
        private Stub.DynamicFilterTypeString m_DynamicFilterTypeString;
        private Parameter[] m_Parameter;


        /// <summary>
        /// Get the filter name. A read-write  property .
        /// </summary>
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Get the Filter type. A read-write property that gets a valid String 
        /// value defined in <parmaref name="Stub.DynamicFilterTypeString"/>
        /// </summary>
        public Stub.DynamicFilterTypeString DynamicFilterTypeString
        {
            get { return m_DynamicFilterTypeString; }
            set { m_DynamicFilterTypeString = value; }
        }


        /// <summary>
        /// constructor , Construct a Dynamic Filter bean object.
        /// </summary>
        public DynamicFilter(Stub.DynamicFilterType dfT)
        {
            if (dfT.name != null)
                this.Name = dfT.name;
            if (dfT.type != null)
                this.DynamicFilterTypeString = dfT.type;
            // Parameter stays null when the stub has no parameters or an empty array.
            if (dfT.parameter != null && dfT.parameter.Length > 0)
            {
                this.Parameter = new Parameter[dfT.parameter.Length];
                for (int i = 0; i < dfT.parameter.Length; i++)
                {
                    this.Parameter[i] = new Parameter(dfT.parameter[i]);
                }
            }
        }

        /// <summary>
        /// Gets/Sets a Parameter array associates/equivalent to the <parmaref name="DynamicFilter"/> 
        /// Please see <parmaref name="Parmeter"/> for more infornmation.
        /// </summary>
        public Parameter[] Parameter
        {
            get { return this.m_Parameter; }
            set { this.m_Parameter = value; }
        }
    }

    /// <summary>
    /// A wrapper class on top of the WSDL-generated DynamicFilerParameterStub , the class
    /// is used to delegate the client set or get a DynamicFilter Parameter value as String 
    /// instead of the more complicated ENUM type , also there are less
    /// amount of wrapping/unwrapping duing service call as the developer would not 
    /// need to took care of the ENUM type any more.
    /// For more information regrading DynamicFilter , Please see <paramref name="Stub.DynamicFilterParameterType"/>
    /// </summary>    
    public class Parameter
    {
        /// <summary>
        /// Constructor , construct a parameter Bean object 
        /// </summary>
        public Parameter(Stub.DynamicFilterParameterType dfT)
        {
            if (dfT.name != null)
                this.Name = dfT.name;
            if (dfT.type != null)
                this.Type = dfT.type;
        }

        private String m_Name;
        /// <summary>
        /// Gets/Sets the parameter name , a read-write propery for the parmater name.
        /// </summary>
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private String m_Type;
        /// <summary>
        /// Gets/Sets the parameter type , a read-write propery for the parmater type.
        /// </summary>
        public String Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
    }
}
