/*
 * Turns the Envinsa iso route response into an MXT IsoResponse. Read passes the nested result
 * lists to toMxtIsoResultSet, which flattens them into one IsoResultSet. Each result is converted
 * by toMxtIsoResult according to its geometry type. Errors are rethrown as RoutingException in the
 * same way as in the request writer.
 */
namespace TeltaTro.Routing.Translate
{
	using System;
	using System.Resources;
	using System.Reflection;

	/// <summary>
	/// Converts envinsa response objects to MXT objects
	/// </summary>
	internal class EnvinsaIsoResponseReader
	{
		internal EnvinsaIsoResponseReader() {}

		/// <summary>
		/// Converts the response to a MXT IsoReponse object.
		/// </summary>
		/// <param name="drr">Envinsa DetermineRouteIsoResponse</param>
		/// <returns>MXT IsoResponse object</returns>
		internal IsoResponse Read(com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoResponse drr)
		{
			IsoResponse response = null;
			try 
			{
				// A null drr fails here and is reported as a RoutingException; a null
				// IsoResultList gives an empty set instead.
				response = new IsoResponse(toMxtIsoResultSet(drr.IsoResultList));
			} 
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return response;
		}

		/// <summary>
		/// Converts the Envinsa IsoResultList to a MXT IsoResultSet.
		/// </summary>
		/// <param name="list">array of Envinsa IsoResultLists</param>
		/// <returns>MXT IsoResultSet</returns>
		internal IsoResultSet toMxtIsoResultSet(com.teltatro.miaware.clientsdk.services.route.IsoResultList[] list)
		{
			IsoResultSet set = null;
			try 
			{
				set = new IsoResultSet();

				// Null or empty input returns an empty set, never null, so the IsoResponse always
				// receives a set.
				if (list == null || list.Length==0)
					return set;
				else 
				{
					// Results are flattened in order: lists holding 2 and 3 results give a set of
					// at most 5, with the first list's results first. A list whose IsoResult array
					// is null makes the inner foreach throw.
					foreach(com.teltatro.miaware.clientsdk.services.route.IsoResultList results in list) 
					{
						foreach(com.teltatro.miaware.clientsdk.services.route.IsoResult result in results.IsoResult) 
						{
							IsoResult r = toMxtIsoResult(result);
							// Results whose geometry is neither MultiPoint nor MultiPolygon come
							// back null and are dropped.
							if (r != null)
								set.Append(r);
						}
					}
				}
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return set;
		}

		/// <summary>
		/// Converts a Envinsa IsoResult to a MXT IsoResult
		/// </summary>
		/// <param name="result">Envinsa IsoResult object</param>
		/// <returns>MXT IsoResult object</returns>
		internal IsoResult toMxtIsoResult(com.teltatro.miaware.clientsdk.services.route.IsoResult result)
		{
			IsoResult r = null;
			try 
			{
				com.teltatro.miaware.clientsdk.common.geometry.Geometry g = result.getGeometry();

				// Only MultiPoint and MultiPolygon geometries are converted, each keeping the
				// result's tag; any other type, or a null geometry, leaves r null.
				if (g is com.teltatro.miaware.clientsdk.common.geometry.MultiPoint)
					r = new IsoResult(result.Tag, CommonResponseReader.toMxtMultiPoint(g as com.teltatro.miaware.clientsdk.common.geometry.MultiPoint));
				else if (g is com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon)
					r = new IsoResult(result.Tag, CommonResponseReader.toMxtMultiPolygon(g as com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon));
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return r;
		}
	}
}
