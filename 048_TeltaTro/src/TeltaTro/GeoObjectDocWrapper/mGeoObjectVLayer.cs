/*
 * Wraps a native GeoVLayer pointer together with the managed table it is built on. The constructor
 * sets both up through InternalCreate, and the Dispose chain releases them. The table reference
 * decides whether the layer counts as valid and supplies its name. The table and the stored
 * expression resolvers are handed to the application whenever an expression packet is built.
 * Whether two wrappers are the same layer is decided by native-pointer identity, not by value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using TeltaTro.DataAccessWrapper;
using Ixbemex;
using TeltaTro.Data;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.GeoObjectDocWrapper
{
	internal partial class mGeoObjectVLayer : mViewLayer
	{
		private mOBJWINCLASSREC m_pmObjWin;

		private unsafe GeoVLayer* m_pInternal;

		private bool m_bOwnInternal;

		private mMITable m_pmTable;

		private unsafe MIExprResolvers* m_pEnumResolvers;

		/// <summary>
		/// If InternalCreate throws, the finally block runs base.Dispose(true) before the exception
		/// propagates. Whatever the base class set up is then released, and no half-built layer
		/// escapes to the caller.
		/// </summary>
		public mGeoObjectVLayer(mMIApp pmMIApp, IViewLayerCallback pIVLCB, mOBJWINCLASSREC pmObjWin, mMITable pmTable, string pmstrInfoTipExpr) : base(pIVLCB)
		{
			bool bSucceeded = false;
			try
			{
				this.InternalCreate(pmMIApp, pmObjWin, pmTable, pmstrInfoTipExpr);
				bSucceeded = true;
			}
			finally
			{
				if (!bSucceeded)
				{
					base.Dispose(true);
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Valid()
		{
			bool @bool;
			// Validity rests only on the managed table reference: true when m_pmTable is set,
			// false when it is null.
			if (this.m_pmTable != null)
			{
				@bool = true;
			}
			else
			{
				@bool = false;
			}
			return @bool;
		}

		private void ReleaseManaged()
		{
			this.ReleaseUnmanaged();
		}

		/// <summary>
		/// Hands the expression text, this layer's table and its resolver pointer to
		/// pmMIApp.MakeExprPacket and returns the packet it produces. The KeepAlive calls after it
		/// keep both wrappers reachable until the native call has finished with their pointer
		/// fields.
		/// </summary>
		public unsafe Ixbemex.ExprPacket* GetExprPacket(mMIApp pmMIApp, string pmstrExpr)
		{
			Ixbemex.ExprPacket* result = null;
			result = pmMIApp.MakeExprPacket(pmstrExpr, this.m_pmTable, this.m_pEnumResolvers);
			GC.KeepAlive(this);
			GC.KeepAlive(pmMIApp);
			return result;
		}

		public string GetTableName()
		{
			// Returns null instead of throwing when the layer has no table.
			string result = null;
			if (this.m_pmTable != null)
			{
				result = this.m_pmTable.GetName();
			}
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void* GetUnManagedGeoVLayerInternal()
		{
			return (void*)this.m_pInternal;
		}

		public mMITable GetTable()
		{
			return this.m_pmTable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe bool IsSameIxbemexObject(mGeoObjectVLayer pmGeoObjectVLayer)
		{
			bool result = false;
			if (pmGeoObjectVLayer != null)
			{
				result = (this.m_pInternal == pmGeoObjectVLayer.m_pInternal);
			}
			GC.KeepAlive(pmGeoObjectVLayer);
			GC.KeepAlive(this);
			return result;
		}

		private void DrawNewSelectionStyle()
		{
			// The value returned by the first DrawSelection call decides the repeat. DrawSelection
			// runs a second time, after the highlight style changes, only when that first call
			// returned true.
			bool onOff = this.DrawSelection();
			this.SetHighlightStyle();
			if (onOff)
			{
				this.DrawSelection();
			}
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// When disposing, managed release comes first. The finally block makes sure
			// base.Dispose(true) still runs if the release throws.
			if (A_0)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path only the unmanaged release runs, and base.Dispose(false)
				// is guaranteed by the finally.
				try
				{
					this.ReleaseUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
