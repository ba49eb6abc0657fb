/*
 * Extends AttributeWS with the name of the source attribute it maps to and a primary-key flag. It
 * can be built from plain values or from a stub attribute, and ToMappedAttributeType converts it
 * back into a MappedAttributeType stub.
 */
using System;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
  // Summary:
  //		Content attribute class.
  public class ContentAttributeWS : AttributeWS, IContentAttribute
  {
    #region constructors

    // Summary:
    //		Content attribute class.
    internal ContentAttributeWS(string name, string source, bool isPrimaryKey, AttributeDataType type) 
      : base(name, type)
    {
      SourceName = source;
      IsPrimaryKey = isPrimaryKey;
    }

    // Summary:
    //		Create a content attribute from a mapped attribute type.
    internal ContentAttributeWS(CMCAttributeType attr) : base(attr.name, attr.dataType)
    {
      // Other CMCAttributeType kinds carry no mapping, so SourceName stays null and IsPrimaryKey
      // stays false.
      if (attr is MappedAttributeType)
      {
        m_sourceName = ((MappedAttributeType)attr).sourceAttributeName;
        m_isPrimaryKey = ((MappedAttributeType)attr).primaryKey;
      }
    }

    #endregion


    #region functions

    // Summary:
    //		Convert a ContentAttributeWS to a MappedAttributeType.
    internal MappedAttributeType ToMappedAttributeType()
    {
      MappedAttributeType attr = new MappedAttributeType();
      attr.name = Name;
      // Enum.ToObject converts by numeric value. The AttributeDataType members therefore need the
      // same numbers as the matching DataType members, or the stub gets a different type.
      attr.dataType = (DataType)Enum.ToObject(typeof(DataType), Type);
      attr.sourceAttributeName = SourceName;
      attr.primaryKey = IsPrimaryKey;
      return attr;
    }

    #endregion

    #region IContentAttribute member

    public string SourceName
    {
      get { return m_sourceName; }
      set { m_sourceName = value; }
    }

    public bool IsPrimaryKey
    {
      get { return m_isPrimaryKey; }
      set { m_isPrimaryKey = value; }
    }

    #endregion

    #region attributes

    private string m_sourceName;
    private bool m_isPrimaryKey;

    #endregion
  }
}
