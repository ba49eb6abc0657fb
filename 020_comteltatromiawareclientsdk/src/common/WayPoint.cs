using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common.geometry;

namespace com.teltatro.miaware.clientsdk.common
{
	/// <summary>
	/// A waypoint of a route. It holds a location (address, point of interest or position),
	/// whether the route stops there, the stop time and the geocode match code of the location.
	/// </summary>
	public class WayPoint
	{
		private bool stop;
		private int stopTime = 0;
		private Location location = null;
		private GeocodingQOS geocodeMatchCode = null;
		
		public WayPoint()
		{
		}

		public WayPoint(Position pos)
		{
			this.Location = pos;
		}

		/// <summary>
		/// The point's SrsName is always set to "EPSG:4326", while the given srs goes only to the
		/// DirectPosition.
		/// </summary>
		public WayPoint(double x, double y, string srs)
		{
			Position p = new Position();
			com.teltatro.miaware.clientsdk.common.geometry.Point xp = new com.teltatro.miaware.clientsdk.common.geometry.Point();
			DirectPosition dp = new DirectPosition(x,y,srs);
			xp.SrsName = "EPSG:4326";
			xp.DirectPosition = dp;
			p.Point = xp;
			this.Location = p;
		}

		/// <summary>
		/// Constructor to set the address of the wayPoint.
		/// </summary>
		/// <param name="addr"> this represents an address that will
		/// be used when directions are returned to and from the waypoint. </param>
		
		public WayPoint(Address addr)
		{
			this.Location = addr;
		}
		
		/// <summary>
		/// Constructor to set the Point Of Interest of the wayPoint.
		/// </summary>
		/// <param name="poi"> this represents a Point Of Interest that will
		/// be used when directions are returned to and from the waypoint. </param>
		public WayPoint(PointOfInterest poi)
		{
			this.Location = poi;
		}

		/// <summary>
		/// get and sets the amout of time the route will stop at the waypoint.
		/// </summary>	
		public virtual int StopTime
		{
			get{return stopTime;}
			set{stopTime = value;}
		}

		/// <summary>
		/// get and sets the location of the waypoint.
		/// </summary>	
		public virtual Location Location
		{
			get{return location;}
			set{location = value;}
		}

		/// <summary>
		/// get and sets the geocode match code of the waypoint.
		/// </summary>	
		public virtual GeocodingQOS GeocodeMatchCode
		{
			get{return geocodeMatchCode;}
			set{geocodeMatchCode = value;}
		}

		/// <summary>
		/// get and sets the stop value of the waypoint: true if the route stops at the
		/// waypoint, false if it passes through it.
		/// </summary>	
		public virtual bool Stop
		{
			get{return stop;}
			set{stop = value;}
		}

		/// <summary>
		/// Constructor to set the location of the wayPoint.
		/// </summary>
		/// <param name="location"> this represents an address or POI which will
		/// be used when directions are returned to and from the waypoint. </param>
		public WayPoint(Location location)
		{
			this.Location = location;
		}

		public WayPoint(WayPointType xlsWayPoint)
		{
			init(xlsWayPoint);
		}

		/// <summary>
		/// Returns a wayPoint Object created from an XSD-generated stub WayPoint element.
		/// </summary>
		
		public static WayPoint newInstance(WayPointType xlsWayPoint)
		{
			return new WayPoint(xlsWayPoint);
		}

		/// <summary>
		/// A null stub leaves the waypoint empty; StopTime is never read here and keeps its default
		/// of 0.
		/// </summary>
		private void init(WayPointType xlsWayPoint)
		{
			if (xlsWayPoint != null)
			{
				AbstractLocationType xlsLoc = xlsWayPoint._Location;
				Location loc = null;
				if (xlsLoc != null)
				{
					// A location of any other stub type leaves Location null.
					if (xlsLoc is AddressType)
					{
						loc = new Address((AddressType)xlsLoc);
					}
					else if (xlsLoc is PointOfInterestType)
					{
						loc = new PointOfInterest((PointOfInterestType)xlsLoc);
					}
					else if (xlsLoc is PositionType)
					{
						loc = new Position((PositionType)xlsLoc);
					}
					this.Location = loc;
				}
				if (xlsWayPoint.GeocodeMatchCode != null)
				{
					GeocodeMatchCode = new GeocodingQOS(xlsWayPoint.GeocodeMatchCode);
				}
				this.Stop = xlsWayPoint.stop;
			}
		}

		public virtual WayPointType toXLS()
		{
			WayPointType wpt = null;
			// The extended stub type is used only for a nonzero stop time, so a zero stop time is
			// never sent.
			if (this.StopTime != 0)
			{
				wpt = new WayPointTypeEx();
				((WayPointTypeEx)wpt).stopTime = this.StopTime;
			}
			else
				wpt = new WayPointType();

			if (this.Location != null)
			{
				AbstractLocationType loc = null;
				// A Location of any other subclass is sent as a null location.
				if (this.Location is PointOfInterest)
				{
					loc = ((PointOfInterest)this.Location).toXLS();
				}
				else if (this.Location is Position)
				{
					loc = ((Position)this.Location).toXLS();
				}
				else if (this.Location is Address)
				{
					loc = ((Address)this.Location).toXLS();
				}
				wpt._Location = loc;
			}

			if (this.GeocodeMatchCode != null)
			{
				wpt.GeocodeMatchCode = GeocodeMatchCode.toXLS();
			}

			// stop is set only when true; false is left at the stub's default.
			if (this.Stop)
			{
				wpt.stop = this.Stop;
			}
			return wpt;
		}
	}
}
