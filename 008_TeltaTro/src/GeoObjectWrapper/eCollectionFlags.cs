// Created by COMtoDotNet v3.1
namespace TeltaTro.GeoObjectWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectWrapper/mObjectWrapper_Automatic_layout_only.cs
	public enum eCollectionFlags
	{
		/// <summary>
		/// Bit flags: a collection with regions and polylines has the value 3.
		/// </summary>
		COLLECTION_HAS_MPOINT = 4,
		COLLECTION_HAS_PLINE = 2,
		COLLECTION_HAS_REGION = 1,
		COLLECTION_EMPTY = 0
	}
#endif
}
