using System;
using System.Collections;
using com.teltatro.miaware.clientsdk.dac.attribute;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{
    /// <summary>
    /// Simple implementation of the ILogicalFilter Interface
    /// </summary>
    public sealed class LogicalFilterImpl : FilterImpl, ILogicalFilter
    {
        //Initialize the filter node vector to a size of 10
        private ArrayList m_filters = new ArrayList(10);

        //default to AND operator
        private LogicalFilterOperator m_operator = LogicalFilterOperator.AND;
        //End member declarations
        //
        //Begin constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="filter">LogicalFilterImpl to be copied</param>
        public LogicalFilterImpl(LogicalFilterImpl filter)
        {
            // The copy is deep for nested logical and simple attribute children, which are rebuilt
            // through their own copy constructors; any other child type is silently dropped from
            // the copy.
            m_operator = filter.Operator;
            for (int i = 0; i < filter.ChildrenCount; i++)
            {
                if (filter.GetChildNode(i).FilterType == FilterType.SIMPLE_ATTRIBUTE_FILTER)
                {
                    // Copied children keep no parent link here, so the new tree's leaves do not
                    // point back at this node.
                    m_filters.Add(new SimpleAttributeFilterImpl((SimpleAttributeFilterImpl)(filter.GetChildNode(i))));
                }
                else if (filter.GetChildNode(i).FilterType == FilterType.LOGICAL_FILTER)
                {
                    m_filters.Add(new LogicalFilterImpl((LogicalFilterImpl)(filter.GetChildNode(i))));
                }
            }
        }

        /// <summary>
        /// Create a new LogicalFilterImpl with the specified operator.
        /// </summary>
        /// <param name="op">Operator</param>

        public LogicalFilterImpl(LogicalFilterOperator op)
        {
            m_operator = op;
        }

        /// <summary>
        /// Create a new LogicalFilterImpl with two filters and the specified operator.
        /// Ultimate parent of filters specified is set to this LogicalFilter.
        /// </summary>
        /// <param name="filter1">First filter</param>
        /// <param name="filter2">Second Filter</param>
        /// <param name="op">Operator</param>
        public LogicalFilterImpl(IFilter filter1, IFilter filter2, LogicalFilterOperator op)
        {
            //validate setup parameters
            //instanceof operator will throw exception if passed in object not of type IFilter
            CheckSupportedFilter(filter2);

            // filter1 is read through the interface but filter2 through a FilterImpl cast, so
            // filter2 must derive from FilterImpl or the cast throws.
            IScalarAttributeParameter[] filter1Params = filter1.Parameters;
            IScalarAttributeParameter[] filter2Params = ((FilterImpl)filter2).Parameters;

            // Each side is first checked for repeated names on its own, then across sides, so one
            // parameter name can appear only once in the whole tree.
            CheckDuplicateAttributeName(filter1Params);
            CheckDuplicateAttributeName(filter2Params);

            // The cross check runs only when both sides have parameters; a null or empty list on
            // either side skips it.
            if ((filter1Params != null && filter1Params.Length > 0) && (filter2Params != null
                && filter2Params.Length > 0))
            {
                for (int i = 0; i < filter1Params.Length; i++)
                    CheckAttributeNameExists(filter1Params[i].ParameterName, filter2Params);
            }
            // NOT takes exactly one child, so a two-filter constructor cannot use it; the check
            // runs after the parameter checks, so a name clash is reported before the operator
            // error.
            if (op == LogicalFilterOperator.NOT)
                throw new miAwareException("ERROR_24");

            // Unlike AddFilter, this constructor does not reject filters that already have a
            // parent; it reassigns their parent to this node.
            m_filters.Add(filter1);
            m_filters.Add(filter2);

            ((FilterImpl)filter1).ParentNode = this;
            ((FilterImpl)filter2).ParentNode = this;
            m_operator = op;
        }

        //End constructors
        //
        //Begin public APIs and appropriate overrides
        //
        //Begin methods/properties defined in FilterImpl and overridden here
        /// <summary>
        /// Retrieve the number of child filter nodes if any
        /// </summary>
        override public int ChildrenCount
        {
            get
            {
                // m_filters is set at construction, so the null branch is defensive and the count
                // is the list size.
                int count = 0;
                if (m_filters != null)
                    count = m_filters.Count;
                return count;
            }
        }

        //End methods/properties defined in FilterImpl and overridden here
        //
        //Begin methods/poperties defined in GenericFilter and overridden here

        /// <summary>
        /// <para>Retrieve the names of the parameters nested in this ILogicalFilter
        /// Parameters in child filters are evaluated. A combination of all the parameters in the child filters
        /// are used to generate a list of the parameters in LogicalFilter</para>
        /// </summary>
        override public string[] ParameterNames
        {
            get
            {
                // Stays null until some child reports names, so a node with no parameterized
                // children returns null rather than an empty array.
                ArrayList vec = null;
                string[] strParams = null;

                for (int i = 0; i < ChildrenCount; i++)
                {
                    if (GetChildNode(i).FilterType == FilterType.SIMPLE_ATTRIBUTE_FILTER
                        || GetChildNode(i).FilterType == FilterType.LOGICAL_FILTER)
                    {
                        strParams = GetChildNode(i).ParameterNames;
                        if (strParams != null)
                        {
                            if (vec == null)
                                vec = new ArrayList(10);
                            // Names are appended in child order, depth first; no duplicate removal
                            // is done here because adding filters already rejects clashing names.
                            CopyIntoVector(strParams, vec);
                        }
                    }
                }

                return vec == null ? null : (string[])(vec.ToArray(typeof(string)));
            }
        }

        /// <summary>
        /// Retrieve the parameters nested in this ILogicalFilter
        /// Parameters in child filters are evaluated. A combination of all the parameters in the child filters
        /// are used to generate a list of the parameters in LogicalFilter
        /// </summary>
        override public IScalarAttributeParameter[] Parameters
        {
            get
            {
                // Same collection rule as ParameterNames: null when no child contributes,
                // otherwise the children's parameters in order.
                ArrayList vec = null;
                IScalarAttributeParameter[] parameters = null;

                for (int i = 0; i < ChildrenCount; i++)
                {
                    if (GetChildNode(i).FilterType == FilterType.SIMPLE_ATTRIBUTE_FILTER
                        || GetChildNode(i).FilterType == FilterType.LOGICAL_FILTER)
                    {
                        parameters = GetChildNode(i).Parameters;
                        if (parameters != null)
                        {
                            if (vec == null)
                                vec = new ArrayList(10);
                            CopyIntoVector(parameters, vec);
                        }
                    }
                }

                return vec == null ? null : (IScalarAttributeParameter[])(vec.ToArray(typeof(IScalarAttributeParameter)));
            }
        }

        //Begin methods/properties defined in ILogicalFilter more appropriate APIs for developers
        //
        /// <summary>
        /// Get or set the logical filter operator for the ILogicalFilter
        /// </summary>
        public LogicalFilterOperator Operator
        {
            get { return m_operator; }

            // The setter does not check the child count, so switching to NOT with two children is
            // only caught later by IsValid.
            set { m_operator = value; }
        }

        /// <summary>
        /// Check if the logical filter is valid 
        /// </summary>
        override public bool IsValid
        {
            // Validation throws InvalidFilterException on a structural fault instead of returning
            // false; false comes only from a child's IsValid.
            get { return ValidateFilter(this); }
        }

        /// <summary>
        /// Returns the FilterType constant for an ILogicalFilter.
        /// This method override's the base ILogicalFilter interface
        /// definition so developers can call this method on
        /// ILogicalFilter data types
        /// </summary>
        override public FilterType FilterType
        {
            get { return FilterType.LOGICAL_FILTER; }
        }

        override public bool IsResolved
        {
            // Resolution is delegated to each child's IsResolved, which recurses through nested
            // logical nodes.
            get { return CheckIsResolved(this); }
        }

        //End methods/poperties defined in ILogicalFilter more appropriate APIs for developers
        //
        //End methods/properties defined in GenericFilter and overridden here
        //
        //Begin public APIs defined in this class

        /// <summary>
        /// <para>Adds IFilter to the ILogicalFilter. The ulimate parent of the filter is set to this 
        /// logical filter</para>
        /// </summary>
        /// <param name="filter">IFilter to add</param>
        /// <returns> this ILogicalFilter</returns>
        public ILogicalFilter AddFilter(IFilter filter)
        {
            //Rules
            //throws an miAwareException if the this logical filter node has
            // an operator of NOT.
            // or
            // duplicate names are found.
            CheckSupportedFilter(filter);

            // A NOT node may hold only one child, so a second add is refused. An empty NOT node
            // still accepts its first child.
            if (m_filters.Count >= 1 && m_operator == LogicalFilterOperator.NOT)
            {
                throw new miAwareException("ERROR_24");
            }

            IScalarAttributeParameter[] newParams = filter.Parameters;
            // The current parameters are gathered from the whole subtree, so a name already used
            // anywhere below this node blocks the new filter.
            IScalarAttributeParameter[] currentParams = this.Parameters;

            CheckDuplicateAttributeName(newParams);
            CheckDuplicateAttributeName(currentParams);

            if ((newParams != null && newParams.Length > 0) && (currentParams != null
                && currentParams.Length > 0))
            {
                for (int i = 0; i < newParams.Length; i++)
                    CheckAttributeNameExists(newParams[i].ParameterName, currentParams);
            }

            // A filter may belong to only one parent; detach it with RemoveChildNode before adding
            // it elsewhere. This check follows the name checks, so a name clash is reported first.
            if (filter.ParentNode != null)
                throw new miAwareException("ERROR_94");

            m_filters.Add(filter);
            ((FilterImpl)filter).ParentNode = this;
            return this;
        }

        /// <summary>
        /// Implements IFilter.getChildNode
        /// </summary>
        /// <param name="index"></param>
        /// <returns>IFilter specified by the index parameter</returns>
        public override IFilter GetChildNode(int index)
        {
            // The cast throws if a child is not a FilterImpl; an out-of-range index throws from
            // ArrayList.
            return (FilterImpl)m_filters[index];
        }

        /// <summary>
        /// Implements IFilter.clone
        /// </summary>
        /// <returns>LogicalFilterImpl</returns>
        public object Clone()
        {
            // MemberwiseClone shares m_filters with the original, so adding or removing children
            // on either object changes both. Use the copy constructor for an independent tree.
            return this.MemberwiseClone();
        }

        //End public APIs defined in this class	

        //Begin private/protected methods
        /// <summary>
        /// Recursive method that checks to see if a filter is resolved.
        /// </summary>
        /// <param name="filter">IFilter</param>
        /// <returns>true if filter is resolved and false if not </returns>

        private bool CheckIsResolved(IFilter filter)
        {
            bool tempres = true;
            if (filter.FilterType == FilterType.SIMPLE_ATTRIBUTE_FILTER)
                tempres = filter.IsResolved;
            else
            {
                IFilter innerfilter;
                // The loop stops at the first unresolved child; a node with no children counts as
                // resolved.
                for (int i = 0; i < filter.ChildrenCount && tempres; i++)
                {
                    innerfilter = filter.GetChildNode(i);
                    tempres = tempres && innerfilter.IsResolved;
                }
            }
            return tempres;
        }

        /// <summary>
        /// Rules 
        /// 1. Check that every branch of the tree contains atleast one leaf.
        /// 2. Check that the logical filter is valid.
        /// a. The number of child filters is 0 -- exception
        /// b. This filter's operator is not; while the number of child filters is greater than 1 --exception
        /// 3. Perform filters on the child filters.
        /// </summary>
        /// <param name="filter">IFilter</param>
        /// <returns>true if the filter is valid and throws expcetion in 
        /// all situations detailed above</returns>
        private bool ValidateFilter(IFilter filter)
        {
            //If the node is not a SimpleAttributeFilter then
            //check for 0 children
            //check that if it is NOT operator it contains one and only one child.
            // check that if it is not NOT operator that it has more than 1 child node.
            // Also of note is that the adding of a filter won't allow this to happen.
            // but incase someone called IFilter.addxfilter directly, it is a safe check.
            bool isValid = true;
            if (filter.FilterType != FilterType.SIMPLE_ATTRIBUTE_FILTER)
            {
                string[] args;
                if (filter.ChildrenCount == 0)
                    throw new InvalidFilterException(filter, "ERROR_25");
                else if (((LogicalFilterImpl)filter).Operator != LogicalFilterOperator.NOT
                    && ChildrenCount == 1)
                {
                    args = new string[] { Operator.ToString() };
                    throw new InvalidFilterException(filter,
                        "ERROR_26", args);
                }
                else if (((LogicalFilterImpl)filter).Operator == LogicalFilterOperator.NOT
                    && ChildrenCount != 1)
                    throw new InvalidFilterException(filter, "ERROR_24");

                IFilter childFilter = null;
                // Nested logical children validate themselves through their own IsValid, giving
                // the recursion; the first invalid child stops the loop.
                for (int i = 0; i < filter.ChildrenCount && isValid; i++)
                {
                    childFilter = filter.GetChildNode(i);
                    isValid = isValid && childFilter.IsValid;
                }
            }
            else
                return ((SimpleAttributeFilterImpl)filter).IsValid;

            return isValid;
        }

        /// <summary>
        /// remove the child filter specified by the index paramter
        /// </summary>
        /// <param name="index"></param>
        /// <returns>returns the IFilter removed</returns>
        public override IFilter RemoveChildNode(int index)
        {
            if (index >= m_filters.Count || index < 0)
                throw new miAwareException("ERROR_27", new object[] { index.ToString() });

            IFilter retFilter = (IFilter)m_filters[index];
            // The parent link is cleared after removal so the filter can be added to another
            // logical node.
            m_filters.RemoveAt(index);
            ((FilterImpl)retFilter).ParentNode = null;
            return retFilter;
        }

        /// <summary>
        /// Supported operators for this ILogicalFilter
        /// </summary>
        /// <returns>LogicalFilterOperator[AND,OR,NOT]</returns>
        public static LogicalFilterOperator[] SupportedOperators
        {
            get
            {
                // A new array is built on each call, so callers may change the result without
                // affecting the class.
                return new LogicalFilterOperator[]{
                     LogicalFilterOperator.AND
                    ,LogicalFilterOperator.OR
                    ,LogicalFilterOperator.NOT
                };
            }
        }

        private void CheckSupportedFilter(IFilter filter)
        {
            // Only attribute-based filters can be combined here; spatial filters such as nearest
            // or overlap are rejected.
            if (!(filter.FilterType == FilterType.LOGICAL_FILTER ||
                filter.FilterType == FilterType.SIMPLE_ATTRIBUTE_FILTER))
                throw new miAwareException("ERROR_39");
        }

        //End private/protected methods
        //
        //Begin methods defined in IParameterized

        /// <summary>
        /// Retrieve the IScalarAttributeParameter in the child filters with a matching name to the
        /// input paramter. If no match is found null is returned.
        /// </summary>
        /// <param name="name">ParameterName</param>
        /// <returns>IScalarAttributeParameter</returns>
        public override IScalarAttributeParameter GetParameter(string name)
        {
            IScalarAttributeParameter parameter = null;
            // The first child that holds the name wins; because names are unique in the tree, at
            // most one match exists.
            for (int i = 0; i != ChildrenCount && parameter == null; i++)
            {
                if (GetChildNode(i).FilterType == FilterType.SIMPLE_ATTRIBUTE_FILTER
                    || GetChildNode(i).FilterType == FilterType.LOGICAL_FILTER)
                    parameter = GetChildNode(i).GetParameter(name);
            }
            return parameter;
        }

        /// <summary>
        /// set the parameter in the child filter node with a given name to the given value.
        /// If no match is found for the given name then an exception is thrown.
        /// </summary>
        /// <param name="name">ParemeterName</param>
        /// <param name="val">value</param>
        public override void SetParameter(String name, String val)
        {
            IScalarAttributeParameter param = null;
            int i;
            for (i = 0; i < ChildrenCount; i++)
            {
                if (GetChildNode(i).FilterType == FilterType.SIMPLE_ATTRIBUTE_FILTER
                    || GetChildNode(i).FilterType == FilterType.LOGICAL_FILTER)
                {
                    param = GetChildNode(i).GetParameter(name);
                    if (param != null)
                    {
                        ((IScalarAttributeValue)param).Set(val);
                        break;
                    }
                }
            }
            // The loop index is ChildrenCount only when no child matched, since a match leaves
            // through break.
            if (i == ChildrenCount)
            {
                throw new miAwareException("ERROR_91",
                        new object[] { name });
            }
        }

        //End methods defined in IParameterized
        //
        //Begin private utility methods

        /// <summary>
        /// Private utility method.
        /// </summary>
        /// <param name="objs">Object[]</param>
        /// <param name="vec">Vector</param>
        private void CopyIntoVector(Object[] objs, ArrayList vec)
        {
            // A null array would throw here; callers check for null before calling.
            for (int i = 0; i != objs.Length; i++)
                vec.Add(objs[i]);
        }
        //End private utility methods
    }
}
