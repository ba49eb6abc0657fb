using System.Web;
using System.Collections;
using System;

namespace TeltaTro.StylesWrapper
{
	/// <summary>
	/// Keeps every tool settings object ever added while a separate top index marks how many count
	/// as live, so SetCount can shrink the live count without dropping entries.
	/// </summary>
	internal partial class mStyleToolSettingsArray : IDisposable
	{
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:977
		private int m_nTop;
#endif
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:978
		private ArrayList m_pList;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:983
		public mStyleToolSettingsArray()
		{
			m_pList = new ArrayList();
			// -1 means empty; GetCount is always m_nTop + 1, so a new array reports a count of
			// zero.
			m_nTop = -1;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:994
		public void Add(mToolSettings pmToolSettings)
		{
			m_pList.Add(pmToolSettings);
			m_nTop++;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1003
		public mToolSettings AddNew()
		{
			mToolSettings pmToolSettings = new mToolSettings();
			m_pList.Add(pmToolSettings);
			m_nTop++;
			return pmToolSettings;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1014
		public mToolSettings GetCurrent()
		{
			// Returns the entry at the top index, so calling it on an empty array indexes -1 and
			// throws.
			return (mToolSettings)m_pList[m_nTop];
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1029
		public mToolSettings GetFirst()
		{
			// An empty array gets one default entry, so the first call always yields an object.
			if(m_nTop == -1)
				AddNew();

			return GetCurrent();
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1041
		public mToolSettings GetItem(int nIndex)
		{
			return (mToolSettings)m_pList[nIndex];
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1051
		public int GetCount()
		{
			return m_nTop + 1;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1063
		/// <summary>
		/// Capacity counts stored entries, which can exceed GetCount after SetCount lowers it, e.g.
		/// 5 stored and SetCount(2) gives count 2, capacity 5.
		/// </summary>
		public int GetCapacity()
		{
			return m_pList.Count;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1073
		/// <summary>
		/// Only moves the top index; entries above it stay in the list and are not disposed.
		/// </summary>
		public void SetCount(int n)
		{
			m_nTop = n - 1;
		}
#endif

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
