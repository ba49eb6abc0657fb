/*
 * Pairs a road type and an optional area type with a preference used when building a route. It
 * maps single values and whole arrays between this class and the TravelPreferencesType stub. Both
 * non-default constructors go through init, which holds the validation rules.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public class TravelPreference
	{
		private RoadType m_roadType = null;
		private AreaType m_areaType = null;
		private Preference m_pref = null;

		public TravelPreference()
		{ }

		public TravelPreference(RoadType roadType, Preference pref) : this(roadType, null, pref)
		{}

		public TravelPreference(RoadType roadType, AreaType areaType, Preference pref)
		{
			init(roadType, areaType, pref);
		}

		/// <summary>
		/// The road type is checked before the preference, so when both are null the road type
		/// message is thrown. Fields are assigned only after both checks pass.
		/// </summary>
		private void init(RoadType roadType, AreaType areaType, Preference pref)
		{
			if ( roadType == null )
			{
				throw new Exception("RoadType can not be null!");
			}
			else if (pref == null)
			{
				throw new Exception("Preference can not be null!");
			}
			m_roadType = roadType;
			m_areaType = areaType;
			m_pref = pref;
		}

		/// <summary>
		/// Each stub field is wrapped in a new object before init runs.
		/// </summary>
		public TravelPreference(TravelPreferencesType tp)
		{
			if (tp != null)
			{
				RoadType roadType = null;
				roadType = new RoadType(tp.roadType);
				AreaType areaType = null;
				areaType = new AreaType(tp.areaType);
				Preference pref = null;
				pref = new Preference(tp.preference);
				init(roadType, areaType, pref);
			}
			else
			{
				throw new Exception("TravelPreferencesType can not be null!");
			}
		}

		/// <summary>
		/// Null members are skipped, which leaves the matching stub field unset.
		/// </summary>
		public TravelPreferencesType toXLS()
		{
			TravelPreferencesType tp = new TravelPreferencesType();
			if (roadType != null)
			{
				tp.roadType = roadType.toXLS();
			}

			if (areaType != null)
			{
				tp.areaType = areaType.toXLS();
			}

			if (preference != null)
			{
				tp.preference = preference.toXLS();
			}

			return tp;
		}
		
		public RoadType roadType
		{
			get { return m_roadType; }
			set { m_roadType = value; }
		}

		public AreaType areaType
		{
			get { return m_areaType; }
			set { m_areaType = value; }
		}

		public Preference preference
		{
			get { return m_pref; }
			set { m_pref = value; }
		}

		/// <summary>
		/// A null or empty array yields null rather than an empty array. Otherwise the output keeps
		/// the input order; for example, two stubs give a two-element array, and a null stub
		/// element throws from the constructor.
		/// </summary>
		internal static TravelPreference[] getTravelPreferences(TravelPreferencesType[] prefs)
		{
			TravelPreference[] tp = null;

			if (prefs != null && prefs.Length > 0)
			{
				tp = new TravelPreference[prefs.Length];
				for (int i = 0; i < prefs.Length; i++)
				{
					tp[i] = new TravelPreference(prefs[i]);
				}
			}

			return tp;
		}

		internal static TravelPreferencesType[] getTravelPreferences(TravelPreference[] prefs)
		{
			TravelPreferencesType[] tp = null;

			if (prefs != null && prefs.Length > 0)
			{
				tp = new TravelPreferencesType[prefs.Length];
				for (int i = 0; i < prefs.Length; i++)
				{
					tp[i] = prefs[i].toXLS();
				}
			}

			return tp;
		}
	}
}
