using System;
using System.Globalization;
using System.Xml;

namespace com.teltatro.miaware.clientsdk.dac.attribute
{
    /// <summary>
    /// Whether a right operand is a literal value or a named parameter filled in later.
    /// </summary>
    public enum AttributeValueTypes
    {
        SCALAR_VALUE,
        SCALAR_PARAMETER,
    }

    /// <summary>
    /// The scalar types a filter compares; ToString gives the name the service uses.
    /// </summary>
    public class ScalarAttributeType
    {
        public static readonly ScalarAttributeType BOOLEAN = new ScalarAttributeType("BOOLEAN", false);
        public static readonly ScalarAttributeType DATE = new ScalarAttributeType("DATE", false);
        public static readonly ScalarAttributeType STRING = new ScalarAttributeType("STRING", false);
        public static readonly ScalarAttributeType DOUBLE = new ScalarAttributeType("DOUBLE", true);
        public static readonly ScalarAttributeType INTEGER = new ScalarAttributeType("INTEGER", true);

        private readonly string m_name;
        private readonly bool m_numeric;

        private ScalarAttributeType(string name, bool numeric)
        {
            m_name = name;
            m_numeric = numeric;
        }

        public bool IsNumeric
        {
            get { return m_numeric; }
        }

        /// <summary>
        /// The type of the given name, matched without regard to case; null when unknown.
        /// </summary>
        public static ScalarAttributeType GetType(string name)
        {
            foreach (ScalarAttributeType t in new ScalarAttributeType[] { BOOLEAN, DATE, STRING, DOUBLE, INTEGER })
                if (string.Equals(t.m_name, name, StringComparison.OrdinalIgnoreCase)) return t;
            return null;
        }

        public override string ToString()
        {
            return m_name;
        }
    }

    public interface IScalarAttributeDefinition
    {
        string Name { get; }
        ScalarAttributeType Type { get; }
    }

    public interface IScalarAttributeValue
    {
        AttributeValueTypes AttributeValueType { get; }
        ScalarAttributeType Type { get; }
        bool IsNull { get; }
        string String { get; }
        double Double { get; }
        bool Boolean { get; }
        DateTime DateTime { get; }
        void Set(string val);
    }

    public interface IScalarAttributeParameter : IScalarAttributeValue
    {
        string ParameterName { get; }
    }

    public class ScalarAttributeDefinitionImpl : IScalarAttributeDefinition
    {
        private readonly string m_name;
        private readonly ScalarAttributeType m_type;

        public ScalarAttributeDefinitionImpl(string name, ScalarAttributeType type)
        {
            m_name = name;
            m_type = type;
        }

        public string Name
        {
            get { return m_name; }
        }

        public ScalarAttributeType Type
        {
            get { return m_type; }
        }
    }

    /// <summary>
    /// A literal value, held as its text in invariant form (dates as yyyy-MM-dd); a null text is
    /// the null value of its type.
    /// </summary>
    public class ScalarAttributeValueImpl : IScalarAttributeValue
    {
        private string m_value;
        private readonly ScalarAttributeType m_type;

        public ScalarAttributeValueImpl(ScalarAttributeType type) : this((string)null, type)
        {
        }

        public ScalarAttributeValueImpl(string value, ScalarAttributeType type)
        {
            m_value = value;
            m_type = type;
        }

        public ScalarAttributeValueImpl(string value) : this(value, ScalarAttributeType.STRING)
        {
        }

        public ScalarAttributeValueImpl(bool value) : this(XmlConvert.ToString(value), ScalarAttributeType.BOOLEAN)
        {
        }

        public ScalarAttributeValueImpl(double value) : this(XmlConvert.ToString(value), ScalarAttributeType.DOUBLE)
        {
        }

        public ScalarAttributeValueImpl(DateTime value) : this(value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), ScalarAttributeType.DATE)
        {
        }

        public virtual AttributeValueTypes AttributeValueType
        {
            get { return AttributeValueTypes.SCALAR_VALUE; }
        }

        public ScalarAttributeType Type
        {
            get { return m_type; }
        }

        public bool IsNull
        {
            get { return m_value == null; }
        }

        public string String
        {
            get { return m_value; }
        }

        public double Double
        {
            get { return XmlConvert.ToDouble(m_value); }
        }

        public bool Boolean
        {
            get { return XmlConvert.ToBoolean(m_value.ToLowerInvariant()); }
        }

        public DateTime DateTime
        {
            get { return XmlConvert.ToDateTime(m_value, XmlDateTimeSerializationMode.Unspecified); }
        }

        public void Set(string val)
        {
            m_value = val;
        }

        public override string ToString()
        {
            return m_value;
        }
    }

    /// <summary>
    /// A named parameter; it is resolved once Set gives it a value.
    /// </summary>
    public class ScalarAttributeParameterImpl : ScalarAttributeValueImpl, IScalarAttributeParameter
    {
        private readonly string m_name;

        public ScalarAttributeParameterImpl(string name, ScalarAttributeType type) : base((string)null, type)
        {
            m_name = name;
        }

        public override AttributeValueTypes AttributeValueType
        {
            get { return AttributeValueTypes.SCALAR_PARAMETER; }
        }

        public string ParameterName
        {
            get { return m_name; }
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
