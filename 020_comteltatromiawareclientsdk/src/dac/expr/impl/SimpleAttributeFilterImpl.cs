using System;
using System.Collections;
using com.teltatro.miaware.clientsdk.dac.attribute;

namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{
	/// <summary>
	/// Leaf filter comparing one attribute with its right operands: one for a binary operator,
	/// two for a range, any number for a list. Operands may be values or named parameters.
	/// </summary>
	public class SimpleAttributeFilterImpl : FilterImpl, ISimpleAttributeFilter
	{
		private IScalarAttributeDefinition m_leftOperand;
		private IScalarAttributeValue[] m_rightOperands;
		private SimpleAttributeOperator m_operator;

		public SimpleAttributeFilterImpl(IScalarAttributeDefinition leftOperand, IScalarAttributeValue attributeValue, SimpleAttributeOperator op)
			: this(leftOperand, attributeValue == null ? new IScalarAttributeValue[0] : new IScalarAttributeValue[] { attributeValue }, op)
		{
		}

		public SimpleAttributeFilterImpl(IScalarAttributeDefinition leftOperand, IScalarAttributeValue[] attributeValues, SimpleAttributeOperator op)
		{
			CheckDuplicateAttributeName(attributeValues);
			m_leftOperand = leftOperand;
			m_rightOperands = attributeValues;
			m_operator = op;
		}

		public SimpleAttributeFilterImpl(SimpleAttributeFilterImpl filter)
			: this(filter.m_leftOperand, (IScalarAttributeValue[])filter.m_rightOperands.Clone(), filter.m_operator)
		{
		}

		public IScalarAttributeDefinition LeftOperand
		{
			get { return m_leftOperand; }
		}

		public SimpleAttributeOperator Operator
		{
			get { return m_operator; }
		}

		public int NumRightOperands
		{
			get { return m_rightOperands == null ? 0 : m_rightOperands.Length; }
		}

		public IScalarAttributeValue GetRightOperand(int index)
		{
			return m_rightOperands[index];
		}

		public override int ChildrenCount
		{
			get { return 0; }
		}

		public override FilterType FilterType
		{
			get { return FilterType.SIMPLE_ATTRIBUTE_FILTER; }
		}

		/// <summary>
		/// Throws InvalidFilterException when the attribute or operator is missing, or when the
		/// number of right operands does not suit the operator.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				if (m_leftOperand == null || m_leftOperand.Name == null || m_leftOperand.Name.Length == 0)
					throw new InvalidFilterException(this, "Filter has no attribute");
				if (m_operator == null)
					throw new InvalidFilterException(this, "Filter has no operator");
				int n = NumRightOperands;
				SimpleAttributeOperatorType arity = m_operator.OperatorType;
				if ((arity == SimpleAttributeOperatorType.BINARY && n != 1)
					|| (arity == SimpleAttributeOperatorType.TERTIARY && n != 2)
					|| (arity == SimpleAttributeOperatorType.NIARY && n < 1))
					throw new InvalidFilterException(this, "Operator {0} does not take {1} values", m_operator.ToString(), n.ToString());
				return true;
			}
		}

		public override IScalarAttributeParameter[] Parameters
		{
			get
			{
				ArrayList list = new ArrayList();
				for (int i = 0; i < NumRightOperands; i++)
					if (m_rightOperands[i].AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER)
						list.Add(m_rightOperands[i]);
				return list.Count == 0 ? null : (IScalarAttributeParameter[])list.ToArray(typeof(IScalarAttributeParameter));
			}
		}

		public override string[] ParameterNames
		{
			get
			{
				IScalarAttributeParameter[] p = Parameters;
				if (p == null) return null;
				string[] names = new string[p.Length];
				for (int i = 0; i < p.Length; i++) names[i] = p[i].ParameterName;
				return names;
			}
		}

		/// <summary>
		/// True when every parameter has been given a value.
		/// </summary>
		public override bool IsResolved
		{
			get
			{
				IScalarAttributeParameter[] p = Parameters;
				for (int i = 0; p != null && i < p.Length; i++)
					if (p[i].IsNull) return false;
				return true;
			}
		}

		public override IFilter GetChildNode(int index)
		{
			return null;
		}

		public override IFilter RemoveChildNode(int index)
		{
			return null;
		}

		/// <summary>
		/// The parameter of that name, ignoring case, or null.
		/// </summary>
		public override IScalarAttributeParameter GetParameter(string name)
		{
			IScalarAttributeParameter[] p = Parameters;
			for (int i = 0; p != null && i < p.Length; i++)
				if (string.Equals(p[i].ParameterName, name, StringComparison.OrdinalIgnoreCase)) return p[i];
			return null;
		}

		public override void SetParameter(string name, string val)
		{
			IScalarAttributeParameter p = GetParameter(name);
			if (p == null)
				throw new com.teltatro.miaware.clientsdk.common.miAwareException("ERROR_91", new object[] { name });
			p.Set(val);
		}

		public override string ToString()
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			b.Append(m_leftOperand == null ? null : m_leftOperand.Name).Append(' ').Append(m_operator);
			for (int i = 0; i < NumRightOperands; i++)
				b.Append(i == 0 ? " " : ", ").Append(m_rightOperands[i]);
			return b.ToString();
		}
	}
}
