using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 0108
#pragma warning disable 1591

namespace TeltaTro.GeoObjectWrapper 
{
	public partial class mGeoObject : ICloneable, IDisposable
	{
#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:14
		/// <summary>
		/// Native object behind this wrapper; released by it only when m_bOwnsInternal is true.
		/// </summary>
		private unsafe GeoObject* m_pObj;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:15
		 bool m_bOwnsInternal;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:21
		/// <summary>
		/// Adopts an existing native pointer without copying it; with bOwns false the caller keeps
		/// ownership.
		/// </summary>
		internal unsafe mGeoObject(GeoObject* pObj, [MarshalAs(UnmanagedType.U1)] bool bOwns)
		{
			m_bOwnsInternal = bOwns;
			m_pObj = pObj;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:30
		/// <summary>
		/// Unlike the internal two-argument form, this one copies the native object through hfu and
		/// owns the copy.
		/// </summary>
		unsafe private mGeoObject(GeoObject* pObj)
		{
			m_bOwnsInternal = true;
			m_pObj = Module.hfu(pObj);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:40
		/// <summary>
		/// Deep-copies obj's native object, so the new wrapper owns its copy and obj can be
		/// disposed independently.
		/// </summary>
		unsafe public mGeoObject(mGeoObject obj)
		{
			m_bOwnsInternal = true;
			m_pObj = Module.hfu(obj.GetUnManagedGeoObjectInternal());
			GC.KeepAlive(obj);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:49
		unsafe public mGeoObject(eObjectType ot)
		{
			m_bOwnsInternal = true;
			m_pObj = Module.hnj((int)ot);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:55
		unsafe public mGeoObject()
		{
			m_bOwnsInternal = true;
			m_pObj = Module.hnj(0);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:67
		unsafe public void* GetUnManagedInternal()
		{
			return (void *)m_pObj;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:89
		/// <summary>
		/// Borrowing form: the wrapper will not free the pointer it is given.
		/// </summary>
		unsafe public void SetUnManagedInternal(void* pObj)
		{
			SetUnManagedGeoObjectInternal((GeoObject*)pObj, false);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:94
		unsafe public void SetUnManagedInternal(void* pObj, [MarshalAs(UnmanagedType.U1)] bool bOwns)
		{
			SetUnManagedGeoObjectInternal((GeoObject*)pObj, bOwns);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:102
		/// <summary>
		/// Clone goes through the copying constructor, so the clone owns separate native memory.
		/// </summary>
		public virtual Object Clone()
		{
			return Create(this);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:107
		public static mGeoObject Create(eObjectType type, TeltaTro.Geometry.LRect MIRect, int OvalWidth, int OvalHeight)
		{
			return new mGeoObject(type, MIRect, OvalWidth, OvalHeight);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:112
		public static mGeoObject Create(eObjectType ot)
		{
			return new mGeoObject(ot);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:117
		public static mGeoObject Create(mGeoObject obj)
		{
			return new mGeoObject(obj);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:122
		public static mGeoObject Create()
		{
			mGeoObject retval = new mGeoObject();
			return retval;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:127
		public static mGeoObject CreateArc(TeltaTro.Geometry.LRect Rect, Int16 beginAngle, Int16 endAngle)
		{
			return new mGeoObject(Rect, beginAngle, endAngle);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:145
		/// <summary>
		/// The native call returns a new object that the result wrapper owns; pObj stays unchanged
		/// and owned by its caller.
		/// </summary>
		unsafe public static mGeoObject CreateNodeObject(mGeoObject pObj, [MarshalAs(UnmanagedType.U1)] bool bRetRegion, int sSegments)
		{
			GeoObject* pObject = Module.hfu(pObj.GetUnManagedGeoObjectInternal(), bRetRegion, sSegments);
			GC.KeepAlive(pObj);
			return new mGeoObject(pObject, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:159
		/// <summary>
		/// All overlay operations share this shape: read the native pointers, call the engine with
		/// the fixed value 100, keep the arguments alive until the call returns, and wrap the
		/// result as owned.
		/// </summary>
		unsafe public static mGeoObject OverlapObjects(mGeoObject pObj1, mGeoObject pObj2, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			GeoObject* pObject1 = pObj1.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pObject2 = pObj2.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			// The KeepAlive calls below stop the GC from finalizing the wrappers, and so freeing
			// the native memory, while the engine is still using their pointers.
			GeoObject* ret = Module.OverlapObjects(pObject1, pObject2, pCsys, 100);
			GC.KeepAlive(pObj1);
			GC.KeepAlive(pObj2);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:174
		unsafe public static mGeoObject IntersectObjects(mGeoObject pObj1, mGeoObject pObj2, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			GeoObject* pObject1 = pObj1.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pObject2 = pObj2.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.IntersectObjects(pObject1, pObject2, pCsys, 100);
			GC.KeepAlive(pObj1);
			GC.KeepAlive(pObj2);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:190
		unsafe public static mGeoObject EraseObject(mGeoObject pTarget, mGeoObject pCutter, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			GeoObject* pTargetObject = pTarget.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pCutterObject = pCutter.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.EraseObject(pTargetObject, pCutterObject, pCsys, 100);
			GC.KeepAlive(pTarget);
			GC.KeepAlive(pCutter);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:203
		unsafe public static mGeoObject DifferenceObjects(mGeoObject pTarget, mGeoObject pCutter, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			GeoObject* pTargetObject = pTarget.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pCutterObject = pCutter.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.DifferenceObjects(pTargetObject, pCutterObject, pCsys, 100);
			GC.KeepAlive(pTarget);
			GC.KeepAlive(pCutter);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:216
		unsafe public static mGeoObject SymmetricDifference(mGeoObject pTarget, mGeoObject pCutter, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			GeoObject* pTargetObject = pTarget.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pCutterObject = pCutter.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.SymmetricDifference(pTargetObject, pCutterObject, pCsys, 100);
			GC.KeepAlive(pTarget);
			GC.KeepAlive(pCutter);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:229
		unsafe public static mGeoObject OverlayNodes(mGeoObject pTarget, mGeoObject pCutter, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			GeoObject* pTargetObject = pTarget.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pCutterObject = pCutter.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.OverlayNodes(pTargetObject, pCutterObject, pCsys, 100);
			GC.KeepAlive(pTarget);
			GC.KeepAlive(pCutter);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:245
		/// <summary>
		/// inclParm is passed through to the engine unchanged, ahead of the same fixed value 100.
		/// </summary>
		unsafe public static mGeoObject IntersectNodes(mGeoObject pObj1, mGeoObject pObj2, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys, int inclParm)
		{
			GeoObject* pObject1 = pObj1.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pObject2 = pObj2.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.IntersectNodes(pObject1, pObject2, pCsys, inclParm, 100);
			GC.KeepAlive(pObj1);
			GC.KeepAlive(pObj2);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:258
		unsafe public static mGeoObject IntersectNodes2(mGeoObject pObj1, mGeoObject pObj2, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys, int inclParm)
		{
			GeoObject* pObject1 = pObj1.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pObject2 = pObj2.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.IntersectNodes2(pObject1, pObject2, pCsys, inclParm, 100);
			GC.KeepAlive(pObj1);
			GC.KeepAlive(pObj2);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:280
		unsafe public static mGeoObject SelfIntersectNodes(mGeoObject pObject, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			CSYS* pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* pInternalObject = pObject.GetUnManagedGeoObjectInternal();
			GeoObject* ret = Module.SelfIntersectNodes(pInternalObject, pCsys, 100);
			GC.KeepAlive(pObject);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:296
		unsafe public static mGeoObject AdjacentObjects(mGeoObject pObj1, mGeoObject pObj2, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			GeoObject* pObject1 = pObj1.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pObject2 = pObj2.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.AdjacentObjects(pObject1, pObject2, pCsys, 100);
			GC.KeepAlive(pObj1);
			GC.KeepAlive(pObj2);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:309
		unsafe public static mGeoObject CombineObjects(mGeoObject pObj1, mGeoObject pObj2, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys)
		{
			GeoObject* pObject1 = pObj1.GetUnManagedGeoObjectInternal();
			CSYS* pCsys;
			GeoObject* pObject2 = pObj2.GetUnManagedGeoObjectInternal();
			pCsys = (CSYS*)pCoordSys.GetUnManagedInternal();
			GeoObject* ret = Module.CombineObjects(pObject1, pObject2, pCsys, 100);
			GC.KeepAlive(pObj1);
			GC.KeepAlive(pObj2);
			GC.KeepAlive(pCoordSys);
			return new mGeoObject(ret, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:326
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool ObjBoundsIntersect(mGeoObject pObj1, mGeoObject pObj2)
		{
			GeoObject* pObject1 = pObj1.GetUnManagedGeoObjectInternal();
			bool ret = Module.ObjBoundsIntersect(pObject1, pObj2.GetUnManagedGeoObjectInternal());
			GC.KeepAlive(pObj1);
			GC.KeepAlive(pObj2);
			return ret;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:340
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool ObjBoundsWithinObjBounds(mGeoObject pObj1, mGeoObject pObj2)
		{
			GeoObject* pObject1 = pObj1.GetUnManagedGeoObjectInternal();
			bool ret = Module.ObjBoundsWithinObjBounds(pObject1, pObj2.GetUnManagedGeoObjectInternal());
			GC.KeepAlive(pObj1);
			GC.KeepAlive(pObj2);
			return ret;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:354
		/// <summary>
		/// Returns false when exactly one side is null and true when both are; != below tests
		/// reference identity instead, so a != b is not always !(a == b).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator == (mGeoObject lhs, mGeoObject rhs)
		{
			if ((object)lhs != null)
			{
				if ((object)rhs != null)
				{
					bool flag = lhs.Equals(rhs);
					GC.KeepAlive(lhs);
					GC.KeepAlive(rhs);
					return flag;
				}
			}
			return (object)lhs == (object)rhs;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:370
		/// <summary>
		/// Compares references only, so two distinct wrappers with equal geometry count as unequal
		/// here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator != (mGeoObject lhs, mGeoObject rhs)
		{
			int notSame;
			if ((object)lhs == (object)rhs)
			{
				notSame = 0;
			}
			else
			{
				notSame = 1;
			}
			return notSame != 0;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:385
		/// <summary>
		/// For callers that do not need the distance type actually used; that output is thrown
		/// away.
		/// </summary>
		public TeltaTro.Geometry.DPoint PointAtDistance(Int32 PolyIndex, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys, double Distance, TeltaTro.Geometry.DistanceUnit Units, TeltaTro.CoordSysWrapper.DistCalcType InputDistType)
		{
			TeltaTro.CoordSysWrapper.DistCalcType _downlevelActualDist = default(TeltaTro.CoordSysWrapper.DistCalcType);
			return PointAtDistance(PolyIndex, pCoordSys, Distance, Units, InputDistType, ref _downlevelActualDist);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:397
		/// <summary>
		/// A null transform means no coordinate conversion is supplied for the inserted polygon.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool InsertPoly(mGeoObject pGeoObject, int PolyInd)
		{
			return InsertPoly(pGeoObject, PolyInd, (TeltaTro.CoordSysWrapper.mCoordSysXForm)null);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:402
		[return: MarshalAs(UnmanagedType.U1)]
		public bool InsertPolyAndHoles(mGeoObject pGeoObject, int PolyInd)
		{
			TeltaTro.CoordSysWrapper.mCoordSysXForm coordSysXForm = null;
			return InsertPolyAndHoles(pGeoObject, PolyInd, coordSysXForm);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in mGeoObject.cs:407
		/// <summary>
		/// Returns the raw pointer; callers must keep this wrapper alive with GC.KeepAlive while
		/// they use it.
		/// </summary>
		unsafe private GeoObject* GetUnManagedGeoObjectInternal()
		{
			return m_pObj;
		}
#endif

		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}
	}
}
