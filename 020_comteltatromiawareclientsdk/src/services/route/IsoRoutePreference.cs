/*
 * Holds the settings for an iso-route request and converts them to and from the IsoPreferencesType
 * stub object. The stub constructor copies every field in, wrapping speed, distance, banding style
 * and result type in SDK types. toXLS first lets the base class fill its part of the stub, then
 * writes this class's fields. The two lookup pairs scan the override arrays for the first entry
 * that matches a road type and area type. Fields not set keep the defaults given below.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{

	public class IsoRoutePreference : AbstractRoutePreference
	{

		/// <summary>
		/// Null here means no value, and toXLS then leaves the matching stub field as it was.
		/// </summary>
		private Speed m_defaultAmbientSpeed = null;
		private Distance m_maxOffRoadDistance = null;
		private AmbientSpeedOverride[] m_ambientSpeedOverride = null;
		private PropagationFactorOverride[] m_propagationFactorOverride = null;
		private BandingStyle m_bandingStyle = BandingStyle.ENCOMPASSING;
		private double m_defaultPropagationFactor = 0.16;
		private bool m_majorRoadsOnly = false;
		private ResultType m_resultType = ResultType.GEOMETRY;
		private bool m_returnHoles = true;
		private bool m_returnIslands = true;
		private double m_simplificationFactor = 0.05;
		
		public IsoRoutePreference() {}
		
		/// <summary>
		/// With a null pref only the base constructor runs and every field keeps its default;
		/// ResultType's constructor throws if the stub value matches neither known result type.
		/// </summary>
		public IsoRoutePreference(IsoPreferencesType pref) : base(pref){
			if(pref != null) {
				this.ambientSpeedOverride = AmbientSpeedOverride.getAmbientSpeedOverrides(pref.AmbientSpeedOverride);
				this.bandingStyle = new BandingStyle(pref.BandingStyle);
				// Speed and distance are replaced only when present, so a missing stub value keeps
				// the null default rather than producing a wrapped null.
				if(pref.DefaultAmbientSpeed != null) {
					this.DefaultAmbientSpeed = new Speed(pref.DefaultAmbientSpeed);
				}
				this.DefaultPropagationFactor = pref.DefaultPropagationFactor;
				this.majorRoadsOnly = pref.majorRoadsOnly;
				if(pref.MaxOffRoadDistance != null) {
					this.MaxOffRoadDistance = new Distance(pref.MaxOffRoadDistance);
				}
				this.propagationFactorOverride = PropagationFactorOverride.getPropagationFactorOverrides(pref.PropagationFactorOverride);
				this.resultType = new ResultType(pref.resultType);
				this.returnHoles = pref.returnHoles;
				this.returnIslands = pref.returnIslands;
				this.simplificationFactor = pref.simplificationFactor;
			}
		}
		
		/// <summary>
		/// A null argument gets a fresh stub; the cast assumes base.toXLS hands back the same
		/// IsoPreferencesType it was given.
		/// </summary>
		internal IsoPreferencesType toXLS(IsoPreferencesType pref) {
			if(pref==null) {
				pref = new IsoPreferencesType();
			}
			pref = (IsoPreferencesType)base.toXLS(pref);
			// The array helpers turn a null or empty array into null, so an empty override list is
			// sent as null.
			pref.AmbientSpeedOverride = AmbientSpeedOverride.getAmbientSpeedOverrides(this.ambientSpeedOverride);
			if(this.bandingStyle != null) {
				pref.BandingStyle = this.bandingStyle.toXLS();
			}
			if(this.DefaultAmbientSpeed != null) {
				pref.DefaultAmbientSpeed = this.DefaultAmbientSpeed.toXLS();
			}
			pref.DefaultPropagationFactor = this.DefaultPropagationFactor;
			pref.majorRoadsOnly = this.majorRoadsOnly;
			if(this.MaxOffRoadDistance != null) {
				pref.MaxOffRoadDistance = this.MaxOffRoadDistance.toXLS();
			}
			pref.PropagationFactorOverride = PropagationFactorOverride.getPropagationFactorOverrides(this.propagationFactorOverride);
			if(this.resultType != null) {
				pref.resultType = this.resultType.toXLS();
			}
			pref.returnHoles = this.returnHoles;
			pref.returnIslands = this.returnIslands;
			pref.simplificationFactor = this.simplificationFactor;
			return pref;
		}
		
		public Speed DefaultAmbientSpeed {
			set {
				this.m_defaultAmbientSpeed = value;
			}
			get {
				return this.m_defaultAmbientSpeed;
			}
		}
		
		public Distance MaxOffRoadDistance {
			set {
				this.m_maxOffRoadDistance = value;
			}
			get {
				return this.m_maxOffRoadDistance;
			}
		}
		
		public AmbientSpeedOverride[] ambientSpeedOverride {
			set {
				this.m_ambientSpeedOverride = value;
			}
			get {
				return this.m_ambientSpeedOverride;
			}
		}
		
		public PropagationFactorOverride[] propagationFactorOverride {
			set {
				this.m_propagationFactorOverride = value;
			}
			get {
				return this.m_propagationFactorOverride;
			}
		}
		
		public BandingStyle bandingStyle {
			set {
				this.m_bandingStyle = value;
			}
			get {
				return this.m_bandingStyle;
			}
		}
		
		public double DefaultPropagationFactor {
			set {
				this.m_defaultPropagationFactor = value;
			}
			get {
				return this.m_defaultPropagationFactor;
			}
		}
		
		public bool majorRoadsOnly {
			set {
				this.m_majorRoadsOnly = value;
			}
			get {
				return this.m_majorRoadsOnly;
			}
		}
		
		public ResultType resultType {
			set {
				this.m_resultType = value;
			}
			get {
				return this.m_resultType;
			}
		}
		
		public bool returnHoles {
			set {
				this.m_returnHoles = value;
			}
			get {
				return this.m_returnHoles;
			}
		}
		
		public bool returnIslands {
			set {
				this.m_returnIslands = value;
			}
			get {
				return this.m_returnIslands;
			}
		}
		
		public double simplificationFactor {
			set {
				this.m_simplificationFactor = value;
			}
			get {
				return this.m_simplificationFactor;
			}
		}
		
		public Speed getAmbientSpeed(RoadType roadType) {
			return this.getAmbientSpeed(roadType, null);
		}	    
		
		/// <summary>
		/// Returns the first override speed whose road type equals roadType; if areaType is null or
		/// of type ALL, any area on the override is accepted, otherwise the override's area must
		/// equal it; returns null when nothing matches or roadType is null, and does not fall back
		/// to DefaultAmbientSpeed.
		/// </summary>
		public Speed getAmbientSpeed(RoadType roadType, AreaType areaType) {
			Speed ret = null;
			bool found = false;

			if(this.m_ambientSpeedOverride != null && roadType != null) {
				// The !found test stops at the first hit, so array order decides precedence: with
				// [(MAIN, ALL-area, 50), (MAIN, urban, 30)], a query for MAIN with no area gets
				// 50.
				for(int i = 0; i < this.m_ambientSpeedOverride.Length && !found; i++) {
					if(this.m_ambientSpeedOverride[i] != null) {
						RoadType oRoadTypes = this.m_ambientSpeedOverride[i].roadType;
						AreaType oAreaTypes = this.m_ambientSpeedOverride[i].areaType;
						Speed oSpeed = this.m_ambientSpeedOverride[i].Speed;
						
						if(oRoadTypes != null && oRoadTypes.Equals(roadType)) {
							if(oAreaTypes != null && oAreaTypes.Equals(areaType)) {
								ret = oSpeed;
								found = true;
							} 
							else if (!(areaType != null && areaType.Type != AreaType.ALL)) {
								ret = oSpeed;
								found = true;
							}								
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Passing null as the area means the first override for the road type wins, whatever its
		/// own area.
		/// </summary>
		public double getPropagationFactor(RoadType roadType) {
			return this.getPropagationFactor(roadType, null);
		}
		
		/// <summary>
		/// Same matching as getAmbientSpeed, but a miss returns 0 rather than
		/// DefaultPropagationFactor, so a caller cannot tell a miss from an override whose value is
		/// 0.
		/// </summary>
		public double getPropagationFactor(RoadType roadType, AreaType areaType) {
			double ret = 0;
			bool found = false;

			if(this.m_propagationFactorOverride != null && roadType != null) {
				for(int i = 0; i < this.m_propagationFactorOverride.Length && !found; i++) {
					if(this.m_propagationFactorOverride[i] != null) {
						RoadType oRoadTypes = this.m_propagationFactorOverride[i].roadType;
						AreaType oAreaTypes = this.m_propagationFactorOverride[i].areaType;
						double oValue = this.m_propagationFactorOverride[i].Value;
						
						if(oRoadTypes != null && oRoadTypes.Equals(roadType)) {
							if(oAreaTypes != null && oAreaTypes.Equals(areaType)) {
								ret = oValue;
								found = true;
							}
							else if (!(areaType != null && areaType.Type != AreaType.ALL)) {
								ret = oValue;
								found = true;
							}									
						}
					}
				}
			}

			return ret;
		}
	}
}
