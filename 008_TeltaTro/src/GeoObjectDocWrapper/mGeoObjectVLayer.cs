using System;
using System.Security.Policy;
using System.Web;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.Engine;
using TeltaTro.StylesWrapper;
using TeltaTro.Geometry;
using TeltaTro.WindowWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.CoreTypes;
namespace TeltaTro.GeoObjectDocWrapper
{
	/// <summary>
	/// This class wraps the native TeltaTro GeoVLayer class
	/// </summary>
	internal partial class mGeoObjectVLayer : mViewLayer
	{
#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:13
		private mOBJWINCLASSREC m_pmObjWin;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:15
		private unsafe GeoVLayer* m_pInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:17
		private bool m_bOwnInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:19
		// Internal references
		private TeltaTro.DataAccessWrapper.mMITable m_pmTable;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:45
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Valid()
		{
			int returnVal;
			// Valid depends only on whether a table is attached, not on the native layer.
			if (m_pmTable==null)
          returnVal=0;
       else
   			returnVal=1;
			return returnVal!=0;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:65
		public unsafe ExprPacket* GetExprPacket(TeltaTro.ApplicationWrapper.mMIApp pmMIApp, string pmstrExpr)
		{
			// Resolvers for expressions come from this layer's m_pEnumResolvers, so field names
			// resolve against m_pmTable.
			ExprPacket* returnVal = pmMIApp.MakeExprPacket(pmstrExpr, m_pmTable, (ResolverState*)m_pEnumResolvers);
			System.GC.KeepAlive(this);
			System.GC.KeepAlive(pmMIApp);
			return returnVal;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:76
		public string GetTableName()
		{
			// Returns null when no table is attached.
			string returnVal = null;
			if (m_pmTable != null)
			{
				returnVal = m_pmTable.GetName();
			}
			System.GC.KeepAlive(this);	
			return returnVal;

		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:88
		public unsafe void* GetUnManagedGeoVLayerInternal()
		{
			return m_pInternal;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:93
		public TeltaTro.DataAccessWrapper.mMITable GetTable()
		{
			return m_pmTable;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:98
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal unsafe bool IsSameIxbemexObject(mGeoObjectVLayer pmGeoObjectVLayer)
		{
			bool returnVal = false;
			if (pmGeoObjectVLayer != null)
			{
				// Identity is decided by the native GeoVLayer pointer, so two wrappers around the
				// same native layer are equal; a null argument gives false.
				returnVal = (((void*)(GetUnManagedGeoVLayerInternal())) == pmGeoObjectVLayer.GetUnManagedGeoVLayerInternal())?true:false;
			}
			System.GC.KeepAlive(pmGeoObjectVLayer);
			System.GC.KeepAlive(this);
			return returnVal;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:113
      private void DrawNewSelectionStyle()
      {
			// This handles 2 cases.
         // 1) The selection is already visible which means we must redraw the selection
         //    so that we remove old selection drawings.
         // 2) The selection is not visible.
         // DrawSelection() will draw the selection if it is visible. We need to check the 
         // return result in order to determine if the selection was visible or not.
         bool bDrawnSelection = DrawSelection();
         // The style changes between the two DrawSelection calls, so the second call draws the
         // selection in the new style.
         SetHighlightStyle();
			if (bDrawnSelection)
				DrawSelection();
			System.GC.KeepAlive(this);
      }
#endif

		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}

#if DUPLICATE_COPY // repeat of the member kept in mGeoObjectVLayer.cs:21
		private unsafe MIExprResolvers* m_pEnumResolvers;
#endif
	}
} // namespace TeltaTro.GeoObjectDocWrapper
