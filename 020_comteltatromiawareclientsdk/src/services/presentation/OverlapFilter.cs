/*
 * Turns a named filter geometry into a LayerPropertySetType stub for spatial filtering. The
 * constructor stores the name and the geometry through their properties. toXLS builds one
 * GeometryPropertyType called "Geometry" and sets the stub field that matches the geometry's exact
 * runtime type: Envelope, LineString, MultiPolygon, Point or Polygon. It then attaches that
 * property under the filter name. Any other geometry type, and any exception raised while
 * converting, reaches the caller as a miAwareException.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using System;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> 
	/// OveralpFilter class defines a filter that has a method to convert itself to eNvision stubs for the PortrayMapRequest
	/// Used in Spatial Filtering
	/// </summary>
	public class OverlapFilter : SpatialFilter
	{
		/// <summary> 
		/// constructor : create object (FilterName is null , so FilterName can be set after that )
		/// </summary>
		
		private System.String m_FilterName;
		
		private com.teltatro.miaware.clientsdk.common.geometry.Geometry m_filterGeometry;
		public OverlapFilter(System.String filterName, com.teltatro.miaware.clientsdk.common.geometry.Geometry geometry)
		{
			FilterName = filterName;
			FilterGeometry = geometry;
		}
		
		/// <summary> 
		/// method: to set FilterName
		/// </summary>
		
		public System.String FilterName
		{
			set
			{
				this.m_FilterName = value;
			}
			
			get
			{
				return this.m_FilterName;
			}
		}
		
		/// <summary> 
		/// method: to set FilterGeometry (Geometry constant define in the class Geometry)
		/// </summary>
		
		public com.teltatro.miaware.clientsdk.common.geometry.Geometry FilterGeometry
		{
			set
			{
				this.m_filterGeometry = value;
			}
			
			get
			{
				return this.m_filterGeometry;
			}
		}


		/// <returns>
		/// A stub representation.
		/// </returns>

		public com.teltatro.miaware.clientsdk.stub.LayerPropertySetType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.LayerPropertySetType layerPropertySetType = new com.teltatro.miaware.clientsdk.stub.LayerPropertySetType();
			// The array always has exactly one element, and toXLS fills only one of that element's
			// geometry fields.
			com.teltatro.miaware.clientsdk.stub.GeometryPropertyType[] geometryPropertyTypes = new com.teltatro.miaware.clientsdk.stub.GeometryPropertyType[1];
			geometryPropertyTypes[0] = new com.teltatro.miaware.clientsdk.stub.GeometryPropertyType();
			try 
			{
				geometryPropertyTypes[0].name = "Geometry";

				// The check compares exact runtime types rather than using is/as, so a subclass of
				// any listed geometry falls through to the unsupported branch. A null
				// FilterGeometry makes GetType throw a NullReferenceException, which the catch
				// below rewraps.
				if(typeof(com.teltatro.miaware.clientsdk.common.geometry.Envelope).Equals(FilterGeometry.GetType()))
				{
					com.teltatro.miaware.clientsdk.stub.EnvelopeType envelopeType = ((com.teltatro.miaware.clientsdk.common.geometry.Envelope) FilterGeometry).toXLS();
					geometryPropertyTypes[0].Envelope = envelopeType;
				}
				else if(typeof(com.teltatro.miaware.clientsdk.common.geometry.LineString).Equals(FilterGeometry.GetType()))
				{
					com.teltatro.miaware.clientsdk.stub.LineStringType lineStringType = ((com.teltatro.miaware.clientsdk.common.geometry.LineString) FilterGeometry).toXLS();
					geometryPropertyTypes[0].LineString = lineStringType;
				}
				else if(typeof(com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon).Equals(FilterGeometry.GetType()))
				{
					com.teltatro.miaware.clientsdk.stub.MultiPolygonType multiPolygonType = ((com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon) FilterGeometry).toXLS();
					geometryPropertyTypes[0].MultiPolygon = multiPolygonType;
				}
				else if(typeof(com.teltatro.miaware.clientsdk.common.geometry.Point).Equals(FilterGeometry.GetType()))
				{
					com.teltatro.miaware.clientsdk.stub.PointType pointType = ((com.teltatro.miaware.clientsdk.common.geometry.Point) FilterGeometry).toXLS();
					geometryPropertyTypes[0].Point = pointType;
				}
				else if(typeof(com.teltatro.miaware.clientsdk.common.geometry.Polygon).Equals(FilterGeometry.GetType()))
				{
					com.teltatro.miaware.clientsdk.stub.PolygonType polygonType = ((com.teltatro.miaware.clientsdk.common.geometry.Polygon) FilterGeometry).toXLS();
					geometryPropertyTypes[0].Polygon = polygonType;
				}
				else
				{
					// This throw is inside the try, so the catch below also catches it and wraps
					// it again. The caller gets a miAwareException whose inner exception is this
					// one, with the same message.
					throw new com.teltatro.miaware.clientsdk.common.miAwareException("Unsupported Geometry ");
				}
			}
			catch (System.Exception e)
			{
				// Every failure in the conversion, including failures inside the geometry's own
				// toXLS, leaves as a miAwareException that keeps the original message and sets the
				// original exception as the inner exception.
				throw new com.teltatro.miaware.clientsdk.common.miAwareException(e.Message, e);
			}
			
			// The name is copied as it stands, null included. Only the geometry step can make this
			// method fail.
			layerPropertySetType.name = this.FilterName;
			layerPropertySetType.GeometryProperty = geometryPropertyTypes;
			return layerPropertySetType;
		}
	}
}
