using System;

namespace com.teltatro.miaware.clientsdk.dac.expr
{

	/// <summary>
	/// Fixed set of logical operators, each pairing its SQL keyword with the service's code string.
	/// </summary>
	public class LogicalFilterOperator
	{

		public static readonly LogicalFilterOperator OR = new LogicalFilterOperator("OR");
		public static readonly LogicalFilterOperator AND = new LogicalFilterOperator("AND");
		public static readonly LogicalFilterOperator NOT = new LogicalFilterOperator("NOT");

		private System.String m_SQLOperatorString;
		private System.String m_TeltaTroCodeSpaceString;


		/// <summary>
		/// Any keyword other than OR or AND maps to the not code, so the private constructor must
		/// only be called with the three listed values.
		/// </summary>
		private LogicalFilterOperator(System.String op)
		{
			m_SQLOperatorString = op;
			if (m_SQLOperatorString.Equals("OR"))
			{
				m_TeltaTroCodeSpaceString = "teltatro:op or";
			}
			else if (m_SQLOperatorString.Equals("AND"))
			{
				m_TeltaTroCodeSpaceString = "teltatro:op and";
			}
			else
			{
				m_TeltaTroCodeSpaceString = "teltatro:op not";
			}
		}//end of ctor


		/// <summary>
		/// Reverse lookup from a service code string, matched exactly and with case respected.
		/// Null, empty or unknown input returns null.
		/// </summary>
		public static LogicalFilterOperator GetOperator(System.String op)
		{
			LogicalFilterOperator returnOp = null;

			if (op != null && op.Length > 0)
			{
				if (op.Equals(AND.m_TeltaTroCodeSpaceString))
				{
					returnOp = AND;
				}
				else if (op.Equals(OR.m_TeltaTroCodeSpaceString))
				{
					returnOp = OR;
				}
				else if (op.Equals(NOT.m_TeltaTroCodeSpaceString))
				{
					returnOp = NOT;
				}
			}
			return returnOp;
		}//end of GetOperator method

		/// <summary>
		/// A string representation of the LogiacalFilterOperator.
		/// </summary>
		/// <returns> A string representation of the LogiacalFilterOperator. </returns>
		public override System.String ToString()
		{
			// Returns the SQL keyword, not the service code.
			return m_SQLOperatorString;
		}//end of ToString method

		/// <returns> the TeltaTroCodespaceString </returns>
		public System.String TeltaTroCodespaceString
		{
			get
			{
				return m_TeltaTroCodeSpaceString;
			}
		}//end of TeltaTroCodespaceString property

	}//end of LogicalFilterOperator class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr
