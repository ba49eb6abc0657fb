/*
 * Describes a nearest-feature search: a geometry, a distance or a list of distances with a unit,
 * and a maximum candidate count. toXLS packs these into a LayerPropertySetType whose single
 * geometry property holds the geometry and whose name/value properties hold the numeric settings.
 */
using System;
using com.teltatro.miaware.clientsdk.services.presentation;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.common;
using Geometry = com.teltatro.miaware.clientsdk.common.geometry.Geometry;
using com.teltatro.miaware.clientsdk.stub;
using Convert= System.Convert;
using com.teltatro.miaware.clientsdk.uom;



namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Summary description for NearestFilter.
	/// </summary>
	[Serializable]
	public class NearestFilter: SpatialFilter
	{
		private string m_FilterName;
		private Geometry m_filterGeometry;
		private double m_distanceValue;
		/// <summary>
		/// Used only when DistanceValue is not positive; the values are sent as one comma-separated
		/// string.
		/// </summary>
		private double[] m_distanceValues;
		private int m_maxCandidates;
		private DistanceUnit m_distanceUnit;
		public NearestFilter( string filterName, Geometry geometry, double distanceValue, DistanceUnit distanceUnit, int maxCandidates)
		{
			this.FilterName = filterName;
			this.FilterGeometry = geometry;
			this.DistanceValue = distanceValue;
			this.DistanceUnit = distanceUnit;
			this.MaxCandidates = maxCandidates;
		}

		public string FilterName
		{
			get{return this.m_FilterName;}
			set{this.m_FilterName=value;}
		}
		public Geometry FilterGeometry
		{
			get{return this.m_filterGeometry;}
			set{this.m_filterGeometry=value;}
		}
		public double DistanceValue
		{
			get{return this.m_distanceValue;}
			set{this.m_distanceValue = value;}
		}
		public double[] DistanceValues
		{ get { return m_distanceValues; } set { m_distanceValues = value; } }
		
			
		public int MaxCandidates
		{
			get{return this.m_maxCandidates;}
			set{this.m_maxCandidates=value;}
		}
		
		public DistanceUnit DistanceUnit
		{
			get{return this.m_distanceUnit;}
			set{this.m_distanceUnit=value;}
		}
		public LayerPropertySetType toXLS()
		{
			LayerPropertySetType lps=new LayerPropertySetType();
			GeometryPropertyType[] gps=new GeometryPropertyType[1];
			gps[0] = new GeometryPropertyType();
			try{
				gps[0].name = "Geometry";
				// Types are matched exactly through GetType, so only Envelope, LineString,
				// MultiPolygon, Point and Polygon themselves are accepted. A subclass of one of
				// them falls through to the unsupported case.
				if(typeof(Envelope).Equals(FilterGeometry.GetType())){
					EnvelopeType env= ((Envelope)FilterGeometry).toXLS();
					gps[0].Envelope = env;
				}
				else if(typeof(LineString).Equals(FilterGeometry.GetType())){
					LineStringType linetype= ((LineString)FilterGeometry).toXLS();
					gps[0].LineString = linetype;
				}
				else if(typeof(MultiPolygon).Equals(FilterGeometry.GetType())){
					MultiPolygonType multipolygon= ((MultiPolygon)FilterGeometry).toXLS();
					gps[0].MultiPolygon = multipolygon;
				}
				else if(typeof(Point).Equals(FilterGeometry.GetType())){
					PointType point=((Point)FilterGeometry).toXLS();
					gps[0].Point = point;
				}
				else if(typeof(Polygon).Equals(FilterGeometry.GetType())){
					PolygonType polytype=((Polygon)FilterGeometry).toXLS();
					gps[0].Polygon =polytype;
				}
				else
					throw new miAwareException("Unsupported Geometry ");
		

			}
			catch( Exception e ) {
				// Any failure in the geometry conversion is rewrapped as a miAwareException with
				// the same message. This includes a null FilterGeometry and the
				// unsupported-geometry exception thrown above.
				throw new miAwareException(e.Message,e);
			}
			System.Collections.ArrayList description=new System.Collections.ArrayList();
			// A positive DistanceValue takes precedence and DistanceValues is then ignored. Both
			// go out under the same property name, formatted with the invariant culture so the
			// decimal separator is a dot.
			if (DistanceValue>0)
			{
				LayerPropertyType lpt=new LayerPropertyType();
				lpt.name="DistanceValue";
				lpt.Value=DistanceValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
				description.Add(lpt);
			}
			else if( ( DistanceValues != null ) && ( DistanceValues.Length > 0 ) )
			{
				LayerPropertyType lpt = new LayerPropertyType();
				lpt.name = "DistanceValue";
				string sValues = null;
				for ( int i = 0; i < DistanceValues.Length; i ++ )
				{
					// Joins the values, e.g. {1.5, 2} gives "1.5,2".
					if ( i == 0 )
						sValues = DistanceValues[i].ToString( System.Globalization.CultureInfo.InvariantCulture );
					else
						sValues += "," + DistanceValues[i].ToString( System.Globalization.CultureInfo.InvariantCulture );
				}
				lpt.Value = sValues;
				description.Add(lpt);
			}
		
			if (DistanceUnit!=null)
			{
				LayerPropertyType lpt=new LayerPropertyType();
				lpt.name="DistanceUnit";
				lpt.Value=DistanceUnit.Value;
				description.Add(lpt);
			}
			// A zero or negative MaxCandidates leaves the count out of the request.
			if (this.MaxCandidates>0)
			{
				LayerPropertyType lpt=new LayerPropertyType();
				lpt.name="MaxCandidate";
				lpt.Value=MaxCandidates.ToString();
				description.Add(lpt);
			}
		
			// Property stays unset when none of the optional settings applied, while the name and
			// the geometry property are set in every case that reaches here.
			if(description.Count>0)
				lps.Property=(LayerPropertyType[])(description.ToArray(typeof(LayerPropertyType)));
			lps.name=FilterName;
			lps.GeometryProperty=gps;
			return lps;
		}
	}
}
