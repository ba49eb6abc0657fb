/*
 * Wraps a remote LocationUtility geocoding service behind IGeocodeClient, converting between the
 * local address model and the service SDK's address, preference and response types. The
 * constructor fetches the service's version document and checks it before any request is made.
 * Then it either authenticates by URL query or sends a sample geocode. Geocode splits large
 * address lists into batches of at most BatchRequests and recurses, so each service call sees one
 * batch. The per-request path is toMiAwareAddress, ToMiAwarePreference and
 * ToMiAwareLocalPreference, then miAwareGeocode, then toTeltatroDotNetAddressCandidate. Every
 * service call reuses the stored URL, username and password, and service errors surface as
 * GeocodingException.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Resources;
using System.Reflection;
using System.Globalization;

//Import the miAware wrappers
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.locationutility;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
//This namespace requires references and imports for miAwareServieces, and miAwareWrappers
namespace TeltaTro.Geocoding {

	/// <summary>
	/// miAwareGeocodeClient implements the IGeocodeClient interface using the miAware LocationUtility service to perform
	/// geocoding tasks
	/// </summary>
	internal class miAwareGeocodeClient : IGeocodeClient {

		/// <summary>
		/// Expected text of the Service element in the version document; verifyService rejects any
		/// other value.
		/// </summary>
		private static string LOCATION_UTILITY_SERVICE = "LocationUtility";
		/// <summary>
		/// Names of the child elements that verifyService reads from the root of the version
		/// document.
		/// </summary>
		private static string ELEMENT_SERVICE_NAME = "Service";
		private static string ELEMENT_VERSION_NAME = "Version";

		/// <summary>
		/// Fixed en-US culture, so that numbers parsed from the service ("12.5", "100") read the
		/// same whatever the current thread culture is.
		/// </summary>
		private  CultureInfo _defaultCulture = new CultureInfo("en-US");
		/// <summary>
		/// Largest number of addresses sent in one service call; Geocode splits longer lists into
		/// batches of this size.
		/// </summary>
		private  int _batchRequests = 25;

		/// <summary>
		/// <see cref=" TeltaTro.Geocoding.IGeocodeClient.BatchRequests "/>
		/// </summary>
		public int BatchRequests {
			get {
				return _batchRequests;
			}
			// Accepts only 1 through 500; zero or a negative value would break the batch
			// arithmetic in Geocode, which divides by this size.
			set {
				if(value <= 0 || value > 500)
					throw new ArgumentOutOfRangeException();
				_batchRequests = value;
			}
		}

		private string _username;
		private string _password;
		private string _url;

		/// <summary>
		/// Falls back to the fixed "demo" username and password, so this path always takes the
		/// authenticate branch of the main constructor.
		/// </summary>
		public miAwareGeocodeClient(string url) : this(url, "demo", "demo") {}
	
		/// <summary>
		/// Stores the connection settings first, because Geocode and Authenticate read the fields
		/// during construction. Then it verifies the endpoint, so a bad URL or a
		/// non-LocationUtility server fails here and not on the first geocode.
		/// </summary>
		public miAwareGeocodeClient(string url, string username, string password) {
			_url      = url;
			_username = username;
			_password = password;
			string version = null;
			
			// verifyUrl either returns the response body or throws GeocodingException, so the null
			// check below only guards the service check.
			version = verifyUrl(url);

			if(version != null) {
				// A version document that names another service, or one whose version check fails,
				// leads to the NonLocationUtilityServer exception, formatted with the URL.
				if (verifyService(version))
				{
					// A non-empty username sends credentials to the authenticate URL; a null or
					// empty one takes the sample-geocode branch.
					if(username != null && username.Length>0) {
						Authenticate(url, username, password);
					}
				
					else {
						//Use base data set for initial geocode request.
						Street sampleStreet = new Street("", "", "100 Main St", "", "");
						// With no username, one fixed address (100 Main St, Springfield, IL 62701,
						// USA) is geocoded with default constraints. The result is discarded, so
						// the only effect is that any service error during construction throws
						// GeocodingException.
						String countryUSA = "USA"; 
						Address sampleAddress = new Address(new StreetAddress(sampleStreet),countryUSA);
						sampleAddress.PlaceList = new Place[] {new Place("Springfield",NamedPlaceClassification.Municipality),
																					new Place("IL",NamedPlaceClassification.CountrySubdivision)};					
						sampleAddress.PrimaryPostalCode = "62701";
						GeocodeConstraints cons = new GeocodeConstraints();
						GeocodeRequest gr = new GeocodeRequest(new Address[] {sampleAddress} );
						gr.GeocodeConstraints = cons;
						TeltaTro.Geocoding.GeocodeResponse rs =  Geocode(gr);	
					}
				}
				else 
					throw new GeocodingException(string.Format((new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly())).GetString("NonLocationUtilityServer", CultureInfo.CurrentCulture),url));
			}
		}
	
		/// <summary>
		/// Retrieves a list of supported geocoding constraints from the online geocoding service. 
		/// Applications should modify the GeocodingConstraints property to change default
		/// parameters for subsequent geocode requests. 
		/// </summary> 
		public GeocodeConstraints DefaultGeocodeConstraints {
			get { 
				// Each read makes a new GetCapability round trip to the service and builds a fresh
				// object, so callers should keep the result instead of reading the property again.
				GeocodeConstraints gc = new GeocodeConstraints();
				ServiceMessageEx response = null;
				try {
					// Same message envelope as miAwareGeocode: the stored credentials travel in
					// every request.
					ServiceFactory sf = new ServiceFactory(_url);
					ServiceMessageEx sm = new ServiceMessageEx();
					sm.ClientName = _username;
					sm.ClientPassword = _password;
					GetCapabilityRequest geoCapabilityRequest = new com.teltatro.miaware.clientsdk.services.locationutility.GetCapabilityRequest();
					geoCapabilityRequest.RequestID=  "1";
					geoCapabilityRequest.MethodName = "GeocodeCapability";
					geoCapabilityRequest.Version = "4.0";
					// One empty GeocodeCapability entry asks the service for its geocode
					// preference list.
					geoCapabilityRequest.GeocodeCapability =  new com.teltatro.miaware.clientsdk.services.locationutility.GeocodeCapability[1];
					geoCapabilityRequest.GeocodeCapability[0] = new com.teltatro.miaware.clientsdk.services.locationutility.GeocodeCapability(); 
					sm.Request = new Request[] {geoCapabilityRequest};
					response = new ServiceMessageEx((sf.perform(sm.toXLS())));
					GetCapabilityResponse cr;
				
					// Only errors whose highest severity is Error, and that come with a non-empty
					// error array, are thrown. Lower severities fall through and the response is
					// still read as a capability response.
					if(response.Response[0].ResponseHasErrors) {
						ErrorListType errList = response.Response[0].ErrorList;
						ErrorType[] errorsArray;
						if (errList.highestSeverity == SeverityType.Error) {
							errorsArray = errList.Error;
							string errorString = "";
							if(errorsArray != null && errorsArray.Length > 0) {
								ResourceManager geocodeRM = new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly());
								// All error codes and messages are joined into one string, each
								// formatted by the MiAwareErrorAndCode resource and followed by
								// two spaces.
								for(int i =0; i < errorsArray.Length; i++) 
									errorString += string.Format(geocodeRM.GetString("MiAwareErrorAndCode", CultureInfo.CurrentCulture),errorsArray[i].errorCode,errorsArray[i].message) + "  ";
								throw new GeocodingException(geocodeRM.GetString("miAwareServiceName") + errorString);
							}
						}
					}
			
					// Assumes the first response is a GetCapabilityResponse; any other type fails
					// the cast and is rethrown by the general handler below as a
					// GeocodingException.
					cr = (GetCapabilityResponse) response.Response[0];
					if(cr.GeocodePreferenceType != null) {
						// The offsets are copied into locals, changed field by field in the loop,
						// and then assigned back. The assignment makes the changes land on gc
						// whether Distance is a class or a struct.
						TeltaTro.Geometry.Distance frmC = gc.OffsetFromCorner;
						TeltaTro.Geometry.Distance frmS = gc.OffsetFromStreet;
						for(int i = 0; i < cr.GeocodePreferenceType.Length; i++) {
							GeocodePreferenceClassification prefType = cr.GeocodePreferenceType[i].type;
							string prefValue = cr.GeocodePreferenceType[i].Value;
							switch (prefType) {								
								case GeocodePreferenceClassification.closeMatchesOnly:
									// Boolean preferences are true only for the exact lowercase
									// text "true"; "True", "1" or anything else sets false.
									if(prefValue.Equals("true")) { gc.CloseMatchesOnly  = true; 
									} else { 
										gc.CloseMatchesOnly  = false; 
									}
									break;
								case GeocodePreferenceClassification.MustMatchAddrNum:
									if(prefValue.Equals("true")) { gc.MustMatchAddressNumber  = true; 
									} else { 
										gc.MustMatchAddressNumber  = false; 
									}
									break;
								case GeocodePreferenceClassification.MustMatchMainAddr:
									if(prefValue.Equals("true")) { gc.MustMatchMainAddress  = true; 
									} else { 
										gc.MustMatchMainAddress  = false; 
									}
									break;
								case GeocodePreferenceClassification.MustMatchCountrySubdivision:
									if(prefValue.Equals("true")) { gc.MustMatchCountrySubdivision  = true; 
									} else { 
										gc.MustMatchCountrySubdivision  = false; 
									}
									break;
								case GeocodePreferenceClassification.MustMatchCountrySecondarySubdivision:
									if(prefValue.Equals("true")) { gc.MustMatchCountrySecondarySubdivision = true; 
									} else { 
										gc.MustMatchCountrySecondarySubdivision = false;
									}
									break;
								case GeocodePreferenceClassification.MustMatchMunicipality:
									if(prefValue.Equals("true")) { gc.MustMatchMunicipality  = true; 
									} else { 
										gc.MustMatchMunicipality  = false; 
									}
									break;
								case GeocodePreferenceClassification.MustMatchMunicipalitySubdivision:
									if(prefValue.Equals("true")) { gc.MustMatchMunicipalitySubdivision = true; 
									} else { 
										gc.MustMatchMunicipalitySubdivision = false; 
									}
									break;
								case GeocodePreferenceClassification.MustMatchCountry:
									if(prefValue.Equals("true")) { gc.MustMatchCountry = true; 
									} else { 
										gc.MustMatchCountry = false; 
									}
									break;
								case GeocodePreferenceClassification.MustMatchPostalCode:
									if(prefValue.Equals("true")) { gc.MustMatchPostalCode = true; 
									} else { 
										gc.MustMatchPostalCode = false; 
									}
									break;
								case GeocodePreferenceClassification.MustMatchInput:
									if(prefValue.Equals("true")) { gc.MustMatchInput = true; 
									} else { 
										gc.MustMatchInput = false; 
									}
									break;
								case GeocodePreferenceClassification.fallbackToPostal:
									if(prefValue.Equals("true")) { gc.FallbackToPostal = true; 
									} else { 
										gc.FallbackToPostal = false; 
									}
									break;
								case GeocodePreferenceClassification.fallbackToGeographic:
									if(prefValue.Equals("true")) { gc.FallbackToGeographic= true; 
									} else { 
										gc.FallbackToGeographic = false; 
									}
									break;
								case GeocodePreferenceClassification.maxRanges:
									// Integer preferences are parsed with the en-US culture. A
									// value that is not an integer throws FormatException, which
									// becomes a GeocodingException.
									gc.MaxRanges = Convert.ToInt32(prefValue,_defaultCulture);
									break;
								case GeocodePreferenceClassification.maxRangeUnits:
									gc.MaxRangeUnits = Convert.ToInt32(prefValue,_defaultCulture);
									break;
								case GeocodePreferenceClassification.OffsetFromCorner:
									frmC.Value = Convert.ToInt32(prefValue,_defaultCulture);
									break;
								case GeocodePreferenceClassification.cornerOffsetUnits:
									// Unit keywords are mapped by
									// CoordSys.DistanceUnitFromKeyword. The value and the unit of
									// an offset arrive as separate preferences and may come in any
									// order.
									frmC.Unit = TeltaTro.Geometry.CoordSys.DistanceUnitFromKeyword(prefValue);
									break;
								case GeocodePreferenceClassification.OffsetFromStreet:
									frmS.Value = Convert.ToInt32(prefValue,_defaultCulture);
									break;
								case GeocodePreferenceClassification.streetOffsetUnits:
									frmS.Unit = TeltaTro.Geometry.CoordSys.DistanceUnitFromKeyword(prefValue);
									break;
								// Preference types not listed here are ignored and keep the
								// GeocodeConstraints defaults.
								default:
									break;
							}
						}
						gc.OffsetFromCorner = frmC;
						gc.OffsetFromStreet = frmS;
					}
				}
				catch (miAwareException maex) {
					// SDK exceptions are reported with the localized service name followed by the
					// service's own message.
					throw new GeocodingException((new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly())).GetString("miAwareServiceName") + maex.ServiceMessage);
				}
				catch(Exception ex) {
					// Any other exception is rewrapped keeping only its message, so the original
					// stack trace and type are lost.
					throw new GeocodingException(ex.Message);
				}
				return gc;
			}
		}

		/// <summary>
		/// <see cref=" TeltaTro.Geocoding.IGeocodeClient.Geocode "/>
		/// </summary>
		public GeocodeResponse Geocode(GeocodeRequest request) {
			// Collects one AddressCandidates per input address across all batches, in input order.
			ArrayList tmpRecs = new ArrayList();
			GeocodeResponse response = null;
			com.teltatro.miaware.clientsdk.common.Address[] geoAddrs  = null;
			Address[] currAddrs = request.AddressList;
			// Both preference sets are built from the same constraints. Both come out null when
			// the request has no constraints, and miAwareGeocode then leaves those request fields
			// unset.
			GeocodePreference prefs  = ToMiAwarePreference(request.GeocodeConstraints);
			Property[] localPrefs = ToMiAwareLocalPreference(request.GeocodeConstraints);
			
			// A null address list gives a response with a single empty candidate list and makes no
			// service call.
			if(currAddrs == null) {
				CandidateAddress[] candAddrs = new CandidateAddress[0];
                response = new GeocodeResponse(new AddressCandidates[] { new AddressCandidates(candAddrs) });  
			}
			else if(currAddrs.Length > _batchRequests){
				int startIndex = 0;
				// Batch count is the ceiling of length over batch size. For example, 60 addresses
				// with a batch size of 25: 60 % 25 = 10 > 0, so 60 / 25 + 1 = 3 batches.
				int reqLength = currAddrs.Length % _batchRequests > 0 ? currAddrs.Length/_batchRequests + 1: currAddrs.Length/_batchRequests;
				for(int reqCount = 0; reqCount < reqLength; reqCount++) {
					int geoReqLength;
					// The last batch takes what is left. With 60 addresses, start indexes 0, 25
					// and 50 give lengths 25, 25 and 60 - 50 = 10.
					if(startIndex+_batchRequests > currAddrs.Length)
						geoReqLength = currAddrs.Length - startIndex;
					else
						geoReqLength = _batchRequests;

					Address[] reqGeoAddrs = new Address[geoReqLength];
					for(int j = 0; j < geoReqLength; j++) 
						reqGeoAddrs[j] = currAddrs[startIndex+j]; 
					GeocodeRequest newReq = new GeocodeRequest(reqGeoAddrs);
					if(request.GeocodeConstraints != null) 
						newReq.GeocodeConstraints  = request.GeocodeConstraints;
					// The recursive call always takes the single-call branch, because each
					// sub-request holds at most _batchRequests addresses.
					response = Geocode(newReq);
					if(response != null) {
						// Null entries are kept as nulls so that each result stays at the same
						// index as its input address.
						for(int i = 0; i < response.Length; i++) 
							if(response[i] != null)
								tmpRecs.Add(response[i]);
							else
								tmpRecs.Add(null);
					}	
					startIndex+=_batchRequests;
				}
				// The merged list replaces the last batch's response, which the loop left in
				// response.
				response = new GeocodeResponse((AddressCandidates[]) tmpRecs.ToArray(typeof(AddressCandidates)));
			}
			else {
				// Lists of at most _batchRequests addresses, including an empty one, go to the
				// service in one call.
				geoAddrs = toMiAwareAddress(currAddrs);
                response = new GeocodeResponse(toTeltatroDotNetAddressCandidate(miAwareGeocode(geoAddrs, prefs, localPrefs, request.GeocodeConstraints)));	
			}
			return response;
		}

		/// <summary>
		/// Builds one AddressCandidates per service response list, each holding a CandidateAddress
		/// for every geocoded address with its point, converted address and match type.
		/// </summary>
		private AddressCandidates[] toTeltatroDotNetAddressCandidate(GeocodeResponseList[] geoRespLists) {
			ArrayList miCandAddrsList = new ArrayList();
			ArrayList miCandList = new ArrayList();
			System.Collections.IEnumerator myEnumerator = geoRespLists.GetEnumerator();
			while (( myEnumerator.MoveNext())==true) {
				// The scratch list is reused for every response list. Clearing it is safe because
				// ToArray below copies its contents into a new array.
				miCandList.Clear();
				GeocodeResponseList respList = (GeocodeResponseList)myEnumerator.Current;
				GeocodedAddress[] resGeoAddrs = respList.GeocodedAddress;
				// Iterates NumberOfAddresses entries rather than the array length, so the
				// geocoded-address array must have at least that many elements.
				int noOfAddrs=respList.NumberOfAddresses;
				for (int i=0;i<noOfAddrs;i++)
					miCandList.Add(new CandidateAddress(toTeltatroDotNetPoint(resGeoAddrs[i].Point),
									toMiDotNetAddress(resGeoAddrs[i].Address), 
									new BaseGeocodeMatchCode(resGeoAddrs[i].GeocodeMatchCode.MatchType)));
				miCandAddrsList.Add(new AddressCandidates((CandidateAddress[])miCandList.ToArray(typeof(CandidateAddress))));
			}
			return (AddressCandidates[]) miCandAddrsList.ToArray(typeof(AddressCandidates));
		}

		/// <summary>
		/// Picks exactly one shape for the local address: a street address, a street intersection,
		/// or a postal-code-only address, in that priority. Place names are then added to it.
		/// Returns null when none of those parts is present.
		/// </summary>
		private Address toMiDotNetAddress(com.teltatro.miaware.clientsdk.common.Address addr) {
			Address teltatroAddr = null;
			ArrayList placeList;

			//Converting from com.teltatro.miaware.clientsdk.common.Address to 
			//TeltaTro.Geocoding.Address either StreetAddress or StreetIntersection.
			//In someways the .Net api is more restrictive then the miAware api, 
			//specifically an address can either be a street address or street intersection
			//there is no allowance for an address to be of both types.
			if(addr.StreetAddress != null) {
				// A street address that carries exactly two streets is treated as an intersection,
				// and only each street's Value text is used.
				if(addr.StreetAddress.Streets != null && addr.StreetAddress.Streets.Length == 2) {
					Street	streetA =  new Street(addr.StreetAddress.Streets[0].Value);
					Street streetB =  new Street(addr.StreetAddress.Streets[1].Value);
					teltatroAddr = new Address(new StreetIntersection(streetA,streetB),addr.CountryCode);
					if(addr.PostalCode != null)
						teltatroAddr.PrimaryPostalCode = addr.PostalCode;
				}
				else {
					StreetAddress tmpStreetAddr = null; 	
					Street apA = new Street(addr.StreetAddress.DirectionalPrefix,addr.StreetAddress.TypePrefix,
													addr.StreetAddress.OfficialName,addr.StreetAddress.TypeSuffix,
													addr.StreetAddress.DirectionalSuffix);
					if(addr.StreetAddress.preAddress != null)
						apA.PreAddress = addr.StreetAddress.preAddress;
					if(addr.StreetAddress.postAddress != null)
						apA.PostAddress = addr.StreetAddress.postAddress;
					// A Building is attached when either the number or the building name is
					// present; otherwise the street stands alone.
					if(addr.StreetAddress.Number != null || addr.StreetAddress.BuildingName != null) {
						Building bd = new Building(addr.StreetAddress.Number, addr.StreetAddress.BuildingName);
						tmpStreetAddr = new StreetAddress(apA,bd);
					}
					else 
						tmpStreetAddr = new StreetAddress(apA);
							
					if(addr.StreetAddress.Subdivision != null || addr.StreetAddress.SubdivisionType != null) {
						AddressUnit unit = new AddressUnit();
						if(addr.StreetAddress.Subdivision != null)
							unit.Value = addr.StreetAddress.Subdivision;
						if(addr.StreetAddress.SubdivisionType != null)
							unit.Type = addr.StreetAddress.SubdivisionType;
						tmpStreetAddr.Unit = unit;
					}
					
					// Address ranges are converted recursively, because each range carries its own
					// address.
					tmpStreetAddr.AddressRanges = toMiDotNetRange(addr);
					// The service's formatted street text is kept only when it is non-empty.
					if(addr.StreetAddress.Value != null && !addr.StreetAddress.Value.Equals(string.Empty))
						tmpStreetAddr.FormattedAddress = addr.StreetAddress.Value;
				
					teltatroAddr = new Address(tmpStreetAddr, addr.CountryCode);
					if(addr.PostalCode != null)
						teltatroAddr.PrimaryPostalCode = addr.PostalCode;				
				}
				// Additional fields go into a Hashtable keyed by name. Hashtable.Add throws
				// ArgumentException if the same name appears twice. A CENSUS_BLOCK field is also
				// copied to CensusBlock.
				if(addr.StreetAddress.AdditionalField != null && addr.StreetAddress.AdditionalField.Length > 0) {
					Hashtable ht = new Hashtable();

					for(int i = 0; i < addr.StreetAddress.AdditionalField.Length; i++) {
						ht.Add(addr.StreetAddress.AdditionalField[i].Name,addr.StreetAddress.AdditionalField[i].Value);
						if(addr.StreetAddress.AdditionalField[i].Name.Equals("CENSUS_BLOCK")) 
							teltatroAddr.CensusBlock = addr.StreetAddress.AdditionalField[i].Value;
					}
					teltatroAddr.AdditionalFields = ht;	
				}
						
			}
			else if(addr.IntersectingStreetAddress != null && addr.IntersectingStreetAddress.Length == 2) {
				Street apA = new Street(addr.IntersectingStreetAddress[0].DirectionalPrefix,addr.IntersectingStreetAddress[0].TypePrefix,
											addr.IntersectingStreetAddress[0].OfficialName,addr.IntersectingStreetAddress[0].TypeSuffix,
											addr.IntersectingStreetAddress[0].DirectionalSuffix);
                if(addr.IntersectingStreetAddress[0].preAddress != null)
                    apA.PreAddress = addr.IntersectingStreetAddress[0].preAddress;
				if(addr.IntersectingStreetAddress[0].postAddress != null)
                    apA.PostAddress = addr.IntersectingStreetAddress[0].postAddress;
                        
                Street apB = new Street(addr.IntersectingStreetAddress[1].DirectionalPrefix,addr.IntersectingStreetAddress[1].TypePrefix,
											addr.IntersectingStreetAddress[1].OfficialName,addr.IntersectingStreetAddress[1].TypeSuffix,
											addr.IntersectingStreetAddress[1].DirectionalSuffix);
                if(addr.IntersectingStreetAddress[1].preAddress != null)
                    apB.PreAddress = addr.IntersectingStreetAddress[1].preAddress;
				if(addr.IntersectingStreetAddress[1].postAddress != null)
                    apB.PostAddress = addr.IntersectingStreetAddress[1].postAddress;
                teltatroAddr = new Address(new StreetIntersection(apA,apB),addr.CountryCode);         
				if(addr.PostalCode != null)
					teltatroAddr.PrimaryPostalCode = addr.PostalCode;
				
			}	
			else if(addr.PostalCode != null)
				teltatroAddr = new Address(addr.PostalCode, null, addr.CountryCode);

				
			// Places are added in a fixed order: municipality, municipality subdivision, country
			// subdivision, then country secondary subdivision.
			placeList = new ArrayList();
			if(addr.Municipality != null)
                placeList.Add(new Place(addr.Municipality,NamedPlaceClassification.Municipality));
                     
			if(addr.MunicipalitySubdivision != null) 
				placeList.Add(new Place(addr.MunicipalitySubdivision,NamedPlaceClassification.MunicipalitySubdivision));
                   
			if(addr.CountrySubdivision != null) 
				placeList.Add(new Place(addr.CountrySubdivision,NamedPlaceClassification.CountrySubdivision));
                    
			if(addr.CountrySecondarySubdivision != null) 
				placeList.Add(new Place(addr.CountrySecondarySubdivision,NamedPlaceClassification.CountrySecondarySubdivision));

			if(placeList.Count > 0) {
				// Place names alone are enough to produce a country-only address when no earlier
				// branch built one.
				if(teltatroAddr == null)
					teltatroAddr = new Address(addr.CountryCode);
				Place[] placeArray = new Place[placeList.Count];
                IEnumerator myEnumerator = placeList.GetEnumerator();
                for(int i =0; myEnumerator.MoveNext(); i++) 
					placeArray[i] = (Place)myEnumerator.Current;
				teltatroAddr.PlaceList =placeArray;
			}
			return teltatroAddr;
		}

		/// <summary>
		/// Converts each service address range, mapping parity and street side to the local enums.
		/// It returns an empty array, never null, when there are no ranges.
		/// </summary>
		private AddressRange[] toMiDotNetRange(com.teltatro.miaware.clientsdk.common.Address addr) {
			ArrayList ranges = new ArrayList();
			AddressRange range; 
			if(addr.StreetAddress != null) {
				if(addr.StreetAddress.addressRange != null) {
					com.teltatro.miaware.clientsdk.common.AddressRange[] addrRanges = addr.StreetAddress.addressRange;
					for (int i = 0; i < addrRanges.Length; i++) {
						// Parity and side stay UNKNOWN when the service marks them as not
						// specified or sends a value with no case here.
						AddressRangeParity parity = AddressRangeParity.UNKNOWN;
						if(addrRanges[i].paritySpecified) {
							switch(addrRanges[i].parity) {
								case RangeParityType.ODD:
									parity = AddressRangeParity.ODD;
									break;
								case RangeParityType.EVEN:
									parity = AddressRangeParity.EVEN;
									break;
								case RangeParityType.BOTH:
									parity = AddressRangeParity.BOTH;
									break;
							}
						}
						AddressStreetSide streetSide = AddressStreetSide.UNKNOWN;
						if(addrRanges[i].streetSideSpecified) {
							switch(addrRanges[i].streetSide) {
								case StreetSideType.LEFT:
									streetSide = AddressStreetSide.LEFT;
									break;
								case StreetSideType.RIGHT:
									streetSide = AddressStreetSide.RIGHT;
									break;
							}
						}

						// A range address without a country code inherits the parent's code,
						// written back into the SDK object before it is converted.
						if(addrRanges[i].RangeAddress.CountryCode == null || addrRanges[i].RangeAddress.CountryCode.Length == 0)
							addrRanges[i].RangeAddress.CountryCode = addr.CountryCode;
						range = new AddressRange(streetSide,parity,addrRanges[i].lowAddressNumber,
												addrRanges[i].highAddressNumber,
												toMiDotNetRangeUnit(addrRanges[i].rangeUnits), 
												toMiDotNetAddress(addrRanges[i].RangeAddress));
						ranges.Add(range);
					}
				}
			}
			return (AddressRange[]) ranges.ToArray(typeof(AddressRange));
		}		

		/// <summary>
		/// Converts unit ranges, each with its own address; null input gives an empty array.
		/// </summary>
		private  AddressRangeUnit[] toMiDotNetRangeUnit(com.teltatro.miaware.clientsdk.common.RangeUnit[] units) {
			AddressRangeUnit miDotNetUnit;		
			ArrayList listMiAddrRange = new ArrayList();
			if(units != null) {
				for( int i = 0; i < units.Length; i++) {
					miDotNetUnit= new AddressRangeUnit(units[i].lowUnitNumber,units[i].highUnitNumber,toMiDotNetAddress(units[i].RangeUnitAddress));
					listMiAddrRange.Add(miDotNetUnit);
				}
			}
			return (AddressRangeUnit[])  listMiAddrRange.ToArray(typeof(AddressRangeUnit));
		}

		private TeltaTro.Geometry.Point toTeltatroDotNetPoint(com.teltatro.miaware.clientsdk.common.geometry.Point miaPoint)  {
			TeltaTro.Geometry.CoordSysFactory cFactory = new TeltaTro.Geometry.CoordSysFactory();
			// The coordinate system is built from the point's SRS name by the current session's
			// factory.
			TeltaTro.Geometry.CoordSys cs =  TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys(miaPoint.SrsName);
			double[] wktArray = toDouble(miaPoint.DirectPosition); 
			return new TeltaTro.Geometry.Point(cs,wktArray[0],wktArray[1]);
		}

		private double[] toDouble(com.teltatro.miaware.clientsdk.common.geometry.DirectPosition directPosition) {
			// Splits the position text at its first space. The part before it goes to index 0 and
			// the part after it to index 1; for example "10.5 20.25" gives [10.5, 20.25]. Text
			// without a space throws.
			string lon = directPosition.Value.Substring(directPosition.Value.IndexOf(" ",0, directPosition.Value.Length)+1, directPosition.Value.Length-directPosition.Value.IndexOf(" ",0,directPosition.Value.Length) -1);
			string lat= directPosition.Value.Substring(0,directPosition.Value.IndexOf(" ",0,directPosition.Value.Length));
			return new double[]{double.Parse(lat, _defaultCulture), double.Parse(lon, _defaultCulture)};
		}
		/// <summary>
		/// Create mi Aware address instance from the given teltatro dotnet .Net instance
		/// </summary>
		/// <param name="addr"></param>
		/// <returns></returns>
		private com.teltatro.miaware.clientsdk.common.Address[] toMiAwareAddress(Address[] addr)
		{
			// Stays null for a null or empty input array.
			com.teltatro.miaware.clientsdk.common.Address[] miAddr = null;
 
			if(addr != null &&  addr.Length > 0) {
				miAddr = new com.teltatro.miaware.clientsdk.common.Address[addr.Length];
				for (int i = 0; i < addr.Length; i++) {
					miAddr[i] = new com.teltatro.miaware.clientsdk.common.Address();
					if(addr[i].CountryCode != null)
						miAddr[i].CountryCode = addr[i].CountryCode;
					// A secondary postal code is appended after a space only when a primary code
					// exists; for example "62701" and "1234" become "62701 1234".
					if(addr[i].PrimaryPostalCode != null && !addr[i].PrimaryPostalCode.Equals(string.Empty)) {
						if(addr[i].SecondaryPostalCode != null && !addr[i].SecondaryPostalCode.Equals(string.Empty)) {
							StringBuilder bd = new StringBuilder();
							bd.Append(addr[i].PrimaryPostalCode);
							bd.Append(" ");
							bd.Append(addr[i].SecondaryPostalCode);
							miAddr[i].PostalCode = bd.ToString();
						}
						else
							miAddr[i].PostalCode = addr[i].PrimaryPostalCode;
					}

					if(addr[i].PlaceList != null && addr[i].PlaceList.Length > 0) {
						Place[] priPlaceLst = addr[i].PlaceList;
						if(priPlaceLst != null && priPlaceLst.Length > 0) {
							// Places are matched by type. If two places share a type, the later
							// one overwrites the earlier.
							for(int k = 0; k < priPlaceLst.Length; k++) {
								if(priPlaceLst[k].Type.Equals(NamedPlaceClassification.CountrySecondarySubdivision))
									miAddr[i].CountrySecondarySubdivision = priPlaceLst[k].Name;
								if(priPlaceLst[k].Type.Equals(NamedPlaceClassification.CountrySubdivision))
									miAddr[i].CountrySubdivision = priPlaceLst[k].Name;
								if(priPlaceLst[k].Type.Equals(NamedPlaceClassification.Municipality))
									miAddr[i].Municipality = priPlaceLst[k].Name;
								if(priPlaceLst[k].Type.Equals(NamedPlaceClassification.MunicipalitySubdivision))
									miAddr[i].MunicipalitySubdivision = priPlaceLst[k].Name;
							}
						}
					}

					if(addr[i].StreetAddress != null) {
						com.teltatro.miaware.clientsdk.common.StreetAddress miSa = new com.teltatro.miaware.clientsdk.common.StreetAddress();
						if(addr[i].StreetAddress.Street != null ) {
							// The street's official name also fills the SDK street address Value.
							miSa.Value = addr[i].StreetAddress.Street.OfficialName;
							miSa.DirectionalPrefix = addr[i].StreetAddress.Street.DirectionalPrefix;
							miSa.DirectionalSuffix = addr[i].StreetAddress.Street.DirectionalSuffix;
							miSa.OfficialName = addr[i].StreetAddress.Street.OfficialName;
							miSa.TypePrefix = addr[i].StreetAddress.Street.TypePrefix;
							miSa.TypeSuffix = addr[i].StreetAddress.Street.TypeSuffix;
                            miSa.preAddress = addr[i].StreetAddress.Street.PreAddress;
							miSa.postAddress = addr[i].StreetAddress.Street.PostAddress;
						}
						if(addr[i].StreetAddress.Building != null) {
							miSa.Number = addr[i].StreetAddress.Building.Number;
							miSa.BuildingName = addr[i].StreetAddress.Building.BuildingName;
						}
						miAddr[i].StreetAddress = miSa; 
					}
					// An address with both a street address and an intersection sends both parts
					// to the service.
					if(addr[i].StreetIntersection != null) {
						com.teltatro.miaware.clientsdk.common.StreetAddress[] miSaArray = new com.teltatro.miaware.clientsdk.common.StreetAddress[2];
						com.teltatro.miaware.clientsdk.common.StreetAddress miSaA = new com.teltatro.miaware.clientsdk.common.StreetAddress();
						if(addr[i].StreetIntersection.Street != null) {
							miSaA.DirectionalPrefix = addr[i].StreetIntersection.Street.DirectionalPrefix;
							miSaA.DirectionalSuffix = addr[i].StreetIntersection.Street.DirectionalSuffix;
							miSaA.OfficialName = addr[i].StreetIntersection.Street.OfficialName;
							miSaA.TypePrefix = addr[i].StreetIntersection.Street.TypePrefix;
							miSaA.TypeSuffix = addr[i].StreetIntersection.Street.TypeSuffix;
                            miSaA.preAddress = addr[i].StreetIntersection.Street.PreAddress;
							miSaA.postAddress = addr[i].StreetIntersection.Street.PostAddress;
						}
						miSaArray[0] = miSaA;
						com.teltatro.miaware.clientsdk.common.StreetAddress miSaB = new com.teltatro.miaware.clientsdk.common.StreetAddress();
						if(addr[i].StreetIntersection.IntersectingStreet != null) {
							miSaB.DirectionalPrefix = addr[i].StreetIntersection.IntersectingStreet.DirectionalPrefix;
							miSaB.DirectionalSuffix = addr[i].StreetIntersection.IntersectingStreet.DirectionalSuffix;
							miSaB.OfficialName = addr[i].StreetIntersection.IntersectingStreet.OfficialName;
							miSaB.TypePrefix = addr[i].StreetIntersection.IntersectingStreet.TypePrefix;
							miSaB.TypeSuffix = addr[i].StreetIntersection.IntersectingStreet.TypeSuffix;
                            miSaB.preAddress = addr[i].StreetIntersection.IntersectingStreet.PreAddress;
							miSaB.postAddress = addr[i].StreetIntersection.IntersectingStreet.PostAddress;
						}
						miSaArray[1] = miSaB;
						miAddr[i].IntersectingStreetAddress = miSaArray;
					}
				}
			}
			return miAddr;
		}
		
		/// <summary>
		/// Every preference value is a bool or number ToString. Booleans come out as "True" or
		/// "False", and numbers use the current culture.
		/// </summary>
		private GeocodePreference ToMiAwarePreference (GeocodeConstraints constraints) {
			if(constraints == null)
				return null;
			GeocodePreference prefs  = new GeocodePreference();	
			prefs.setProperty(GeocodePreference.KEY_closeMatchesOnly, constraints.CloseMatchesOnly.ToString());
			prefs.setProperty(GeocodePreference.KEY_fallbackToGeographic, constraints.FallbackToGeographic.ToString());
			prefs.setProperty(GeocodePreference.KEY_fallbackToPostal, constraints.FallbackToPostal.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchAddrNum, constraints.MustMatchAddressNumber.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchCountry, constraints.MustMatchCountry.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchCountrySecondarySubdivision, constraints.MustMatchCountrySecondarySubdivision.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchCountrySubdivision, constraints.MustMatchCountrySubdivision.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchInput, constraints.MustMatchInput.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchMainAddr, constraints.MustMatchMainAddress.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchMunicipality, constraints.MustMatchMunicipality.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchMunicipalitySubdivision, constraints.MustMatchMunicipalitySubdivision.ToString());
			prefs.setProperty(GeocodePreference.KEY_MustMatchPostalCode, constraints.MustMatchPostalCode.ToString());
			prefs.setProperty(GeocodePreference.KEY_maxRanges, constraints.MaxRanges.ToString());
			prefs.setProperty(GeocodePreference.KEY_maxRangeUnits, constraints.MaxRangeUnits.ToString());
			prefs.setProperty(GeocodePreference.KEY_OffsetFromCorner, constraints.OffsetFromCorner.Value.ToString());
			// Offset units are written as the keywords from CoordSys.DistanceUnitKeyword, the
			// inverse of the lookup in DefaultGeocodeConstraints.
			prefs.setProperty(GeocodePreference.KEY_cornerOffsetUnits, TeltaTro.Geometry.CoordSys.DistanceUnitKeyword(constraints.OffsetFromCorner.Unit));
			prefs.setProperty(GeocodePreference.KEY_OffsetFromStreet, constraints.OffsetFromStreet.Value.ToString());
			prefs.setProperty(GeocodePreference.KEY_streetOffsetUnits, TeltaTro.Geometry.CoordSys.DistanceUnitKeyword(constraints.OffsetFromStreet.Unit));
			return prefs;
		} 

		private Property[] ToMiAwareLocalPreference(GeocodeConstraints constraints) {
			if(constraints == null)
				return null;
			// Two fixed entries come first, then one per local constraint, so the array is exactly
			// 2 plus the count.
			int length = 2;
			if(constraints.LocalGeocodeConstraints != null)
				length+= constraints.LocalGeocodeConstraints.Count;
			Property[] localPrefs = new Property[length];
			int index = 0;
			// Both fixed entries carry the UseCASSRules value.
			localPrefs[index] = new Property("KEY_CASS_RULES",constraints.UseCASSRules.ToString());
			index++;
			localPrefs[index] = new Property("KEY_CASS_MODE",constraints.UseCASSRules.ToString());
			index++;
			if(constraints.LocalGeocodeConstraints != null && constraints.LocalGeocodeConstraints.Count>0) {
				System.Collections.IDictionaryEnumerator myEnumerator = constraints.LocalGeocodeConstraints.GetEnumerator();
				myEnumerator.Reset();
				while(myEnumerator.MoveNext()) {
					// Keys and values are stored as their ToString text, in the dictionary's
					// enumeration order.
					localPrefs[index] = new Property(myEnumerator.Key.ToString(),myEnumerator.Value.ToString());
					index++;
				}
			}
			return localPrefs;
		}

		private GeocodeResponseList [] miAwareGeocode(com.teltatro.miaware.clientsdk.common.Address [] addrs, GeocodePreference prefs, Property [] localPrefs, GeocodeConstraints constraints) {
			ServiceMessageEx response = null;
			GeocodeResponseList[] cr = null;
			try {
				ServiceFactory sf = new ServiceFactory(_url);
				ServiceMessageEx sm = new ServiceMessageEx();
				sm.ClientName = _username;
				sm.ClientPassword = _password;
				com.teltatro.miaware.clientsdk.services.locationutility.GeocodeRequest geoRequest = new com.teltatro.miaware.clientsdk.services.locationutility.GeocodeRequest();
				geoRequest.MethodName = "Geocode";
				geoRequest.Version = "4.0";
				geoRequest.Address = addrs;
				if(constraints != null) {
					// Maximum responses and dictionary usage are set only when constraints exist.
					geoRequest.MaximumResponses = constraints.MaxCandidates.ToString();
					// Each DictionaryUsage value maps to a fixed numeric code; a value not listed
					// leaves the request's default.
					switch (constraints.DictionaryUsage) {
						case DictionaryUsage.AD_AND_UD: geoRequest.DictionaryUsage = 0; break;
						case DictionaryUsage.AD_ONLY:  geoRequest.DictionaryUsage = 1; break;
						case DictionaryUsage.UD_ONLY: geoRequest.DictionaryUsage = 4; break;
						case DictionaryUsage.PREFER_AD: geoRequest.DictionaryUsage = 2; break;
						case DictionaryUsage.PREFER_UD: geoRequest.DictionaryUsage = 3; break;
					}
				}
				if(prefs != null)
					geoRequest.GeocodePreference = prefs;
				if(localPrefs != null) 
					geoRequest.LocalGeocodePreference = localPrefs;
				sm.Request = new Request[] {geoRequest};
				// Serializes the message, sends it to the stored URL, and parses the reply into a
				// new message.
				response = new ServiceMessageEx((sf.perform(sm.toXLS())));

				// Same error policy as DefaultGeocodeConstraints: only Error severity with a
				// non-empty error array throws.
				if(response.Response[0].ResponseHasErrors) {
					ErrorListType errList = response.Response[0].ErrorList;
					ErrorType[] errorsArray;
					if (errList.highestSeverity == SeverityType.Error) {
						errorsArray = errList.Error;
						string errorString = "";
						if(errorsArray != null && errorsArray.Length > 0) {
							ResourceManager geocodeRM = new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly());
							for(int i =0; i < errorsArray.Length; i++) 
								errorString += string.Format(geocodeRM.GetString("MiAwareErrorAndCode", CultureInfo.CurrentCulture),errorsArray[i].errorCode,errorsArray[i].message) + "  ";
							throw new GeocodingException(geocodeRM.GetString("miAwareServiceName") + errorString);
						}
					}
				}
				// The first response is cast to the SDK GeocodeResponse; its response lists become
				// the input of toTeltatroDotNetAddressCandidate.
				cr = ((com.teltatro.miaware.clientsdk.services.locationutility.GeocodeResponse) response.Response[0]).GeocodeResponseList;
			}
			catch (miAwareException maex) {
				throw new GeocodingException((new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly())).GetString("miAwareServiceName") + maex.ServiceMessage);
			}
			catch(Exception ex) {
				throw new GeocodingException(ex.Message);
			}
			return cr;
		}

		/// <summary>
		/// Verfies that the url matches to a valid miaware location utility server.
		/// Returns the server message.
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		private string verifyUrl(string url) {
			ResourceManager geocodeStrManager = new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly());
			// Asks the endpoint for its version channel. The body it returns is the XML that
			// verifyService checks.
			WebRequest req = WebRequest.Create(url + "?channel=Version&SOAPAction=TeltaTroEMX");
			HttpWebResponse response = null;
			string error= null;
			string msg = null;
		
			try {
				// Only failures of GetResponse are caught here. Each exception type maps to its
				// own localized message, and a WebException message includes the URL.
				response= (HttpWebResponse) req.GetResponse();
			} 
			catch (WebException wexp) { 
				error = string.Format(geocodeStrManager.GetString("NotValidEnvinsaServer", CultureInfo.CurrentCulture), url);
			} 
			catch (System.NotSupportedException wex) {
				error = geocodeStrManager.GetString("UnsupportedUri", CultureInfo.CurrentCulture);
			}
			catch (System.UriFormatException uFex) { 
					error = geocodeStrManager.GetString("MalformedUri", CultureInfo.CurrentCulture);
			}
		
			if (error != null) {
				if (response != null) 
					response.Close();
				throw new GeocodingException(error);
			}

			// The whole body is read into a string before the response and streams are closed.
			Stream respStream = response.GetResponseStream();
			StreamReader stream = new StreamReader(respStream);
			msg = stream.ReadToEnd();
			
			if (response != null) 
				response.Close();
			stream.Close();
			respStream.Close();
			return msg;
		}
	
		/// <summary>
		/// Passes only when the root's Service element reads exactly "LocationUtility" and the
		/// version check below holds.
		/// </summary>
		private bool verifyService(string serverResponse) {
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(serverResponse);
			XmlNode root = doc.DocumentElement;
		  
			string service =root[ELEMENT_SERVICE_NAME].InnerText;
			if(service.Length<=0 || !service.Equals(LOCATION_UTILITY_SERVICE))
				return false;
			// Reads the single character at index 2 of the Version text as an integer and requires
			// it to be at least 4. For example, text "1.5" passes and "1.3" fails. Text shorter
			// than three characters, or a non-digit at that place, throws.
			if(!(Int32.Parse(root[ELEMENT_VERSION_NAME].InnerText.Substring(2,1))>=4))
				return false;
			return true;
		}
	
		/// <summary>
		/// Success means only that the HTTP request did not raise a WebException. The response is
		/// closed without being read.
		/// </summary>
		private void Authenticate(string url, string username, string password) {
			if(username.Length == 0)
				return;
		
			string auth_string = "?emx=authenticate&user=";
			// User name and password are escaped with Uri.EscapeDataString; the password parameter
			// is left out when it is empty.
			auth_string+=Uri.EscapeDataString(username);
			if(password.Length != 0) {
				auth_string+="&password=";
				auth_string+=Uri.EscapeDataString(password);
			}
			WebRequest req = WebRequest.Create(url + auth_string);
		
			try {
				HttpWebResponse response = (HttpWebResponse) req.GetResponse();
				response.Close();
			}	catch (WebException ex) { 
					// The failure message shows the URL and username, with the password masked as
					// asterisks.
					throw new GeocodingException(
						string.Format((new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly())).GetString("UnableToAuthenticate", CultureInfo.CurrentCulture),url,username,"****"));
				}
		} 
	}
}
