namespace TeltaTro.GeoObjectWrapper
{
    /// <summary>Specifies geoobject type.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    public enum eObjectType 
    {
        /// <summary>
        /// Numbers run 0 to 14 with no gaps; OT_NULL is the zero value.
        /// </summary>
        OT_NULL = 0,
        OT_POINT = 1,
        OT_LINE = 2,
        OT_ARC = 3,
        OT_PLINE = 4,
        OT_REGION = 5,
        OT_TEXT = 6,
        OT_RECT = 7,
        OT_ROUNDRECT = 8,
        OT_ELLIPSE = 9,
        OT_WINDOWPORT = 10,
        OT_PIECHART = 11,
        OT_BARCHART = 12,
        OT_MPOINT = 13,
        OT_COLLECTION = 14,
        // Names by which the engine API and other parts call these values (new values above the engine codes stand for names no code here holds).
        mObjNone = OT_NULL,
        Point = OT_POINT,
        OBJ_NODE = OT_POINT,
        Polyline = OT_LINE,
        OBJ_LINE = OT_LINE,
        Arc = OT_ARC,
        OBJ_ARC = OT_ARC,
        Pline = OT_PLINE,
        POLYLINE = OT_PLINE,
        OBJ_POLYLINE_TYPE = OT_PLINE,
        OBJ_INTERNAL_LINE = OT_PLINE,
        MIPLINEOBJ = OT_PLINE,
        Region = OT_REGION,
        REGION = OT_REGION,
        OBJ_REGION = OT_REGION,
        MULTIPLGN = OT_REGION,
        POLYGON = OT_REGION,
        MIREGIONOBJ = OT_REGION,
        eRegionObj = OT_REGION,
        eMultiPolygonObj = OT_REGION,
        Text = OT_TEXT,
        OBJ_TEXT = OT_TEXT,
        OBJ_TYPE_TEXT = OT_TEXT,
        Rect = OT_RECT,
        Rectangle = OT_RECT,
        OBJ_RECT = OT_RECT,
        OBJECT_TYPE_RECT = OT_RECT,
        RoundedRectangle = OT_ROUNDRECT,
        ROUND_RECT = OT_ROUNDRECT,
        OBJ_ROUNDRECT = OT_ROUNDRECT,
        Ellipse = OT_ELLIPSE,
        OBJ_ELLIPSE = OT_ELLIPSE,
        FancyEllipse = OT_ELLIPSE,
        MultiPoint = OT_MPOINT,
        OBJ_MULTIPOINT = OT_MPOINT,
        MIMULTIPOINTOBJ = OT_MPOINT,
        eObjTypeMpoint = OT_MPOINT,
        eObjTypeMultipoint = OT_MPOINT,
        FeatureGeometryCollection = OT_COLLECTION,
        OBJ_COLLECTION = OT_COLLECTION,
        MIEMPTYOBJ_COLLECTION = OT_COLLECTION,
        Glyph = 1000,
    }

    /// <summary>Specifies how one object overlays another.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    internal enum eOverlayInclude 
    {
        /// <summary>
        /// CROSSINGS, COMMON and TOUCH are single bits whose sum gives INCL_ALL (1 + 2 + 4 = 7).
        /// INSIDE and OUTSIDE are higher bits, and INCL_CHG_OBJ is their sum (256 + 512 = 768).
        /// </summary>
        INCL_CROSSINGS = 1,
        INCL_COMMON = 2,
        INCL_TOUCH = 4,
        INCL_ALL = 7,
        INCL_INSIDE = 256,
        INCL_OUTSIDE = 512,
        INCL_CHG_OBJ = 768
    }

    /// <summary>Specifies composition of objects in a collection.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    public enum eCollectionFlags 
    {
        /// <summary>
        /// Bit values, so a collection holding regions and points reads 1 | 4 = 5; EMPTY (0) means
        /// no bit is set.
        /// </summary>
        COLLECTION_EMPTY = 0,
        COLLECTION_HAS_REGION = 1,
        COLLECTION_HAS_PLINE = 2,
        COLLECTION_HAS_MPOINT = 4
    }
}
