/*
 * Wraps the application's native selection object. The constructor takes the MIAppSelection
 * pointer from the given mMIApp and builds a new data access engine wrapper around the same
 * application.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.DataAccessWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Engine;

namespace TeltaTro.SelectionWrapper
{
	/// <summary>
	/// This class wraps the MapBasic concept of default selection.
	/// </summary>
	internal partial class mAppSelection
	{
		// Unmanaged pointers
		private unsafe MIAppSelection* m_pInternal;
		// Internal references
		private mMIDataAccessEngine m_pmDAE;

		public unsafe mAppSelection(mMIApp _app)
		{
			m_pInternal = null;
			// Each selection object gets its own engine wrapper; the wrapper is not shared.
			m_pmDAE = new mMIDataAccessEngine(_app);

			m_pInternal = (MIAppSelection*)_app.GetInternalAppSelection();
			System.GC.KeepAlive(_app);
		}

		internal unsafe MIAppSelection* GetUnManagedInternal()
		{
			return m_pInternal;
		}

		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
	}
}
