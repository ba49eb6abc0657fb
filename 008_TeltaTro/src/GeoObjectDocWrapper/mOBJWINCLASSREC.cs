/*
 * Abstract base for a managed map document that wraps a native OBJWINCLASSREC. Subclasses
 * implement drawing, zoom, pan and scale, and supply the native pointer through
 * SetUnManagedInternal. The internal getters reach the application's native engine objects through
 * the held mMIApp and cast its untyped accessor results back to their native types.
 */
using System;
using System.Security.Policy;
using System.Web;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.WindowWrapper;

namespace TeltaTro.GeoObjectDocWrapper
{
	/// <summary>
	/// This class wraps the TeltaTro MIGeoObjectDoc
	/// </summary>		
	public abstract partial class mOBJWINCLASSREC : TeltaTro.WindowWrapper.mMIDocument
	{

		// Unmanaged pointers
		private unsafe OBJWINCLASSREC* m_pInternal;
		/// <summary>
		/// Each getter that goes through the application dereferences this reference, so it must be
		/// set before any of them is called.
		/// </summary>
		private TeltaTro.ApplicationWrapper.mMIApp m_pmApp;
		// Stores an MIObjWinCallback for unmanaged clients
		private unsafe ObjWinCallbackPassThrough* m_pCallback;

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool DrawDocument(mWindow pmWin, System.Drawing.Graphics gr, ref LRect pUpdateRct, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bPrinting, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bDrawSelections);
		public abstract void ViewSetWorldZoom(mWindow pmWin, double dZoom, DistanceUnit units, ref DPoint pNativeCenter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRepaint);
		/// <summary>
		/// Shorter overload with no native center point and no repaint flag.
		/// </summary>
		public abstract void ViewSetWorldZoom(mWindow pmWin, double dZoom, DistanceUnit units);
		public abstract void ViewPanWorld(mWindow pmWin, double dNorthPan, double dEastPan, DistanceUnit units, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRepaint);
		public abstract double GetScaleFactor();
		public abstract void SetScaleFactor(mWindow pmWin, double dScale);


		/// <summary>
		/// Each call returns a new enumerator bound to this document and the given filter; nothing
		/// is cached.
		/// </summary>
		public mViewLayerEnum CreateViewLayerEnum(mViewLayerFilter pFilter)
		{
			return new mViewLayerEnum(this,pFilter);
		}

		//--------------------------------------------------------------------------
		// SetUnManagedInternal
		//--------------------------------------------------------------------------
		private protected unsafe void SetUnManagedInternal(OBJWINCLASSREC* pObjWin)
		{
			// Overwrites the stored pointer; the previous one is not released here.
			m_pInternal = pObjWin;
		}

		internal unsafe OBJWINCLASSREC* GetUnManagedInternal()
		{
			return m_pInternal;
		}

		internal TeltaTro.ApplicationWrapper.mMIApp GetManagedMIAppWrapperInternal()
		{
			return m_pmApp;
		}

		
		internal unsafe MIApplication* GetUnManagedMIApplicationInternal()
		{
			// The cast only reinterprets the pointer that mMIApp returns; no conversion or check
			// takes place.
			return (MIApplication*)m_pmApp.GetInternalMIApp();
		}

		internal unsafe MIDataAccessEngine* GetUnManagedDataAccessEngineInternal()
		{
			return (MIDataAccessEngine*)m_pmApp.GetInternalDataAccessEngine();
		}

		
		internal unsafe MIChangeManager* GetUnManagedChangeManagerInternal()
		{
			return (MIChangeManager*)m_pmApp.GetInternalChangeManager();
		}

		internal unsafe MIAppSelection* GetUnManagedAppSelectionInternal()
		{
			return (MIAppSelection*)m_pmApp.GetInternalAppSelection();
		}

        private protected unsafe ObjWinCallbackPassThrough* GetPassthroughCallback()
        {
          return m_pCallback;
        }

		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
	}
} // namespace TeltaTro.GeoObjectDocWrapper
