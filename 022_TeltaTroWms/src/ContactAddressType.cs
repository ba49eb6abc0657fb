/*
 * Holds the postal address of the service contact as six string properties, filled by
 * ConfigurationReader from the required ContactAddress children. The constructor sets every part
 * to an empty string, so a fresh instance returns no null part unless null is assigned later.
 */
namespace TeltaTro.Wms
{
  /// <summary>
  /// Summary description for ContactAddressType.
  /// </summary>
  internal class ContactAddressType
  {
	  private string _addressType;
    private string _address;
    private string _city;
    private string _stateOrProvince;
    private string _postCode;
    private string _country;

  
    public string AddressType
    {
      get{return _addressType;}
      set{_addressType = value;}
    }

    public string Address
    {
      get{return _address;}
      set{_address = value;}
    }

    public string City
    {
      get{return _city;}
      set{_city = value;}
    }


    public string StateOrProvince
    {
      get{return _stateOrProvince;}
      set{_stateOrProvince = value;}
    }

    public string PostCode
    {
      get{return _postCode;}
      set{_postCode = value;}
    }

    public string Country
    {
      get{return _country;}
      set{_country = value;}
    }

    public ContactAddressType()
    {
        _addressType = string.Empty;
        _address = string.Empty;
        _city = string.Empty;
        _stateOrProvince = string.Empty;
        _postCode = string.Empty;
        _country = string.Empty;
    }
  }
}
