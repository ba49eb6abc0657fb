/*
 * Converts stored AllType objects into FeatureGeometry wrappers for Engine code, keeping one
 * cached geometry per object type. GetTransientGeometry reads the object's type and picks the
 * matching slot. On the first object of a type it builds a new geometry with its own coordinate
 * system. On later calls it refills the caller's GeoObject and hands it to the cached instance
 * through ReplaceTransient. The instance returned is also stored as the current geometry, which
 * Dispose invalidates, so callers get the same object back whenever a type repeats.
 */
using TeltaTro.GeoObjectWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.CoordSysWrapper;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// This class simplifies the creation and retrieval of transient Geometry objects and makes use of caching
	/// where ever possible. It is intended for use in rendering code mainly, which is why most of the geometry keeps a 
	/// direct reference to GeoObjectWrapper classes.
	/// </summary>
	/// <remarks> This class is only meant for Engine code use </remarks>
	sealed internal class GeometryUtils
	{
		// The 'Trans' FeatureGeometries are the cache
		Point m_TransPoint;
		/// <summary>
		/// There is one cache slot per handled object type, and each slot stays null until the
		/// first object of that type arrives.
		/// </summary>
		MultiPoint m_TransMultiPoint;
		MultiCurve m_TransMultiCurve;
		LegacyArc m_TransArc;
		Rectangle m_TransRectangle;
		RoundedRectangle m_TransRoundedRect;
		Ellipse m_TransEllipse;
		MultiPolygon m_TransMultiPolygon;
		LegacyText m_TransText;
		FeatureGeometryCollection m_TransFeatureGeometryCollection;
		// The current geometry
		FeatureGeometry m_geometryObj;

		#region Methods
		///<summary>
        /// Default constructor
        ///  </summary>
		internal GeometryUtils()
		{
		}

        /// <summary>
        /// return the geometry corresponding to input allt and mGeoObject
        /// </summary>
        /// <param name="allt">The stored object to convert.</param>
        /// <param name="wrappedGeoObj">The GeoObject to reuse for the conversion.</param>
        ///<returns>Feature geometry.</returns>
        internal FeatureGeometry GetTransientGeometry(AllType allt, mGeoObject wrappedGeoObj)
		{
			// The switch below picks the cache slot from this type. For example, OBJ_ARC selects
			// m_TransArc and yields a LegacyArc.
			eObjectType objType = allt.GeoObjectType();

			switch (objType)
			{
				case eObjectType.OBJ_NODE:
				
					// This path runs only for the first point object; afterwards the slot is
					// non-null and the else branch runs.
					if (m_TransPoint == null)
					{
						// It is cleared so the ref overload supplies both a fresh GeoObject and
						// its mCoordSys; the caller's object is not used on this path.
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						// The engine coordinate system is wrapped once here and stays with the
						// cached Point for all later calls.
						CoordSys mpCoordSys = new CoordSys(tmpCoordSys);
						// Only one instance per type is ever created here; every later call for
						// this type returns this same object.
						m_TransPoint = new Point(mpCoordSys, wrappedGeoObj, true);
					}
					else
					{
						// Later calls refill the caller's GeoObject without asking for a
						// coordinate system, then swap it into the existing geometry.
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransPoint.ReplaceTransient(wrappedGeoObj);
					}
					// It is recorded as current so that Dispose invalidates the geometry returned
					// last, not every cached slot.
					m_geometryObj = m_TransPoint;
					break;
				
				// Both plain and internal lines map to the same MultiCurve cache slot.
				case eObjectType.OBJ_LINE:
				case eObjectType.OBJ_INTERNAL_LINE:

					if (m_TransMultiCurve == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransMultiCurve = new MultiCurve(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransMultiCurve.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj = m_TransMultiCurve;
					break;

				case eObjectType.OBJ_ARC:
				
					if (m_TransArc == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransArc = new LegacyArc(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransArc.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj = m_TransArc;
					break;
				

				// Regions are wrapped as MultiPolygon, using the same create-or-replace steps as
				// the point case.
				case eObjectType.OBJ_REGION:
				
					if (m_TransMultiPolygon == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransMultiPolygon = new MultiPolygon(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransMultiPolygon.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj =  m_TransMultiPolygon;
					break;
				
				case eObjectType.OBJ_COLLECTION:
				
					if (m_TransFeatureGeometryCollection == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransFeatureGeometryCollection = new FeatureGeometryCollection(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransFeatureGeometryCollection.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj = m_TransFeatureGeometryCollection;
					break;
				
				// Text objects become LegacyText in their own slot.
				case eObjectType.OBJ_TEXT:
				
					if (m_TransText == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransText = new LegacyText(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransText.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj = m_TransText;
					break;
				
				// Rectangles and rounded rectangles use separate slots, so input that mixes them
				// keeps two cached objects alive.
				case eObjectType.OBJ_RECT:
				
					if (m_TransRectangle == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransRectangle = new Rectangle(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransRectangle.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj = m_TransRectangle;
					break;
				
				case eObjectType.OBJ_ROUNDRECT:
				
					if (m_TransRoundedRect == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransRoundedRect = new RoundedRectangle(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransRoundedRect.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj = m_TransRoundedRect; 
					break;
				
				// Ellipses follow the same pattern. The first ellipse fixes the coordinate system
				// that this cached Ellipse keeps.
				case eObjectType.OBJ_ELLIPSE:
				
					if (m_TransEllipse == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransEllipse = new Ellipse(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransEllipse.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj = m_TransEllipse;
					break;
				
				case eObjectType.OBJ_MULTIPOINT:
				
					if (m_TransMultiPoint == null)
					{
						wrappedGeoObj = null;
						mCoordSys tmpCoordSys = null;
						allt.AllTypeToGeoObject(ref wrappedGeoObj, ref tmpCoordSys);
						CoordSys transCoordSys = new CoordSys(tmpCoordSys);
						m_TransMultiPoint = new MultiPoint(transCoordSys, wrappedGeoObj, true);
					}
					else
					{
						allt.AllTypeToGeoObject(wrappedGeoObj, null);
						m_TransMultiPoint.ReplaceTransient(wrappedGeoObj);
					}
					m_geometryObj = m_TransMultiPoint;
					break;
			}
			// If no case matches, m_geometryObj is left unchanged. An unlisted type therefore
			// returns the previous result, or null if nothing has matched yet.
			return m_geometryObj;
		}

        /// <summary>
        /// Invalidates the current transient geometry.
        /// </summary>
		internal void Dispose()
		{			
			
			// dispose the transient geometry
			if (m_geometryObj != null)
				m_geometryObj.SetInvalid();
		}
		#endregion // Methods
	}
}
