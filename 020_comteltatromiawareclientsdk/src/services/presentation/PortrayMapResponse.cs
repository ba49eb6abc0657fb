using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using Response = com.teltatro.miaware.clientsdk.common.Response;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	///
	/// 
	/// information about the results of executing a PortrayMapRequest. It contains map information about a requested map, qualifying geodata, and miscellaneous information about qualifying geodata.
	/// <para></para>
	/// <para>for example</para>
	/// <para>&lt;PortrayMapResponse&gt;</para>
	/// <para>&lt;Map...&gt; <para>(1 if map request was specified)</para></para>
	/// <para>&lt;QueryResults ... &gt; <para>(0..1)</para></para>
	/// <para>&lt;AggregateQueryResults ... &gt; (0..1)</para>
	/// <para>&lt;NearestNeighbourQueryResults ... &gt; (0..1)</para>
	/// <para>&lt;FeatureQueryResults ... &gt; (0..1)</para>
	/// <para>&lt;PortrayMapResponse&gt;.</para>
	/// 
	/// 
	public class PortrayMapResponse:Response
	{
		virtual public Map[] Map
		{
			get
			{
				return map;
			}
			
			set
			{
				map = value;
			}
			
		}
		private Map[] map = null;
		
		
		/// <summary>
		/// A null or empty Map array on the stub leaves Map null rather than an empty array. The
		/// result keeps the stub's order and length.
		/// </summary>
		public PortrayMapResponse(PortrayMapResponseType grt)
		{
			MapType[] ft = grt.Map;
			if (ft != null && ft.Length > 0)
			{
				map = new Map[ft.Length];

                for (int i = 0; i < map.Length; i++)
                {
                    // MapTypeEx derives from MapType, so it is tested first. This routes it to the
                    // overload that reads the extended fields.
                    if (ft[i] is MapTypeEx)
                    {
                        map[i] = new Map((MapTypeEx)ft[i]);
                    }
                    else
                    {
                        map[i] = new Map(ft[i]);
                    }
                }
			}
		}
	}
}
