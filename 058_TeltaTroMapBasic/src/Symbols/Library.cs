/*
 * A named library with an ordered list of function aliases.
 */
namespace TeltaTro.MapBasic.Symbols
{
	public class Library
	{
		public Library(string name)
		{
			_name = name;
		}

		private string _name;
		public string Name
		{
			get {return _name;}
		}
		
		private System.Collections.ArrayList _fcnList = new System.Collections.ArrayList();
		public System.Collections.ArrayList FcnList
		{
			get {return _fcnList;}
		}

		/// <summary>
		/// Returns the new alias's index: the first call gives 0 and the next gives 1. A repeated
		/// alias is appended again.
		/// </summary>
		public int AddFcn(string alias)
		{
			_fcnList.Add(alias);
			return _fcnList.Count - 1;
		}
	}
}
