/*
 * Holds the contact person and organization read from ContactPersonPrimary. Both start as empty
 * strings, so a new instance never reports null for them.
 */
namespace TeltaTro.Wms
{
  /// <summary>
  /// Summary description for ContactPersonPrimaryType.
  /// </summary>
  internal class ContactPersonPrimaryType
  {
    private string _contactPerson;
    private string _contactOrganization;

    public string ContactPerson
    {
      get{return _contactPerson;}
      set{_contactPerson = value;}
    }

    public string ContactOrganization
    {
      get{return _contactOrganization;}
      set{_contactOrganization = value;}
    }

    public ContactPersonPrimaryType()
    {
        _contactPerson = string.Empty;
        _contactOrganization = string.Empty;
    }
  }
}
