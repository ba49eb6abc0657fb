/*
 * Groups the optional service contact details that ConfigurationReader fills in: primary person
 * and organization, position, postal address, phone, fax and email. It declares no constructor, so
 * every property stays null until the reader finds the matching element. ContactPersonPrimary and
 * ContactAddress likewise stay null when their blocks are absent.
 */
namespace TeltaTro.Wms
{
	/// <summary>
	/// Summary description for ContactInformationType.
	/// </summary>
	internal class ContactInformationType
	{
    private ContactPersonPrimaryType _cppt;
    private string _contactPosition;
    private ContactAddressType _cat;
    private string _contactVoiceTelephone;
    private string _contactFacsimileTelephone;
    private string _contactElectronicMailAddress;

    public ContactPersonPrimaryType ContactPersonPrimary
    {
      get{return _cppt;}
      set{_cppt = value;}
    }

    public string ContactPosition
    {
      get{return _contactPosition;}
      set{_contactPosition = value;}
    }

    public ContactAddressType ContactAddress
    {
      get{return _cat;}
      set{_cat = value;}
    }

    public string ContactVoiceTelephone
    {
      get{return _contactVoiceTelephone;}
      set{_contactVoiceTelephone = value;}
    }

    public string ContactFacsimileTelephone
    {
      get{return _contactFacsimileTelephone;}
      set{_contactFacsimileTelephone = value;}
    }

    
    public string ContactElectronicMailAddress
    {
      get{return _contactElectronicMailAddress;}
      set{_contactElectronicMailAddress = value;}
    }
	}
}
