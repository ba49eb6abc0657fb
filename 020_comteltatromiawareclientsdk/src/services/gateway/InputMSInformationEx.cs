using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;


namespace com.teltatro.miaware.clientsdk.services.gateway
{
	/// <summary>
	/// Extended Input MS Information
	/// Extra vendor parameter may be passed to the server for backend MLS
	/// </summary>
	public class InputMSInformationEx : InputMSInformation
	{
		/// <summary>
		/// These are the vendor names the caller may pass; Vendor also accepts any other string.
		/// </summary>
		public const string VENDOR_ERICSSON = "Ericsson";
		public const string VENDOR_NORTEL = "Nortel";
		public const string VENDOR_OPENWAVE = "Openwave";
		public const string VENDOR_PARLAY = "Parlay";

		private string m_vendor = null;

		public virtual string Vendor
		{
			get
			{
				return m_vendor;
			}
			set
			{
				m_vendor = value;
			}
		}

		/// <summary>
		/// Constructor for an ExtendedInputMSI with Vendor parameter speicified
		/// </summary>
		/// <param name="vendorName">Name of Backend MLS Vendor on VendorName</param>
		public InputMSInformationEx(string vendorName)
		{
			m_vendor = vendorName;
		}

		/// <summary>
		/// Empty Constructor
		/// for Serialization
		/// </summary>
		public InputMSInformationEx()
		{
		}

		public override InputMSInformationType toXLS()
		{
			// This builds the extended stub type so vendor is included, while returning it through
			// the base type's signature.
			InputMSInformationTypeEx input = new InputMSInformationTypeEx();

			if (MSIDValue != null)
				input.msIDValue = MSIDValue;

			input.msIDType = MSIDType;


			if (isEncryptionTypeSpecified)
			{
				input.encription = EncryptionType;
			}

			if (isMSInfoSpecified)
			{
				input.MSInfo = MSInfo;
			}

			// A null vendor leaves the element out, so this behaves like the base conversion.
			if (Vendor != null)
				input.vendor = Vendor;

			return input;
		}
	}
}
