/*
 * Wraps a native Ixbemex.GeoObject pointer in mGeoObject and exposes construction, copying and
 * pairwise geometry operations through Module1 calls. Constructors either adopt a given pointer
 * with an ownership flag or store what Module1.jqc returns, and Clone goes through the copy
 * constructor. Each static two-object operation reads the native pointers from its arguments and
 * from the mCoordSys, calls one Module1 function, keeps the managed arguments alive until that
 * call is done, and wraps the returned pointer as owned. Several public overloads only fill in
 * nulls or fixed defaults before forwarding to wider overloads of the same partial class.
 */
namespace TeltaTro.GeoObjectWrapper
{
    using TeltaTro.CoordSysWrapper;
    using System;
    using Ixbemex;
    using System.Runtime.ExceptionServices;
    using TeltaTro.Geometry;

    public partial class mGeoObject : ICloneable, IDisposable
    {
        /// <summary>
        /// Native object behind this wrapper; when it is null, IsValidObject returns false.
        /// </summary>
        private unsafe Ixbemex.GeoObject* m_pObj;
        /// <summary>
        /// The internal adopting constructor takes the caller's value; every other constructor
        /// shown here sets it to true.
        /// </summary>
        private bool m_bOwnsInternal;

        /// <summary>
        /// Adopts pObj as is; the static operations below call this with bOwns true for each result
        /// they return.
        /// </summary>
        internal unsafe mGeoObject(Ixbemex.GeoObject* pObj, bool bOwns)
        {
            this.m_bOwnsInternal = bOwns;
            this.m_pObj = pObj;
        }

        /// <summary>
        /// Unlike the internal constructor, this stores the pointer Module1.jqc returns for pObj
        /// rather than pObj itself, and owns it.
        /// </summary>
        private unsafe mGeoObject(Ixbemex.GeoObject* pObj)
        {
            this.m_bOwnsInternal = true;
            this.m_pObj = Module1.jqc(pObj);
        }

        /// <summary>
        /// Builds an owned native object from obj's pointer through Module1.jqc; a null obj throws
        /// NullReferenceException when m_pObj is read.
        /// </summary>
        public unsafe mGeoObject(mGeoObject obj)
        {
            this.m_bOwnsInternal = true;
            Ixbemex.GeoObject* pObj = obj.m_pObj;
            this.m_pObj = Module1.jqc(pObj);
            // Keeps obj reachable until after jqc has used the pointer read from it, so the
            // managed wrapper cannot be collected during the call.
            GC.KeepAlive(obj);
        }

        public unsafe mGeoObject(eObjectType ot)
        {
            this.m_bOwnsInternal = true;
            // The cast is numeric, so eObjectType values reach the native side as the same
            // OBJECT_TYPE numbers.
            this.m_pObj = Module1.jqc((Ixbemex.OBJECT_TYPE)ot);
        }

        public unsafe mGeoObject()
        {
            this.m_bOwnsInternal = true;
            // default(OBJECT_TYPE) is the enum's zero value, so this matches the eObjectType
            // constructor given 0.
            this.m_pObj = Module1.jqc(default(Ixbemex.OBJECT_TYPE));
        }

        private void Destroy()
        {
            this.kdr();
        }

        public unsafe void* GetUnManagedInternal()
        {
            return this.m_pObj;
        }

        /// <summary>
        /// Checks only that the pointer is non-null; a wrapper around a null result from one of the
        /// static operations reports false here.
        /// </summary>
        public unsafe bool IsValidObject()
        {
            int hasObject;
            if (this.m_pObj == null)
            {
                hasObject = 0;
            }
            else
            {
                hasObject = 1;
            }
            return (hasObject > 0);
        }

        /// <summary>
        /// Adopts the pointer without ownership; use the two-argument overload with true to take
        /// charge of it.
        /// </summary>
        public unsafe void SetUnManagedInternal(void* pObj)
        {
            this.SetUnManagedGeoObjectInternal((Ixbemex.GeoObject*) pObj, false);
        }

        public unsafe void SetUnManagedInternal(void* pObj, bool bOwns)
        {
            this.SetUnManagedGeoObjectInternal((Ixbemex.GeoObject*) pObj, bOwns);
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone holds the pointer jqc returns and owns
        /// it, whatever this wrapper's ownership flag is.
        /// </summary>
        public virtual object Clone()
        {
            return new mGeoObject(this);
        }

        /// <summary>
        /// The Create overloads each forward to the constructor with matching parameters and add
        /// nothing else.
        /// </summary>
        public static mGeoObject Create(eObjectType type, TeltaTro.Geometry.LRect MIRect, int OvalWidth, int OvalHeight)
        {
            return new mGeoObject(type, MIRect, OvalWidth, OvalHeight);
        }

        public static mGeoObject Create(eObjectType ot)
        {
            return new mGeoObject(ot);
        }

        public static mGeoObject Create(mGeoObject obj)
        {
            return new mGeoObject(obj);
        }

        public static mGeoObject Create()
        {
            return new mGeoObject();
        }

        public static mGeoObject CreateArc(TeltaTro.Geometry.LRect Rect, short beginAngle, short endAngle)
        {
            return new mGeoObject(Rect, beginAngle, endAngle);
        }

        /// <summary>
        /// Passes null for both trailing arguments of the wider overload.
        /// </summary>
        public static mGeoObject CreateObjWithData(eObjectType ot, TeltaTro.Geometry.LPoint[] Nodes)
        {
            return CreateObjWithData(ot, Nodes, null, null);
        }

        /// <summary>
        /// Nodes, pCoordSys and numNodes go through unchanged; the two arguments before numNodes in
        /// the wider overload are null.
        /// </summary>
        public static mGeoObject CreateObjWithData(eObjectType ot, TeltaTro.Geometry.DPoint[] Nodes, mCoordSys pCoordSys, int numNodes)
        {
            return CreateObjWithData(ot, Nodes, pCoordSys, null, null, numNodes);
        }

        /// <summary>
        /// Passes bRetRegion and sSegments to Module1.jqc along with pObj's pointer and wraps the
        /// result as owned; pObj must be non-null.
        /// </summary>
        public static unsafe mGeoObject CreateNodeObject(mGeoObject pObj, bool bRetRegion, int sSegments)
        {
            Ixbemex.GeoObject* pNative = pObj.m_pObj;
            Ixbemex.GeoObject* pResult = Module1.jqc(pNative, bRetRegion, sSegments);
            GC.KeepAlive(pObj);
            return new mGeoObject(pResult, true);
        }

        /// <summary>
        /// Pattern for the binary operations below: read both object pointers and the coordinate
        /// system pointer, call one Module1 function with 100 as the last argument, keep all three
        /// managed arguments alive, then wrap the result with bOwns true. A null argument throws
        /// NullReferenceException before the native call.
        /// </summary>
        public static unsafe mGeoObject OverlapObjects(mGeoObject pObj1, mGeoObject pObj2, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pObj1.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pObj2.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            // The value 100 is written separately in each operation here, so changing it in one
            // leaves the others as they are.
            Ixbemex.GeoObject* pResult = Module1.juc(pObj, pOtherObj, psys, 100);
            GC.KeepAlive(pObj1);
            GC.KeepAlive(pObj2);
            GC.KeepAlive(pCoordSys);
            // The result is wrapped even when null, so callers should check IsValidObject on what
            // comes back.
            return new mGeoObject(pResult, true);
        }

        public static unsafe mGeoObject IntersectObjects(mGeoObject pObj1, mGeoObject pObj2, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pObj1.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pObj2.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            Ixbemex.GeoObject* pResult = Module1.juf(pObj, pOtherObj, psys, 100);
            GC.KeepAlive(pObj1);
            GC.KeepAlive(pObj2);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        /// <summary>
        /// Same steps as OverlapObjects through Module1.jun, with pTarget's pointer passed first
        /// and pCutter's second.
        /// </summary>
        public static unsafe mGeoObject EraseObject(mGeoObject pTarget, mGeoObject pCutter, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pTarget.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pCutter.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            Ixbemex.GeoObject* pResult = Module1.jun(pObj, pOtherObj, psys, 100);
            GC.KeepAlive(pTarget);
            GC.KeepAlive(pCutter);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        public static unsafe mGeoObject DifferenceObjects(mGeoObject pTarget, mGeoObject pCutter, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pTarget.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pCutter.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            Ixbemex.GeoObject* pResult = Module1.juq(pObj, pOtherObj, psys, 100);
            GC.KeepAlive(pTarget);
            GC.KeepAlive(pCutter);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        public static unsafe mGeoObject SymmetricDifference(mGeoObject pTarget, mGeoObject pCutter, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pTarget.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pCutter.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            Ixbemex.GeoObject* pResult = Module1.jui(pObj, pOtherObj, psys, 100);
            GC.KeepAlive(pTarget);
            GC.KeepAlive(pCutter);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        public static unsafe mGeoObject OverlayNodes(mGeoObject pTarget, mGeoObject pCutter, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pTarget.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pCutter.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            Ixbemex.GeoObject* pResult = Module1.jur(pObj, pOtherObj, psys, 100);
            GC.KeepAlive(pTarget);
            GC.KeepAlive(pCutter);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        /// <summary>
        /// Like the other binary operations, but inclParm is passed before the fixed 100, through
        /// Module1.juj.
        /// </summary>
        public static unsafe mGeoObject IntersectNodes(mGeoObject pObj1, mGeoObject pObj2, mCoordSys pCoordSys, int inclParm)
        {
            Ixbemex.GeoObject* pObj = pObj1.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pObj2.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            Ixbemex.GeoObject* pResult = Module1.juj(pObj, pOtherObj, psys, inclParm, 100);
            GC.KeepAlive(pObj1);
            GC.KeepAlive(pObj2);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        public static unsafe mGeoObject IntersectNodes2(mGeoObject pObj1, mGeoObject pObj2, mCoordSys pCoordSys, int inclParm)
        {
            Ixbemex.GeoObject* pObj = pObj1.m_pObj;
            Ixbemex.GeoObject* pResult;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pObj2.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            pResult = Module1.jup(pObj, pOtherObj, psys, inclParm, 100);
            // Unlike IntersectNodes, a null native result becomes a null return instead of a
            // wrapper, so callers must test for null rather than call IsValidObject.
            if (pResult == null)
            {
                return null;
            }
            GC.KeepAlive(pObj1);
            GC.KeepAlive(pObj2);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        public static unsafe mGeoObject SelfIntersectNodes(mGeoObject pObject, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pObject.m_pObj;
            Ixbemex.GeoObject* pResult;
            Ixbemex.CSYS* psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            pResult = Module1.juk(pObj, psys, 100);
            // A null native result is returned as null rather than wrapped.
            if (pResult == null)
            {
                return null;
            }
            GC.KeepAlive(pObject);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        public static unsafe mGeoObject AdjacentObjects(mGeoObject pObj1, mGeoObject pObj2, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pObj1.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pObj2.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            Ixbemex.GeoObject* pResult = Module1.juh(pObj, pOtherObj, psys, 100);
            GC.KeepAlive(pObj1);
            GC.KeepAlive(pObj2);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        public static unsafe mGeoObject CombineObjects(mGeoObject pObj1, mGeoObject pObj2, mCoordSys pCoordSys)
        {
            Ixbemex.GeoObject* pObj = pObj1.m_pObj;
            Ixbemex.CSYS* psys;
            Ixbemex.GeoObject* pOtherObj = pObj2.m_pObj;
            psys = (Ixbemex.CSYS*) pCoordSys.GetUnManagedInternal();
            Ixbemex.GeoObject* pResult = Module1.jul(pObj, pOtherObj, psys, 100);
            GC.KeepAlive(pObj1);
            GC.KeepAlive(pObj2);
            GC.KeepAlive(pCoordSys);
            return new mGeoObject(pResult, true);
        }

        /// <summary>
        /// Returns the answer from Module1.juo for the two native pointers directly; no coordinate
        /// system is involved and nothing is wrapped.
        /// </summary>
        public static unsafe bool ObjBoundsIntersect(mGeoObject pObj1, mGeoObject pObj2)
        {
            Ixbemex.GeoObject* pObj = pObj1.m_pObj;
            bool intersect;
            Ixbemex.GeoObject* pOtherObj = pObj2.m_pObj;
            intersect = Module1.juo(pObj, pOtherObj);
            GC.KeepAlive(pObj1);
            GC.KeepAlive(pObj2);
            return intersect;
        }

        /// <summary>
        /// Same as ObjBoundsIntersect but through Module1.jum, with pObj1's pointer passed first.
        /// </summary>
        public static unsafe bool ObjBoundsWithinObjBounds(mGeoObject pObj1, mGeoObject pObj2)
        {
            Ixbemex.GeoObject* pObj = pObj1.m_pObj;
            bool within;
            Ixbemex.GeoObject* pOtherObj = pObj2.m_pObj;
            within = Module1.jum(pObj, pOtherObj);
            GC.KeepAlive(pObj1);
            GC.KeepAlive(pObj2);
            return within;
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise the answer is lhs.Equals(rhs),
        /// with both kept alive until it returns.
        /// </summary>
        public static bool operator ==(mGeoObject lhs, mGeoObject rhs)
        {
            if (object.Equals(lhs, null) && object.Equals(rhs, null))
            {
                return true;
            }
            if (!object.Equals(lhs, null) && !object.Equals(rhs, null))
            {
                bool equal = lhs.Equals(rhs);
                GC.KeepAlive(lhs);
                GC.KeepAlive(rhs);
                return equal;
            }
            return false;
        }

        /// <summary>
        /// Returns the negation of ==, so the null rules match it exactly.
        /// </summary>
        public static bool operator !=(mGeoObject lhs, mGeoObject rhs)
        {
            int notEqual;
            if (!(lhs == rhs))
            {
                notEqual = 1;
            }
            else
            {
                notEqual = 0;
            }
            return (notEqual > 0);
        }

        /// <summary>
        /// Seeds the by-ref calculation type with DIST_SPHERICAL for the six-argument overload;
        /// whatever that overload writes back is not passed on to the caller.
        /// </summary>
        public TeltaTro.Geometry.DPoint PointAtDistance(int PolyIndex, mCoordSys pCoordSys, double Distance, TeltaTro.Geometry.DistanceUnit Units, TeltaTro.CoordSysWrapper.DistCalcType InputDistType)
        {
            TeltaTro.CoordSysWrapper.DistCalcType distanceCalculationType = TeltaTro.CoordSysWrapper.DistCalcType.DIST_SPHERICAL;
            return this.PointAtDistance(PolyIndex, pCoordSys, Distance, Units, InputDistType, ref distanceCalculationType);
        }

        /// <summary>
        /// Passes null for the two arguments between numNewNodes and bFinish.
        /// </summary>
        public bool InsertNodes(int PolyInd, int NodeInd, TeltaTro.Geometry.LPoint[] pNewNode, int numNewNodes, bool bFinish)
        {
            return this.InsertNodes(PolyInd, NodeInd, pNewNode, numNewNodes, null, null, bFinish);
        }

        /// <summary>
        /// InsertPoly and InsertPolyAndHoles both pass null as the third argument of their wider
        /// overload.
        /// </summary>
        public bool InsertPoly(mGeoObject pGeoObject, int PolyInd)
        {
            return this.InsertPoly(pGeoObject, PolyInd, null);
        }

        public bool InsertPolyAndHoles(mGeoObject pGeoObject, int PolyInd)
        {
            return this.InsertPolyAndHoles(pGeoObject, PolyInd, null);
        }

        /// <summary>
        /// Typed counterpart of GetUnManagedInternal for use inside the class.
        /// </summary>
        private unsafe Ixbemex.GeoObject* GetUnManagedGeoObjectInternal()
        {
            return this.m_pObj;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call kdr, the same method Destroy uses.
            if (disposing)
            {
                this.kdr();
            }
            else
            {
                this.kdr();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
