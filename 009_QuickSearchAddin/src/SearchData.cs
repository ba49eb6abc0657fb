using System;
using System.Collections.Generic;
using TeltaTro.Types;

namespace QuickSearchAddin
{
	/// <summary>
	/// Union of all the ISearchData objects
	/// </summary>
	public abstract class SearchData : ISearchData, IDisposable
	{
		/// <summary>
		/// Keywords is never null on a new instance, so callers can add to it at once.
		/// </summary>
		protected SearchData()
		{
			Keywords = new List<string>();
		}

		public string Category { get;  set; }
		public string Caption { get;  set; }
		public string Tag { get; set; }
		public string Description { get; set; }
		public string AdditionalSearchText { get; set; }
		public abstract bool Enabled { get; set; }
		public string HowToEnable { get; set; }
		public Uri Icon { get; set; }
		public List<string> Keywords { get; set; }
		public abstract bool CanExecute { get; }
		/// <summary>
		/// Decides item behaviour; for example, ControlsSearchData highlights only items in the
		/// Ribbon category.
		/// </summary>
		internal SearchDataCategory SearchDataCategory { get; set; }

		public abstract void Execute(ITeltaTroPro teltaTroApplication);

		#region IDisposable Support
		

		/// <summary>
		/// Guards against repeated Dispose calls. On the finalizer path Keywords is left alone,
		/// since managed objects may already have been finalized.
		/// </summary>
		private bool _disposedValue = false; // To detect redundant calls

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposedValue)
			{
				if (disposing)
				{
					Keywords.Clear();
				}

				_disposedValue = true;
			}
		}

		// This code added to correctly implement the disposable pattern.
		~SearchData()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
			Dispose(false);
		}

		// This code added to correctly implement the disposable pattern.
		public virtual void Dispose()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
			Dispose(true);
		}
		#endregion
	}
}
