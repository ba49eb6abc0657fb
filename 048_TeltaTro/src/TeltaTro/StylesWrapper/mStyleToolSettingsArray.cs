using System.Web;
using System.Collections;
using System;

namespace TeltaTro.StylesWrapper
{
	/// <summary>
	/// Keeps every tool settings object ever added while a separate top index marks how many count
	/// as live, so SetCount can shrink the live count without dropping entries.
	/// </summary>
	internal class mStyleToolSettingsArray : IDisposable
	{
		private int m_nTop;
		private ArrayList m_pList;

		public mStyleToolSettingsArray()
		{
			m_pList = new ArrayList();
			// -1 means empty; GetCount is always m_nTop + 1, so a new array reports a count of
			// zero.
			m_nTop = -1;
		}

		public void Add(mToolSettings pmToolSettings)
		{
			m_pList.Add(pmToolSettings);
			m_nTop++;
		}

		public mToolSettings AddNew()
		{
			mToolSettings pmToolSettings = new mToolSettings();
			m_pList.Add(pmToolSettings);
			m_nTop++;
			return pmToolSettings;
		}

		public mToolSettings GetCurrent()
		{
			// Returns the entry at the top index, so calling it on an empty array indexes -1 and
			// throws.
			return (mToolSettings)m_pList[m_nTop];
		}

		public mToolSettings GetFirst()
		{
			// An empty array gets one default entry, so the first call always yields an object.
			if(m_nTop == -1)
				AddNew();

			return GetCurrent();
		}

		public mToolSettings GetItem(int nIndex)
		{
			return (mToolSettings)m_pList[nIndex];
		}

		public int GetCount()
		{
			return m_nTop + 1;
		}

		/// <summary>
		/// Capacity counts stored entries, which can exceed GetCount after SetCount lowers it, e.g.
		/// 5 stored and SetCount(2) gives count 2, capacity 5.
		/// </summary>
		public int GetCapacity()
		{
			return m_pList.Count;
		}

		/// <summary>
		/// Only moves the top index; entries above it stay in the list and are not disposed.
		/// </summary>
		public void SetCount(int n)
		{
			m_nTop = n - 1;
		}

		protected virtual void Dispose(bool bDisposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
