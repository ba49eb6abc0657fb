/*
 * Collects query parameter values under generated names @Param1, @Param2 and so on. Callers can
 * splice each returned token into SQL text and then pass Values along with it.
 */
using System.Collections;

namespace TeltaTro.Wfs.Server
{
	public class Parameters : IEnumerable
	{
		private Hashtable _Parameters;
		private int _currentId;

		public Parameters()
		{
			_Parameters = new Hashtable();
			_currentId = 1;
		}

		public string Add(object parameter)
		{
			string paramNameToken = "@Param" + _currentId;
			_Parameters.Add(paramNameToken, parameter);
			_currentId++;
			return paramNameToken;
		}

		public Hashtable Values
		{
			get { return _Parameters; }
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return _Parameters.GetEnumerator();
		}

		#endregion
	}

}
