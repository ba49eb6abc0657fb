using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using TeltaTro.ApplicationWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.AreaStyleWrapper.Fill;
using TeltaTro.AreaStyleWrapper.Finish;
using TeltaTro.AreaStyleWrapper.FinishMargin;
using TeltaTro.DBMSWrapper;
using TeltaTro.GeoDictionaryWrapper;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.GeosetXMLWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.Mapper3DWrapper;
using TeltaTro.MapperWrapper;
using TeltaTro.MetadataWrapper;
using TeltaTro.PointStyleWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.RasterWrapper.Processing;
using TeltaTro.RegionWrapper;
using TeltaTro.SymbolStyleWrapper;
using TeltaTro.TextStyleWrapper;




namespace TeltaTro.DataAccessWrapper
{
	/// <summary>
	/// Typed list of AllType items, keyed by position.
	/// </summary>
	public partial class mAllTypeVector	: CollectionBase, IDisposable	
	{		

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:315
		public void Add(AllType a)
		{
			List.Add(a);
            // Keeps this wrapper reachable until the add has finished.
            GC.KeepAlive(this);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:326
		/// <summary>
		/// The indexer is exposed under the name "At" to languages that use named indexers. An
		/// index out of range throws from the underlying list.
		/// </summary>
		[IndexerName("At")]
		public AllType this[int i]
		{
			get
			{
				object originalReturnResult = List[i];
                GC.KeepAlive(this);
                return (AllType)originalReturnResult;
			}
		}
#endif

		private void Free()
		{

		}

		/// <summary>
		/// Free does nothing in this class, so disposing releases no resources.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
        bool disposing)
		{
			if (disposing)
			{
					Free();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


	}

}
