/*
 * Converts street addresses between the client-side StreetAddress and StreetName objects and the
 * generated stub types StreetAddressType, StreetAddressTypeEx, StreetNameType and
 * BuildingLocatorType, in both directions. A StreetAddress keeps building-locator fields, a flat
 * copy of one street's name parts, the full Streets array, and optional address ranges and
 * additional fields from the extended stub type. Reading a stub fills the flat fields only when
 * exactly one street is present, but fills Streets for every street. On the way back,
 * toStreetAdressXLS writes streets from Streets alone, while toXLS writes a single StreetNameType
 * from the flat fields. StreetName is the per-street holder used for the array in both directions.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
	public class StreetAddress
	{
		/// <summary>
		/// Address information corresponding to a OpenLS StreetAddress. This class
		/// can also hold administrative sub division information.
		/// </summary>
		string number;
		string subdivision;
		string m_subdivisionType;
		string buildingName;
		string directionalPrefix;
		string typePrefix;
		string officialName;
		string typeSuffix;
		string directionalSuffix;
		bool muniOctantSpecified;
		/// <summary>
		/// Street value text; the stub-reading constructor also copies it into officialName when
		/// the stub gives no official name.
		/// </summary>
		string m_Value;
		/// <summary>
		/// Octant of the street; it has meaning only while muniOctantSpecified is true, since toXLS
		/// writes it only then.
		/// </summary>
		CompassPointEnumeration m_CompassPointEnumeration;
		string m_preAddress = null;
		string m_postAddress = null;
		/// <summary>
		/// One StreetName per stub street, in stub order; null when the source had no streets or an
		/// empty array.
		/// </summary>
		StreetName[] m_streets = null;
		/// <summary>
		/// Filled only from the extended stub type; when this or m_additionalField holds elements,
		/// toStreetAdressXLS emits a StreetAddressTypeEx instead of a plain StreetAddressType.
		/// </summary>
		AddressRange[] m_addressRange;
		Property[] m_additionalField;

		public StreetAddress()
		{
		}

		/// <summary>
		/// Sets only Value; the flat name fields and Streets stay null, so toStreetAdressXLS writes
		/// no street for an address built this way unless Streets is assigned.
		/// </summary>
		public StreetAddress(string value)
		{
			Value = value;
		}

		/// <summary>
		/// Builds up a StreetAddress out of a XSD auto-generated 
		/// StreetAddressType object. The single street fields are only filled
		/// when exactly one street is present; all streets are kept in Streets.
		/// </summary>
		public StreetAddress(StreetAddressType saT)
		{
			// load address extensions
			if (saT is StreetAddressTypeEx)
			{
				// Ranges and additional fields exist only on the extended subtype; for a plain
				// StreetAddressType both stay null.
				StreetAddressTypeEx rex = (StreetAddressTypeEx)saT;
				// An empty array is treated like null and leaves the field null rather than
				// holding a zero-length array.
				if (rex.AddressRange != null && rex.AddressRange.Length > 0)
				{
					m_addressRange = new AddressRange[rex.AddressRange.Length];
					for (int i = 0; i < rex.AddressRange.Length; i++)
					{
						m_addressRange[i] = new AddressRange(rex.AddressRange[i]);
					}
				}
				if (rex.AdditionalField != null && rex.AdditionalField.Length > 0)
				{
					m_additionalField = new Property[rex.AdditionalField.Length];
					for (int i = 0; i < rex.AdditionalField.Length; i++)
					{
						// Each stub property becomes a Property holding its name and value.
						m_additionalField[i] = new Property(rex.AdditionalField[i].name, rex.AdditionalField[i].Value);
					}
				}
			}			
			
			// The explicit cast requires _StreetLocation to be null or a BuildingLocatorType; any
			// other locator type throws InvalidCastException here. A null locator leaves all four
			// building fields null.
			BuildingLocatorType building = (BuildingLocatorType)saT._StreetLocation;
			if (building != null) 
			{
				this.BuildingName = building.buildingName;
				this.Number = building.number;
				this.Subdivision = building.subdivision;
				this.m_subdivisionType = building.subdivisionType;
			}
			
			StreetNameType[] sn = saT.Street;
			
			if (sn != null) 
			{
				// The flat name fields describe one street only; with two or more streets they
				// stay null and the streets are reachable only through Streets.
				if (sn.Length == 1) 
				{
					StreetNameType street = sn[0];
					if (street.officialName != null) 
					{
						this.OfficialName = (System.String)(street.officialName);
					}
					if (street.directionalPrefix != null)
					{
						this.DirectionalPrefix = (System.String)(street.directionalPrefix);
					} 
					if (street.directionalSuffix != null) 
					{
						this.DirectionalSuffix = (System.String)(street.directionalSuffix);
					}
					// The flag is copied even when false, and the octant only when the flag is
					// set, so an unset octant keeps the enum's default.
					this.MuniOctantSpecified = street.muniOctantSpecified;
					if (street.muniOctantSpecified) 
					{
						this.muniOctant = street.muniOctant;
					}
					if (street.Value != null)
					{
						this.Value = (System.String)(street.Value);
						// A non-empty Value with no official name makes Value double as the
						// official name: Value "Main St" with officialName null gives OfficialName
						// "Main St". Because officialName was already copied above, an explicit
						// official name wins, and an empty Value changes nothing.
						if (street.Value.Length > 0 && (OfficialName == null || OfficialName.Length == 0)) 
						{
							this.officialName = street.Value;
						}
					}
					if (street.typeSuffix != null) 
					{
						this.TypeSuffix = (System.String)(street.typeSuffix);
					}
					if (street.typePrefix != null) 
					{
						this.TypePrefix = (System.String)(street.typePrefix);
					}

					this.m_preAddress = street.preAddress;
					this.m_postAddress = street.postAddress;
				}

				// Also runs for a single street, so a one-street address carries its name both in
				// the flat fields and in Streets[0].
				if (sn.Length > 0)
				{
					m_streets = new StreetName[sn.Length];
					for (int i = 0; i < sn.Length; ++i)
						m_streets[i] = new StreetName(sn[i]);

				}
			}
		}
		
		/// <summary>
		/// Builds an address from a single street name; building fields, ranges, additional fields
		/// and Streets stay null. Unlike the StreetAddressType constructor, Value is not copied
		/// into OfficialName here.
		/// </summary>
		public StreetAddress(StreetNameType saT)
		{
			if (saT.directionalPrefix != null) 
			{
				this.DirectionalPrefix = (System.String)(saT.directionalPrefix);
			} 
			if (saT.directionalSuffix != null) 
			{
				this.DirectionalSuffix = (System.String)(saT.directionalSuffix);
			}
			if (saT.typePrefix != null) 
			{
				this.TypePrefix = (System.String)(saT.typePrefix);
			}
			if (saT.typeSuffix != null) 
			{
				this.TypeSuffix = (System.String)(saT.typeSuffix);
			}
			if (saT.officialName != null) 
			{
				this.OfficialName = (System.String)(saT.officialName);
			}
			if (saT.Value != null) 
			{
				this.Value = (System.String)(saT.Value);
			}
			
			if (saT.muniOctantSpecified) 
			{
				this.muniOctant = saT.muniOctant;
			}
			this.MuniOctantSpecified = saT.muniOctantSpecified;
			
			m_preAddress = saT.preAddress;
			m_postAddress = saT.postAddress;

		}
		
		public string Number
		{
			get { return number; }
			set { number = value; }
		}
		public string Subdivision
		{
			get { return subdivision; }
			set { subdivision = value; }
		}

		/// <summary>
		/// can be for example "District", "Barangay", "Postal", 
		/// "CountyPart" or other country-specific codes: "division",
		/// "district-village", "chome-block" etc.
		/// </summary>
		public string SubdivisionType
		{
			get { return m_subdivisionType; }
			set { m_subdivisionType = value; }
		}

		public string BuildingName
		{
			get { return buildingName; }
			set { buildingName = value; }
		}
		public string DirectionalPrefix
		{
			get { return directionalPrefix; }
			set { directionalPrefix = value; }
		}
		public string TypePrefix
		{
			get { return typePrefix; }
			set { typePrefix = value; }
		}
		public string OfficialName
		{
			get { return officialName; }
			set { officialName = value; }
		}
		public string TypeSuffix
		{
			get { return typeSuffix; }
			set { typeSuffix = value; }
		}
		public string DirectionalSuffix
		{
			get { return directionalSuffix; }
			set { directionalSuffix = value; }
		}
		public bool MuniOctantSpecified
		{
			get { return muniOctantSpecified; }
			set { muniOctantSpecified = value; }
		}
		public string preAddress
		{
			get { return m_preAddress; }
			set { m_preAddress = value; }
		}
		public string postAddress
		{
			get { return m_postAddress; }
			set { m_postAddress = value; }
		}
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
		/// <summary>
		/// Setting this does not set MuniOctantSpecified, unlike StreetName.muniOctant; toXLS
		/// writes the octant only if MuniOctantSpecified is also true.
		/// </summary>
		public CompassPointEnumeration muniOctant
		{
			get { return m_CompassPointEnumeration; }
			set { m_CompassPointEnumeration = value; }
		}
		/// <summary>
		/// toStreetAdressXLS writes street elements from this array only; the flat name properties
		/// are not consulted there.
		/// </summary>
		public StreetName[] Streets
		{
			get { return m_streets; }
			set { m_streets = value; }
		}

		public AddressRange[] addressRange
		{
			get { return m_addressRange; }
			set { m_addressRange = value; }
		}

		public Property[] AdditionalField
		{
			get { return m_additionalField; }
			set { m_additionalField = value; }
		}

		/// <summary>
		/// Creates a street name element out of this address.
		/// </summary>
		public StreetNameType toXLS() 
		{
			// Null properties are skipped and keep the stub's own defaults, while preAddress and
			// postAddress are copied as they stand, null included. Building, range and
			// additional-field data have no place in a street name and are not carried over.
			StreetNameType street = new StreetNameType();
			if (this.DirectionalPrefix != null)
			{
				street.directionalPrefix = (System.String)(DirectionalPrefix);
			}
			if (this.DirectionalSuffix != null) 
			{
				street.directionalSuffix = (System.String)(DirectionalSuffix);
			}
			
			street.muniOctantSpecified = MuniOctantSpecified;
			if (MuniOctantSpecified) 
			{
				street.muniOctant = this.muniOctant;
			}

			if (this.OfficialName != null) 
			{
				street.officialName = (System.String)(OfficialName);
			}
			if (this.Value != null)
			{
				street.Value = (System.String)(Value);
			} 
			if (this.TypeSuffix != null) 
			{
				street.typeSuffix = (System.String)(TypeSuffix);
			} 
			if (this.TypePrefix != null) 
			{
				street.typePrefix = (System.String)(TypePrefix);
			}
			street.preAddress = m_preAddress;
			street.postAddress = m_postAddress;

			return street;
		}

		internal StreetAddressType toStreetAdressXLS()
		{
			StreetAddressType saT;

			// Either non-empty array selects StreetAddressTypeEx; when both are null or empty, a
			// plain StreetAddressType results and nothing extended is serialized.
			if ((m_addressRange != null && m_addressRange.Length > 0) || (m_additionalField != null && m_additionalField.Length > 0))
			{
				saT = new StreetAddressTypeEx();
				if (m_addressRange != null && m_addressRange.Length > 0)
				{
					AddressRangeType[] ar = new AddressRangeType[m_addressRange.Length];
					for (int i = 0; i < m_addressRange.Length; i++)
					{
						ar[i] = m_addressRange[i].toXLS();
					}
					((StreetAddressTypeEx)saT).AddressRange = ar;
				}
				if (m_additionalField != null && m_additionalField.Length > 0)
				{
					PropertyType[] pt = new PropertyType[m_additionalField.Length];
					for (int i = 0; i < m_additionalField.Length; i++)
					{
						pt[i] = new PropertyType();
						pt[i].name = m_additionalField[i].Name;
						pt[i].Value = m_additionalField[i].Value;
					}
					((StreetAddressTypeEx)saT).AdditionalField = pt;
				}
			}
			else
			{
				saT = new StreetAddressType();
			}
			// An address whose name lives only in the flat fields gets no Street element here.
			if (m_streets != null && m_streets.Length > 0)
			{
				saT.Street = new StreetNameType[m_streets.Length];
				for (int i = 0; i < m_streets.Length; ++i)
					saT.Street[i] = m_streets[i].toXLS();
			}
			// Uses the same four-field test as ToBuildingLocatorType, so _StreetLocation stays
			// unset when all four are null.
			if (BuildingName != null || Number != null || Subdivision != null || m_subdivisionType != null)
			{
				BuildingLocatorType bl = new BuildingLocatorType();
				bl.buildingName = BuildingName;
				bl.number = Number;
				bl.subdivision = Subdivision;
				bl.subdivisionType = m_subdivisionType;
				saT._StreetLocation = bl;
			}
			return saT;
		}

		/// <summary>
		/// Returns null rather than an empty locator when BuildingName, Number, Subdivision and
		/// SubdivisionType are all null.
		/// </summary>
		public BuildingLocatorType ToBuildingLocatorType()
		{
			BuildingLocatorType xlsBL = null;
			if (BuildingName != null ||
				Number != null ||
				Subdivision != null ||
				m_subdivisionType  != null)
			{
				xlsBL = new BuildingLocatorType();
				xlsBL.buildingName = BuildingName;
				xlsBL.number = Number;
				xlsBL.subdivision = Subdivision;
				xlsBL.subdivisionType = m_subdivisionType;
			}
			return xlsBL;
		}


	}
	/// <summary>
	/// Holds one street's name parts with a one-to-one mapping to StreetNameType; unlike
	/// StreetAddress it has no fallback from Value to OfficialName.
	/// </summary>
	public class StreetName
	{
		private string m_directionalPrefix = null;
		private string m_typePrefix = null;
		private string m_officialName = null;
		private string m_typeSuffix = null;
		private string m_directionalSuffix = null;
		private com.teltatro.miaware.clientsdk.stub.CompassPointEnumeration m_CompassPointEnumeration;
		private bool m_muniOctantSpecified = false;
		private string m_preAddress = null;
		private string m_postAddress = null;
		private string m_value;

		public string DirectionalPrefix
		{
            get { return m_directionalPrefix; }
            set { m_directionalPrefix = value; }
		}

		public string TypePrefix
		{
            get { return m_typePrefix; }
            set { m_typePrefix = value; }
		}

		public string OfficialName
		{
            get { return m_officialName; }
            set { m_officialName = value; }
		}
		
		public string TypeSuffix
		{
            get { return m_typeSuffix; }
            set { m_typeSuffix = value; }
		}
		public string DirectionalSuffix
		{
            get { return m_directionalSuffix; }
            set { m_directionalSuffix = value; }
		}
		public CompassPointEnumeration muniOctant
		{
            get { return m_CompassPointEnumeration; }
			// Assigning an octant marks it as specified, so toXLS will write it; clearing the flag
			// needs an explicit MuniOctantSpecified = false afterwards.
			set 
            {
                m_CompassPointEnumeration = value;
                m_muniOctantSpecified = true;
            }
		}

		public bool MuniOctantSpecified
		{
            get { return m_muniOctantSpecified; }
            set { m_muniOctantSpecified = value; }
		}

		public string preAddress
		{
            get { return m_preAddress; }
            set { m_preAddress = value; }
		}

		public string postAddress
		{
            get { return m_postAddress; }
            set { m_postAddress = value; }
		}

		public string Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		public StreetName()
		{
		}

		public StreetName(string value)
		{
			m_value = value;
		}

		/// <summary>
		/// A null stub yields an all-null name with no octant specified instead of throwing.
		/// </summary>
		internal StreetName(StreetNameType xlsSN)
		{
			if (xlsSN != null)
			{
				m_directionalPrefix = xlsSN.directionalPrefix;
				m_directionalSuffix = xlsSN.directionalSuffix;
				m_muniOctantSpecified = xlsSN.muniOctantSpecified;
				if (m_muniOctantSpecified)
				{
					m_CompassPointEnumeration = xlsSN.muniOctant; 
				}
				m_officialName = xlsSN.officialName;
				m_value = xlsSN.Value;
				m_typeSuffix = xlsSN.typeSuffix;
				m_typePrefix = xlsSN.typePrefix;
				m_preAddress = xlsSN.preAddress;
				m_postAddress = xlsSN.postAddress;
			}
		}

		/// <summary>
		/// Copies every field as it stands, nulls included; the octant is written only when
		/// flagged, so a value that is not flagged is not emitted.
		/// </summary>
		internal StreetNameType toXLS()
		{
			StreetNameType xlsName = new StreetNameType();
			xlsName.directionalPrefix = m_directionalPrefix;
			xlsName.directionalSuffix = m_directionalSuffix;
			xlsName.muniOctantSpecified = m_muniOctantSpecified;
			if (m_muniOctantSpecified)
			{
				xlsName.muniOctant = m_CompassPointEnumeration;
			}
			xlsName.officialName = m_officialName;
			xlsName.Value = m_value;
			xlsName.typeSuffix = m_typeSuffix;
			xlsName.typePrefix = m_typePrefix;
			xlsName.preAddress = m_preAddress;
			xlsName.postAddress = m_postAddress;
			return xlsName;
		}
	}
}
