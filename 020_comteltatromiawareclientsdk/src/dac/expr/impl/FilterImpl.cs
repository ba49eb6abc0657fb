/*
 * The abstract base for filter tree nodes. It stores the parent link and declares the members each
 * filter supplies, such as child access, parameters, validity and FilterType. Two static helpers
 * let subclasses reject clashing parameter names, comparing them without regard to case and
 * throwing DuplicateParamNameException with key ERROR_92 and the clashing name.
 */
using System;

namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{

	public abstract class FilterImpl : IFilter
	{

		private FilterImpl m_parent = null;

		protected FilterImpl()
		{
		}//end of ctor

		public IFilter ParentNode
		{
			set
			{
				// Because of the cast, a parent must be a FilterImpl; any other IFilter throws
				// InvalidCastException, and null clears the parent.
				m_parent = (FilterImpl)value;
			}
			get
			{
				return m_parent;
			}
		}//end of ParentNode property

		public abstract int ChildrenCount {get;}


		public abstract bool IsValid {get;}

		public abstract com.teltatro.miaware.clientsdk.dac.attribute.IScalarAttributeParameter[] Parameters {get;}
    
		public abstract System.String[] ParameterNames {get;}

		public abstract FilterType FilterType {get;}

		public abstract bool IsResolved {get;}

		public abstract IFilter GetChildNode(int index);


		public abstract IFilter RemoveChildNode(int index);


		public abstract com.teltatro.miaware.clientsdk.dac.attribute.IScalarAttributeParameter GetParameter(System.String name);
  
		public abstract void SetParameter(System.String name, System.String val);


		/// <summary>
		/// Checks whether name is already used by a parameter in values, skipping entries that are
		/// not SCALAR_PARAMETER; null or empty values pass. For example, the name "zip" against a
		/// parameter named "ZIP" throws and reports "ZIP".
		/// </summary>
		protected static void CheckAttributeNameExists(System.String name, com.teltatro.miaware.clientsdk.dac.attribute.IScalarAttributeParameter[] values)
		{
			if (values == null || values.Length == 0)
			{
				return;
			}
			for (int i = 0; i != values.Length; i++)
			{
				if (values[i].AttributeValueType != 
					com.teltatro.miaware.clientsdk.dac.attribute.AttributeValueTypes.SCALAR_PARAMETER)
				{
					continue;
				}
				if (values[i].ParameterName.ToUpper().Equals(name.ToUpper()))
				{
					System.String[] strings = new System.String[]{values[i].ParameterName};
					throw new DuplicateParamNameException("ERROR_92" , strings);
				}
			}
		}//end of CheckAttributeNameExists method
  

		/// <summary>
		/// Compares each pair i&lt;j of SCALAR_PARAMETER entries, so three values give the pairs
		/// (0,1), (0,2) and (1,2). The outer loop stops at Length-1 because the last entry has no
		/// later partner, so a one-element array passes.
		/// </summary>
		protected internal static void CheckDuplicateAttributeName(com.teltatro.miaware.clientsdk.dac.attribute.IScalarAttributeValue[] values)
		{
			if (values == null || values.Length == 0)
			{
				return;
			}
			for (int i = 0; i != (values.Length - 1); i++)
			{
				if (values[i].AttributeValueType != com.teltatro.miaware.clientsdk.dac.attribute.AttributeValueTypes.SCALAR_PARAMETER)
				{
					continue;
				}
				for (int j = (i + 1); j != values.Length; j++)
				{
					if (values[j].AttributeValueType != com.teltatro.miaware.clientsdk.dac.attribute.AttributeValueTypes.SCALAR_PARAMETER)
					{
						continue;
					}
					if (((com.teltatro.miaware.clientsdk.dac.attribute.IScalarAttributeParameter)values[i]).ParameterName.ToUpper().Equals(((com.teltatro.miaware.clientsdk.dac.attribute.IScalarAttributeParameter)values[j]).ParameterName.ToUpper()))
					{
						System.String[] strings = new System.String[]{((com.teltatro.miaware.clientsdk.dac.attribute.IScalarAttributeParameter)values[i]).ParameterName};
						throw new DuplicateParamNameException("ERROR_92" , strings);
					}
				}
			}
		}//end of CheckDuplicateAttributeName method

	}//end of FilterImpl class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr.impl
