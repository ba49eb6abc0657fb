using System;

namespace com.teltatro.miaware.clientsdk.services.webfeature
{
	/// <summary>
	/// This class is a server side to filter to apply to a query based on attribute values
	/// </summary>
	public class AttributeFilter : Filter
    {
        /// <summary>
        /// Type must match one of these constants exactly, with case counting; any other value
        /// makes ComparisonOps return null.
        /// </summary>
        public const string TYPE_EQUALSTO = "EqualTo";
        public const string TYPE_NOTEQUALSTO = "NotEqualTo";
        public const string TYPE_LESSTHAN = "LessThan";
        public const string TYPE_GREATERTHAN = "GreaterThan";
        public const string TYPE_LESSTHANOREQUALSTO = "LessThanOrEqualTo";
        public const string TYPE_GREATERTHANOREQUALSTO = "GreaterThanOrEqualTo";
        public const string TYPE_LIKE = "Like";
        public const string TYPE_NULL = "Null";
        public const string TYPE_BETWEEN = "Between";
		private string m_attr = null;
		private string m_value = null;
		// used by FES 3.2 Propertylike and between
		private string m_secondValue = null;

		public AttributeFilter()
		{
		}

		public virtual string AttributeName
		{
			get
			{
				return m_attr;
			}
			set
			{
				m_attr = value;
			}
		}
		public virtual string AttributeValue
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}

		/// <summary>
		/// LowerBoundary, AttributeValue and LiteralValue all share one field, so setting any one
		/// of them overwrites the others.
		/// </summary>
		public virtual string LowerBoundary
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}

		/// <summary>
		/// UpperBoundary is read only by the Between filter.
		/// </summary>
		public virtual string UpperBoundary
		{
			get
			{
				return m_secondValue;
			}
			set
			{
				m_secondValue = value;
			}
		}

		/// <summary>
		///This method is deprecated by AttributeValue property.
		///Marked as Obsolete in .NET module and
		///should be declared deprecated in Java and wrapped SDKs.
		///</summary>
		[Obsolete("LiteralValue should not be used, replaced by AttributeValue")]
		public virtual string LiteralValue
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}

		/// <summary>
		/// Internal SOAP ComparisonsOpsType
		/// </summary>
		internal virtual com.teltatro.miaware.clientsdk.stub.ComparisonOpsType ComparisonOps
		{
			get
			{
				com.teltatro.miaware.clientsdk.stub.ComparisonOpsType ops = null;
				com.teltatro.miaware.clientsdk.stub.BinaryComparisonOpType bops = null;
				com.teltatro.miaware.clientsdk.stub.PropertyIsLikeType propIsLikeType;
				com.teltatro.miaware.clientsdk.stub.PropertyIsNullType propIsNullType;
				com.teltatro.miaware.clientsdk.stub.PropertyIsBetweenType propIsBetweenType;
				com.teltatro.miaware.clientsdk.stub.LowerBoundaryType lb;
				com.teltatro.miaware.clientsdk.stub.UpperBoundaryType ub;

				// The six binary comparisons share one stub base, so the name and literal are
				// assigned once below.
				if (TYPE_EQUALSTO.Equals(Type))
				{
					bops = new com.teltatro.miaware.clientsdk.stub.PropertyIsEqualToType();
				}
				else if (TYPE_NOTEQUALSTO.Equals(Type))
				{
					bops = new com.teltatro.miaware.clientsdk.stub.PropertyIsNotEqualToType();
				}
				else if  (TYPE_LESSTHAN.Equals(Type))
				{
					bops = new com.teltatro.miaware.clientsdk.stub.PropertyIsLessThanType();
				}
				else if  (TYPE_GREATERTHAN.Equals(Type))
				{
					bops = new com.teltatro.miaware.clientsdk.stub.PropertyIsGreaterThanType();				
				}
				else if  (TYPE_LESSTHANOREQUALSTO.Equals(Type))
				{
					bops = new com.teltatro.miaware.clientsdk.stub.PropertyIsLessThanOrEqualToType();
				}
				else if  (TYPE_GREATERTHANOREQUALSTO.Equals(Type))
				{
					bops = new com.teltatro.miaware.clientsdk.stub.PropertyIsGreaterThanOrEqualToType();
				}

				// When bops is still null, Type is not a binary comparison and the remaining
				// operators are tried in turn.
				if (bops != null)
				{
					bops.PropertyName = m_attr;
					bops.Literal = m_value;
					ops = bops;
				}
				else if (TYPE_LIKE.Equals(Type))
				{
					propIsLikeType = new com.teltatro.miaware.clientsdk.stub.PropertyIsLikeType();
					propIsLikeType.PropertyName = m_attr;
					propIsLikeType.Literal = m_value;
					// The Like pattern uses % for any run of characters, . for a single character
					// and a backslash as escape; for example "Lon%" matches "London".
					propIsLikeType.wildCard = "%";
					propIsLikeType.escape = "\\";
					propIsLikeType.singleChar = ".";

					ops = propIsLikeType;
				}
				else if (TYPE_NULL.Equals(Type))
				{
					propIsNullType = new com.teltatro.miaware.clientsdk.stub.PropertyIsNullType();
					// The Null filter sends only the property name; any value set is ignored.
					propIsNullType.PropertyName = m_attr;
					
					ops = propIsNullType;
				}
				else if (TYPE_BETWEEN.Equals(Type))
				{
					propIsBetweenType = new com.teltatro.miaware.clientsdk.stub.PropertyIsBetweenType();
					propIsBetweenType.PropertyName = m_attr;
					lb = new com.teltatro.miaware.clientsdk.stub.LowerBoundaryType();
					lb.Literal = m_value;
					ub = new com.teltatro.miaware.clientsdk.stub.UpperBoundaryType();
					ub.Literal = m_secondValue;
					propIsBetweenType.LowerBoundary = lb;
					propIsBetweenType.UpperBoundary = ub;
					ops = propIsBetweenType;
				}

				// Returns null when Type is null or unrecognised.
				return ops;
			}
		}

		/// <summary>
		/// Constructs an attribute filter
		/// </summary>
		/// <param name="attribute">the name of the attribute to be queried</param>
		/// <param name="value">the value of the attribute to filter on</param>
		public AttributeFilter(string attribute, string value, string type) : base(type)
		{
			AttributeName = attribute;
			AttributeValue = value;
		}

		/// <summary>
		/// Constructs an attribute filter
		/// </summary>
		/// <param name="attribute">the name of the attribute to be queried</param>
		/// <param name="lowerBoundary">lower bound value of the attribute to filter on</param>
		/// <param name="upperBoundary">upper bound value of the attribute to filter on</param>
		/// <param name="type">the filter type </param>
		public  AttributeFilter(string attribute, string lowerBoundary, string upperBoundary, string type): base("Between") 
		{
			m_attr = attribute;
			m_value = lowerBoundary;
			m_secondValue = upperBoundary; 
		}

	}

}
