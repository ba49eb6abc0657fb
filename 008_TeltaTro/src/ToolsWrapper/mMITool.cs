/*
 * Base for managed tool wrappers. It holds the application, the native tool and optional tool-data
 * pass-throughs, and pushes document, window and transform changes into the native tool data.
 */
using System;
using System.Security.Policy;
using System.Web;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.Geometry;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.ToolsWrapper
{
	internal partial class mMITool : System.IDisposable
	{
		// Internal references
		protected TeltaTro.ApplicationWrapper.mMIApp m_pmApp;
		protected unsafe MITool* m_pInternal;
		protected unsafe MIToolDataPassThrough* m_pToolData;
		protected unsafe MISelectToolDataPassThrough* m_pSelectToolData;
		protected unsafe MIAddToolDataPassThrough* m_pAddToolData;

		// Insertion tool settings pointer.
		protected unsafe cToolSettings* m_pInsertionTools;
		
		protected bool m_bOwnInternal;

		public unsafe void UpdateObjWin(mOBJWINCLASSREC pmObjWin)
		{
			Module.AttachToolObjWin(m_pToolData,pmObjWin);
			// The select-tool data is optional; the general tool data is updated on every call.
			if (m_pSelectToolData!=null)
			{
				Module.SetSelectToolObjWin(m_pSelectToolData,pmObjWin);
			}
			// Keeps both wrappers reachable until the native calls have returned.
			System.GC.KeepAlive(this);
			System.GC.KeepAlive(pmObjWin);
		}

		public unsafe void UpdateWindow(mWindow pmwindow)
		{
			Module.SetToolWindow(m_pToolData,pmwindow);
			System.GC.KeepAlive(this);
			System.GC.KeepAlive(pmwindow);
		}

		public unsafe void UpdateCXForm()
		{
			Module.UpdateCXForm(m_pToolData);
			System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Builds a filter wrapper around the managed filter and returns its native pointer; the
		/// method refers to the wrapper itself only until it returns.
		/// </summary>
		public static unsafe ViewLayerFilter* GetViewLayerFilter(TeltaTro.GeoObjectDocWrapper.IViewLayerFilter piViewLayerFilter)
		{
			TeltaTro.GeoObjectDocWrapper.mViewLayerFilter pVLF = new TeltaTro.GeoObjectDocWrapper.mViewLayerFilter(piViewLayerFilter);
			ViewLayerFilter* returnVal = pVLF.GetInternal();
			System.GC.KeepAlive(pVLF);
			System.GC.KeepAlive(piViewLayerFilter);
			return (returnVal);
		}

		protected unsafe mMITool(mMIApp pmApp, MITool* pInternal)
		{
			m_pmApp = pmApp;
			// All pass-through and settings pointers start null; only m_pInternal and m_pmApp come
			// from the caller.
			m_bOwnInternal = true;
			m_pInternal = pInternal;
			m_pToolData = null;
			m_pSelectToolData = null;
			m_pAddToolData = null;
			m_pInsertionTools = null;
			System.GC.KeepAlive(pmApp);
			System.GC.KeepAlive(this);
		}
		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
	}
}
