/*
 * Symbol for a jump label. It links to its LabelMarker statement and counts the calls made to
 * Source.
 */
using System;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	public class Label:ISymbol, IComparable
	{
		private int _gotoCount = 0;
		public Label(string name)
		{
			_name = name;
		}

		#region ISymbol Members
		private string _name;
		public string Name
		{
			get{return _name;}
		}
		public int Order
		{
			get{return 0;}
			set{}
		}
		#endregion
		private LabelMarker _marker;
		public LabelMarker Marker
		{
			get {return _marker;}
			set {_marker = value;}
		}

		public int SourceCount
		{
			get {return _gotoCount;}
		}
		#region IComparable Members

		public int CompareTo(object obj)
		{
			string name = ((ISymbol)obj).Name;
			return _name.CompareTo(name);
		}

		#endregion

		/// <summary>
		/// The statement argument is not stored. Each call only adds one, so SourceCount equals the
		/// number of calls, duplicates included.
		/// </summary>
		public void Source(TeltaTro.MapBasic.Program.Statement s)
		{
			_gotoCount++;
		}
	}
}
