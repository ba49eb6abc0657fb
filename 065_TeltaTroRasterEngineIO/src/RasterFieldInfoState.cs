/*
 * Holds one value of T for each field-level property, and it is immutable once built. A runtime
 * check accepts only InitialDataState or FinalDataState as T.
 */
using System;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
	public class RasterFieldInfoState<T> where T: struct, IConvertible
	{
		public T Type{ get; private set;}
		public T Name{ get; private set;}
		public T XMLMetaData{ get; private set;}
		public T Compression{ get; private set;}
		public T ValidFlagPerBand{ get; private set;}
		public T ClassTableInfo{ get; private set;}
		public T Registration{ get; private set;}
		public T OverviewCoverage{ get; private set;}

		/// <summary>
		/// name comes before type in the parameter list, while the properties are declared in the
		/// opposite order.
		/// </summary>
		public RasterFieldInfoState(
			T  name = default(T),
			T  type = default(T),
			T  xmlMetaData = default(T),
			T  compression = default(T),
			T  validFlagPerBand = default(T),
			T  classTableInfo = default(T),
			T  registration = default(T),
			T  overviewCoverage = default(T)
		)
		{
			// The generic constraint allows any convertible struct, so other types are rejected
			// only here at construction, by throwing NotSupportedException.
			if (typeof(T) == typeof(InitialDataState) || typeof(T) == typeof(FinalDataState))
			{
				Name = name;
				Type = type;
				XMLMetaData = xmlMetaData;
				Compression = compression;
				ValidFlagPerBand = validFlagPerBand;
				ClassTableInfo = classTableInfo;
				Registration = registration;
				OverviewCoverage = overviewCoverage;
			}
			else
			{
				throw new NotSupportedException("T must be RasterInitialDataState or RasterFinalDataState");
			}
		}
	}
}
