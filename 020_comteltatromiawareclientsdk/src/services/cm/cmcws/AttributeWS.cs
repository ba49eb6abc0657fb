using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
    /// <summary>
    /// Concrete IAttribute: a name and a data type, which also serves as a query template's
    /// value placeholder.
    /// </summary>
    public class AttributeWS : IAttribute
    {
        private string m_name;
        private AttributeDataType m_type = AttributeDataType.UNKNOWN;

        public AttributeWS(string name, AttributeDataType type)
        {
            m_name = name;
            m_type = type;
        }

        internal AttributeWS(string name, DataType type)
            : this(name, (AttributeDataType)Enum.ToObject(typeof(AttributeDataType), type))
        {
        }

        internal AttributeWS(ValuePlaceHolderType placeHolder)
        {
            m_name = placeHolder.name;
            if (placeHolder.dataTypeSpecified)
                m_type = (AttributeDataType)Enum.ToObject(typeof(AttributeDataType), placeHolder.dataType);
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public AttributeDataType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        internal ValuePlaceHolderType ToValuePlaceHolderType()
        {
            ValuePlaceHolderType vph = new ValuePlaceHolderType();
            vph.name = Name;
            vph.dataType = (DataType)Enum.ToObject(typeof(DataType), Type);
            vph.dataTypeSpecified = true;
            return vph;
        }

        public override string ToString()
        {
            return Name + ", " + Type;
        }
    }
}
