/*
 * A fixed set of comparison operators for attribute filters. Each instance pairs an SQL-style
 * string, returned by ToString, with a service code string, returned by TeltaTroCodespaceString.
 * The constructor is private, so the twelve static instances are the only ones, and operators can
 * be compared by reference, as GetOperator and OperatorType do. The constructor derives the code
 * from the SQL string, GetOperator maps a code back to its instance, and OperatorType groups
 * operators by how many values they take.
 */
using System;

namespace com.teltatro.miaware.clientsdk.dac.expr
{

	public class SimpleAttributeOperator
	{

		public static readonly SimpleAttributeOperator EQUAL = new SimpleAttributeOperator("=");
		public static readonly SimpleAttributeOperator NOT_EQUAL = new SimpleAttributeOperator("<>");
		public static readonly SimpleAttributeOperator GREATER_THAN = new SimpleAttributeOperator(">");
		public static readonly SimpleAttributeOperator GREATER_THAN_EQUAL_TO = new SimpleAttributeOperator(">=");


		public static readonly SimpleAttributeOperator LESS_THAN = new SimpleAttributeOperator("<");
		public static readonly SimpleAttributeOperator LESS_THAN_EQUAL_TO = new SimpleAttributeOperator("<=");
		public static readonly SimpleAttributeOperator LIKE = new SimpleAttributeOperator("LIKE");
		public static readonly SimpleAttributeOperator NOT_LIKE = new SimpleAttributeOperator("NOT LIKE");
		public static readonly SimpleAttributeOperator BETWEEN = new SimpleAttributeOperator("BETWEEN");
		public static readonly SimpleAttributeOperator NOT_BETWEEN = new SimpleAttributeOperator("NOT BETWEEN");
		public static readonly SimpleAttributeOperator IN = new SimpleAttributeOperator("IN");
		public static readonly SimpleAttributeOperator NOT_IN = new SimpleAttributeOperator("NOT IN");

		/// <summary>
		/// SQL-style text such as "&lt;=" or "NOT LIKE", which is also the key the constructor
		/// branches on.
		/// </summary>
		private System.String m_SQLOperatorString;
		/// <summary>
		/// The service code derived in the constructor, such as "teltatro:op lteq", which
		/// GetOperator matches against.
		/// </summary>
		private System.String m_TeltaTroOperatorString;


		/// <summary>
		/// Maps the SQL string to its code by exact comparison. Any string not listed falls into
		/// the final else and gets the NOT_IN code. A new operator therefore needs its own branch
		/// here, or it ends up sharing NOT_IN's code.
		/// </summary>
		private SimpleAttributeOperator(System.String op)
		{
			m_SQLOperatorString = op;
			if (m_SQLOperatorString.Equals(">"))
			{
				m_TeltaTroOperatorString = "teltatro:op gt";
			}
			else if (m_SQLOperatorString.Equals(">="))
			{
				m_TeltaTroOperatorString = "teltatro:op gteq";
			}
			else if (m_SQLOperatorString.Equals("="))
			{
				m_TeltaTroOperatorString = "teltatro:op eq";
			}
			else if (m_SQLOperatorString.Equals("<>"))
			{
				m_TeltaTroOperatorString = "teltatro:op neq";
			}
			else if (m_SQLOperatorString.Equals("<"))
			{
				m_TeltaTroOperatorString = "teltatro:op lt";
			}
			else if (m_SQLOperatorString.Equals("<="))
			{
				m_TeltaTroOperatorString = "teltatro:op lteq";
			}
			else if (m_SQLOperatorString.Equals("LIKE"))
			{
				m_TeltaTroOperatorString = "teltatro:op like";
			}
			else if (m_SQLOperatorString.Equals("NOT LIKE"))
			{
				m_TeltaTroOperatorString = "teltatro:op not_like";
			}
			else if (m_SQLOperatorString.Equals("BETWEEN"))
			{
				m_TeltaTroOperatorString = "teltatro:op between";
			}
			else if (m_SQLOperatorString.Equals("NOT BETWEEN"))
			{
				m_TeltaTroOperatorString = "teltatro:op not_between";
			}
			else if (m_SQLOperatorString.Equals("IN"))
			{
				m_TeltaTroOperatorString = "teltatro:op in";
			}
			else
			{
				m_TeltaTroOperatorString = "teltatro:op not_in";
			}
		}//end of ctor

		/// <summary>
		/// Reverse lookup by service code, matched exactly and with case respected. For example,
		/// "teltatro:op gteq" returns GREATER_THAN_EQUAL_TO. Null, empty or unknown input returns
		/// null.
		/// </summary>
		public static SimpleAttributeOperator GetOperator(System.String op)
		{
			SimpleAttributeOperator returnOp = null;

			if (op != null && op.Length > 0)
			{
				// The twelve codes are all distinct, so at most one branch can match and the order
				// of the branches does not change the result.
				if (op.Equals(EQUAL.TeltaTroCodespaceString))
				{
					returnOp = EQUAL;
				}
				else if (op.Equals(NOT_EQUAL.TeltaTroCodespaceString))
				{
					returnOp = NOT_EQUAL;
				}
				else if (op.Equals(GREATER_THAN.TeltaTroCodespaceString))
				{
					returnOp = GREATER_THAN;
				}
				else if (op.Equals(GREATER_THAN_EQUAL_TO.TeltaTroCodespaceString))
				{
					returnOp = GREATER_THAN_EQUAL_TO;
				}
				else if (op.Equals(LESS_THAN.TeltaTroCodespaceString))
				{
					returnOp = LESS_THAN;
				}
				else if (op.Equals(LESS_THAN_EQUAL_TO.TeltaTroCodespaceString))
				{
					returnOp = LESS_THAN_EQUAL_TO;
				}
				else if (op.Equals(LIKE.TeltaTroCodespaceString))
				{
					returnOp = LIKE;
				}
				else if (op.Equals(NOT_LIKE.TeltaTroCodespaceString))
				{
					returnOp = NOT_LIKE;
				}
				else if (op.Equals(BETWEEN.TeltaTroCodespaceString))
				{
					returnOp = BETWEEN;
				}
				else if (op.Equals(NOT_BETWEEN.TeltaTroCodespaceString))
				{
					returnOp = NOT_BETWEEN;
				}
				else if (op.Equals(IN.TeltaTroCodespaceString))
				{
					returnOp = IN;
				}
				else if (op.Equals(NOT_IN.TeltaTroCodespaceString))
				{
					returnOp = NOT_IN;
				}
			}
			return returnOp;
		}//end of GetOperator method

		/// <summary>
		/// A string representation of the SimpleAttributeOperator.
		/// </summary>
		/// <returns> A string representation of the SimpleAttributeOperator. </returns>
		public override System.String ToString()
		{
			// Returns the SQL-style form, not the service code; for example, NOT_EQUAL prints
			// "<>".
			return m_SQLOperatorString;
		}//end of ToString method

		/// <returns> the TeltaTroCodespaceString </returns>
		public System.String TeltaTroCodespaceString
		{
			get
			{
				return m_TeltaTroOperatorString;
			}
		}//end of TeltaTroCodespaceString property

		/// <returns> Returns the OperatorType </returns>
		public virtual SimpleAttributeOperatorType OperatorType
		{
			get
			{
				// Groups operators by operand count: the six comparisons plus LIKE and NOT_LIKE
				// are BINARY, BETWEEN and NOT_BETWEEN are TERTIARY, and IN and NOT_IN are NIARY.
				// Reference checks work because no other instances exist, and none of the twelve
				// reaches the UNKNOWN branch.
				if (this == GREATER_THAN || this == GREATER_THAN_EQUAL_TO || this == EQUAL || this == NOT_EQUAL || this == LESS_THAN || this == LESS_THAN_EQUAL_TO || this == LIKE || this == NOT_LIKE)
				{
					return SimpleAttributeOperatorType.BINARY;
				}
				else if (this == BETWEEN || this == NOT_BETWEEN)
				{
					return SimpleAttributeOperatorType.TERTIARY;
				}
				else if (this == IN || this == NOT_IN)
				{
					return SimpleAttributeOperatorType.NIARY;
				}
				else
				{
					return SimpleAttributeOperatorType.UNKNOWN;
				}
			}
		}//end of OperatorType property

	}//end of SimpleAttributeOperator class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr
