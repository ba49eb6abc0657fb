/*
 * Turns the Envinsa matrix route response into an MXT MatrixRouteResponse. The reader keeps state:
 * MatrixRows and MatrixColumns set the matrix size used by Read. Read stores the response's
 * distance and time units in fields before it converts the cells, because toMxtMatrixRouteCost
 * reads those fields. The flat list of route costs is laid out row by row into the matrix, and
 * values stay on the instance until they are set again.
 */
namespace TeltaTro.Routing.Translate
{
	using System;
	using System.Resources;
	using System.Reflection;

	/// <summary>
	/// Converts envinsa response objects to MXT objects
	/// </summary>
	internal class EnvinsaMatrixResponseReader
	{
		private TimeUnit _timeUnit;
		private TeltaTro.Geometry.DistanceUnit _distanceUnit;

		/// <summary>
		/// Matrix dimensions; they are written only through the properties below and read when the
		/// cost matrix is built.
		/// </summary>
		private int	_rows;
		private int	_cols;

		internal EnvinsaMatrixResponseReader() {}

		internal int MatrixRows
		{
			set{ _rows = value;}
		}

		internal int MatrixColumns
		{
			set{ _cols = value;}
		}

		/// <summary>
		/// Converts the response to a MXT MatrixRouteResponse object.
		/// </summary>
		/// <param name="drr">Envinsa DetermineRouteMatrixResponse</param>
		/// <returns>MXT MatrixRouteResponse object</returns>
		internal MatrixRouteResponse Read(com.teltatro.miaware.clientsdk.services.route.DetermineRouteMatrixResponse drr)
		{
			MatrixRouteResponse response = null;
			try 
			{
				// The units must be stored before the matrix is converted, since every cell reads
				// them.
				_distanceUnit = CommonResponseReader.toMxtDistanceUnit(drr.DistanceUnit);
				_timeUnit = CommonResponseReader.toMxtTimeUnit(drr.TimeUnit);

				response = new MatrixRouteResponse(toMxtMatrixRouteCostMatrix(drr.RouteMatrix));
				response.SetDistanceUnit(_distanceUnit);
				response.SetTimeUnit(_timeUnit);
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

		internal MatrixRouteCostMatrix toMxtMatrixRouteCostMatrix(com.teltatro.miaware.clientsdk.services.route.RouteMatrix [] list)
		{
			MatrixRouteCostMatrix matrix = null;
			try 
			{
				// The matrix size comes from the fields set through the properties, not from the
				// length of the list.
				matrix = new MatrixRouteCostMatrix(_rows, _cols);

				int row = 0;
				int col = 0;

				// A null or empty list returns the matrix sized _rows by _cols with no costs set.
				if (list == null || list.Length==0)
					return matrix;
				else 
				{
					foreach(com.teltatro.miaware.clientsdk.services.route.RouteMatrix rm in list) 
					{
						MatrixRouteCost c = toMxtMatrixRouteCost(rm);
						// Cells fill row by row: with _cols = 3, the fourth entry goes to row 1,
						// column 0, after col reaches 3 and wraps to 0.
						matrix.SetCost(row, col++, c);
						if (col >= _cols) 
						{
							row++;
							col = 0;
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
			return matrix;
		}

		internal MatrixRouteCost toMxtMatrixRouteCost(com.teltatro.miaware.clientsdk.services.route.RouteMatrix routeMatrix)
		{
			MatrixRouteCost r = null;
			try 
			{
				r = new MatrixRouteCost();
				// Only the numeric distance is taken from the cell; its unit is the response-level
				// _distanceUnit stored by Read.
				TeltaTro.Geometry.Distance distance = new TeltaTro.Geometry.Distance(routeMatrix.Distance.Value, _distanceUnit);
				// The time is converted to a TimeSpan using the response-level time unit.
				TimeSpan time = Routing.Xml.CommonXMLReader.TimeValueToTimeSpan(routeMatrix.Time, _timeUnit);
				r.SetDistance(distance);
				r.SetTime(time);
				// The cell's validity flag is copied unchanged.
				r.SetValid(routeMatrix.Valid);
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
