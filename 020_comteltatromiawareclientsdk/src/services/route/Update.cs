/*
 * Builds the speed updates a route request can carry, each tied to one point location: an absolute
 * speed, a relative speed or a percentage. Each concrete class is built from a location and value
 * or from its stub type. Its toXLS creates the stub, lets the abstract middle class write the
 * value, then adds the location. getUpdates converts a whole array through the virtual toXLS.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public abstract class Update
	{

		#region Constructors

		public Update() {
		}
		#endregion

		/// <summary>
		/// Null or empty input gives null; a null entry leaves a null slot at the same index, so
		/// array length is kept.
		/// </summary>
		public static AbstractUpdateType[] getUpdates(Update[] updates) {
			AbstractUpdateType[] xlsUpdates = null;
			if(updates != null && updates.Length>0) {
				xlsUpdates = new AbstractUpdateType[updates.Length];
				for(int i=0;i<updates.Length;i++) {
					if(updates[i]!=null) {
						xlsUpdates[i] = updates[i].toXLS();
					}
				}
			}
			return xlsUpdates;
		}

		public abstract AbstractUpdateType toXLS();
	}

	public abstract class SpeedPercentageUpdate : Update {
		/// <summary>
		/// Zero doubles as not set, since toXLS writes no percentage when it is 0.
		/// </summary>
		private int m_percentage =0;

		public int Percentage {
			set {
				this.m_percentage = value;
			}
			get {
				return this.m_percentage;
			}
		}

		/// <summary>
		/// The percentage is sent as a decimal string, 25 becoming "25"; 0 is left out entirely.
		/// </summary>
		protected SpeedUpdatePercentageType toXLS(SpeedUpdatePercentageType su) {
			if(su != null) {
				if(Percentage != 0) {
					su.Percentage = System.Convert.ToString(Percentage);
				}
			}
			return su;
		}
	}

	public class PointSpeedPercentageUpdate : SpeedPercentageUpdate {

		private Location m_location = null;

		#region Constructors
		public PointSpeedPercentageUpdate() {
		}
		
		/// <summary>
		/// The percentage is not range-checked, so negative or large values pass through unchanged.
		/// </summary>
		public PointSpeedPercentageUpdate(Location location, int percentage) {
			if(location != null) {
				this.m_location = location;
				this.Percentage = percentage;
			} 
			else {
				throw new Exception("Location can not be null!");
			}
		}

		/// <summary>
		/// The location is rebuilt by checking the stub's concrete type, and anything else throws;
		/// int.Parse throws on a percentage string that is not a whole number.
		/// </summary>
		public PointSpeedPercentageUpdate(PointSpeedPercentageUpdateType psu) {
			if(psu != null) {
				AbstractLocationType location = psu._Location;
				if(location is PointOfInterestType) {
					m_location = new PointOfInterest((PointOfInterestType)location);
				}
				else if(location is AddressType) {
					m_location = new Address((AddressType)location);
				}
				else if(location is PositionType) {
					m_location = new Position((PositionType)location);
				}
				else {
					throw new Exception("Unknown PointSpeedPercentageUpdateType!");
				}
				if(psu.Percentage!=null) {
					this.Percentage = int.Parse(psu.Percentage);
				}
				else {
					throw new Exception("Pecentage can not be null!");
				}
			}
			else {
				throw new Exception("PointSpeedPercentageUpdateType can not be null!");
			}
		}
		#endregion

		public Location _Location {
			set {
				this.m_location = value;
			}
			get {
				return this.m_location;
			}
		}

		/// <summary>
		/// The cast holds because the protected overload returns the same object it was given; the
		/// no-argument constructor leaves the location null, and then no location is written.
		/// </summary>
		public override AbstractUpdateType toXLS() {

			PointSpeedPercentageUpdateType xlsUpdate = new PointSpeedPercentageUpdateType();
			xlsUpdate = (PointSpeedPercentageUpdateType)toXLS(xlsUpdate);

			Location location = _Location;

			if (location != null) {
				xlsUpdate._Location = location.toXLS();
			}
			
			return xlsUpdate;
		}
	}

	public abstract class SpeedRelativeUpdate : Update {
	
		private Speed m_speed = null;

		public Speed Speed {
			set {
				this.m_speed = value;
			}
			get {
				return this.m_speed;
			}
		}

		/// <summary>
		/// A null speed is left out of the stub rather than sent as null.
		/// </summary>
		protected SpeedUpdateRelativeType toXLS(SpeedUpdateRelativeType su) {
			if(su!=null) {
				if(Speed != null) {
					su.Speed = Speed.toXLS();
				}
			}
			return su;
		}
	}

	public class PointSpeedRelativeUpdate : SpeedRelativeUpdate {

		private Location m_location = null;

		#region Constructors
		public PointSpeedRelativeUpdate() {
		}
		
		/// <summary>
		/// Only the location is checked, so speed may be null here, although the stub constructor
		/// throws when its speed is missing.
		/// </summary>
		public PointSpeedRelativeUpdate(Location location, Speed speed) {
			if(location != null) {
				this.m_location = location;
				this.Speed = speed;
			} 
			else {
				throw new Exception("Location can not be null!");
			}
		}

		/// <summary>
		/// Same location dispatch as the percentage update, but a missing speed throws.
		/// </summary>
		public PointSpeedRelativeUpdate(PointSpeedUpdateRelativeType psu) {
			if(psu != null) {
				AbstractLocationType location = psu._Location;
				if(location is PointOfInterestType) {
					m_location = new PointOfInterest((PointOfInterestType)location);
				}
				else if(location is AddressType) {
					m_location = new Address((AddressType)location);
				}
				else if(location is PositionType) {
					m_location = new Position((PositionType)location);
				}
				else {
					throw new Exception("Unknown location");
				}
				if(psu.Speed != null) {
					this.Speed = new Speed(psu.Speed);
				}
				else {
					throw new Exception("Speed is null!");
				}
			}
			else {
				throw new Exception("PointSpeedUpdateRelativeType is null");
			}
		}
		#endregion

		public Location _Location {
			set {
				this.m_location = value;
			}
			get {
				return this.m_location;
			}
		}

		public override AbstractUpdateType toXLS() {

			PointSpeedUpdateRelativeType xlsUpdate = new PointSpeedUpdateRelativeType();
			xlsUpdate = (PointSpeedUpdateRelativeType)toXLS(xlsUpdate);

			Location location = _Location;

			if (location != null) {
				xlsUpdate._Location = location.toXLS();
			}
			
			return xlsUpdate;
		}
	}

	public abstract class SpeedUpdate : Update {

		private Speed m_speed = null;

		public Speed Speed {
			set {
				this.m_speed = value;
			}
			get {
				return this.m_speed;
			}
		}

		/// <summary>
		/// As with the relative update, the speed is written only when set.
		/// </summary>
		protected SpeedUpdateType toXLS(SpeedUpdateType su) {
			if(su != null) {
				if(Speed != null) {
					su.Speed = Speed.toXLS();
				}
			}
			return su;
		}
	}

	public class PointSpeedUpdate : SpeedUpdate {

		private Location m_location = null;

		#region Constructors
		public PointSpeedUpdate() {
		}
		
		public PointSpeedUpdate(Location location, Speed speed) {
			if(location != null) {
				this.m_location = location;
				this.Speed = speed;
			} 
			else {
				throw new Exception("Location can not be null!");
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly can build a PointSpeedUpdate from its stub; its
		/// location and speed rules match the relative update's.
		/// </summary>
		internal PointSpeedUpdate(PointSpeedUpdateType psu) {
			if(psu != null) {
				AbstractLocationType location = psu._Location;
				if(location is PointOfInterestType) {
					m_location = new PointOfInterest((PointOfInterestType)location);
				}
				else if(location is AddressType) {
					m_location = new Address((AddressType)location);
				}
				else if(location is PositionType) {
					m_location = new Position((PositionType)location);
				}
				else {
					throw new Exception("Unknow PointSpeedUpdateType");
				}
				if(psu.Speed != null) {
					this.Speed = new Speed(psu.Speed);
				}
				else {
					throw new Exception("Speed can not be null!");
				}
			}
			else {
				throw new Exception("PointSpeedUpdateType can not be null!");
			}
		}
		#endregion

		public Location _Location {
			set {
				this.m_location = value;
			}
			get {
				return this.m_location;
			}
		}

		/// <summary>
		/// Creates the stub, has SpeedUpdate write the speed, then adds the location if one is set.
		/// </summary>
		public override AbstractUpdateType toXLS() {

			PointSpeedUpdateType xlsUpdate = new PointSpeedUpdateType();
			xlsUpdate = (PointSpeedUpdateType)toXLS(xlsUpdate);

			Location location = _Location;

			if (location != null) {
				xlsUpdate._Location = location.toXLS();
			}
			
			return xlsUpdate;
		}
	}
}
