/*
 * Symbol-table entry for an aggregation function, holding a name, a parameter count and a
 * proportioning flag, all fixed at construction.
 */
using System;

namespace TeltaTro.MapBasic.Symbols
{
	public class AggregationFct:ISymbol, IComparable
	{
		private string _name;
		private int _parameterCount;
		private bool _canBeProportioned;
		public AggregationFct(string name, int paramCount, bool canBeProportioned)
		{
			_name = name;
			_parameterCount = paramCount;
			_canBeProportioned = canBeProportioned;	
		}

		#region ISymbol Members
		public string Name
		{
			get{return _name;}
		}
		/// <summary>
		/// Always returns 0, and the setter discards its value.
		/// </summary>
		public int Order
		{
			get{return 0;}
			set{}
		}
		#endregion
		
		public int ParameterCount
		{
			get{return _parameterCount;}
		}

		public bool CanBeProportioned
		{
			get {return _canBeProportioned;}
		}

		#region IComparable Members

		/// <summary>
		/// Orders by name with string.CompareTo; obj must implement ISymbol or the cast throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			string name = ((ISymbol)obj).Name;
			return _name.CompareTo(name);
		}

		#endregion
	}
}
