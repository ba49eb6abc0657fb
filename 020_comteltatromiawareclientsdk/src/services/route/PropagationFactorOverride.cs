/*
 * Pairs a road type and an optional area type with a propagation factor, converts one override to
 * and from its stub type, and offers static helpers that convert whole arrays in either direction.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public class PropagationFactorOverride
	{
		private double m_factor = 0;
		private RoadType m_roadType = null;
		private AreaType m_areaType = null;
		/// <summary>
		/// Skips init, so an instance built this way has a null road type, which
		/// getPropagationFactor then never matches.
		/// </summary>
		public PropagationFactorOverride() {
		}

		public PropagationFactorOverride(RoadType roadType,
                                  AreaType areaType,
                                  double factor) {
			init(roadType, areaType, factor);
		}

		/// <summary>
		/// Only the road type is required; a null area type is allowed.
		/// </summary>
		private void init(RoadType roadType, AreaType areaType, double factor) {
			if(roadType == null) {
				throw new System.Exception("RoadType can not be null!");
			} 
			this.m_factor = factor;
			this.m_roadType = roadType;
			this.m_areaType = areaType;
		}

		public PropagationFactorOverride(RoadType roadType, double factor) :
			this(roadType, null, factor) {
		} 

		/// <summary>
		/// The area type is always wrapped, so an override read from a stub never has a null
		/// areaType reference.
		/// </summary>
		public PropagationFactorOverride(PropagationFactorOverrideType aso) {
			if(aso != null) {
				RoadType roadType = null;
				roadType = new RoadType(aso.roadType);
				AreaType areaType = null;
				areaType = new AreaType(aso.areaType);
				double factor = aso.Value;
				init(roadType, areaType, factor);
			}
			else {
				throw new System.Exception("PropagationFactorOverrideType can not be null!");
			}
		}

		/// <summary>
		/// Null road or area types are left unset in the stub; the factor is always written.
		/// </summary>
		public PropagationFactorOverrideType toXLS() {
			PropagationFactorOverrideType propoflowpropertyoverrideType = new PropagationFactorOverrideType();
			if(this.roadType != null) {
				propoflowpropertyoverrideType.roadType = this.roadType.toXLS();
			}
			if(this.areaType != null) {
				propoflowpropertyoverrideType.areaType = this.areaType.toXLS();
			}
			propoflowpropertyoverrideType.Value = this.m_factor;
			return propoflowpropertyoverrideType;
		}
		
		/// <summary>
		/// The setters bypass init's check and can set a null road type.
		/// </summary>
		public RoadType roadType {
			set {
				this.m_roadType = value;
			}
			
			get {
				return this.m_roadType;
			}
		}
		
		public AreaType areaType {
			set {
				this.m_areaType = value;
			}
			
			get {
				return this.m_areaType;
			}
		}
		
		public double Value {
			set {
				this.m_factor = value;
			}
			get {
				return this.m_factor;
			}
		}                     
                      
		
		/// <summary>
		/// A null or empty input gives null; otherwise the result has the same length and null
		/// entries stay null at their index, so [a, null, b] becomes [A, null, B].
		/// </summary>
		public static PropagationFactorOverride[] getPropagationFactorOverrides(PropagationFactorOverrideType[] asos) {
			PropagationFactorOverride[] ret = null;
			if(asos != null && asos.Length>0) {
				ret = new PropagationFactorOverride[asos.Length];
				for(int i=0;i<asos.Length;i++) {
					if(asos[i] != null) {
						ret[i] = new PropagationFactorOverride(asos[i]);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Same shape rules as the reverse helper: null or empty in gives null out, and null slots
		/// are kept.
		/// </summary>
		public static PropagationFactorOverrideType[] getPropagationFactorOverrides(PropagationFactorOverride[] asos) {
			PropagationFactorOverrideType[] ret = null;
			if(asos != null && asos.Length>0) {
				ret = new PropagationFactorOverrideType[asos.Length];
				for(int i=0;i<asos.Length;i++) {
					if(asos[i] != null) {
						ret[i] = asos[i].toXLS();
					}
				}
			}
			return ret;
		}

	}
}
