using System;
using System.IO;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.dac.attribute;
using com.teltatro.miaware.clientsdk.dac.expr;
using com.teltatro.miaware.clientsdk.dac.expr.impl;
using Xunit;

namespace LocationServices.Tests
{
    public class FilterConversionTests
    {
        // A range goes out as a filter type and comes back through the XML serializer.
        static ISimpleAttributeFilter RoundTrip(string name, ScalarAttributeType type, IScalarAttributeValue low, IScalarAttributeValue high)
        {
            var filter = new SimpleAttributeFilterImpl(new ScalarAttributeDefinitionImpl(name, type), new[] { low, high }, SimpleAttributeOperator.BETWEEN);
            object sent = FilterConversion.ToFilter(filter);
            var serializer = new XmlSerializer(sent.GetType());
            var text = new StringWriter();
            serializer.Serialize(text, sent);
            return (ISimpleAttributeFilter)FilterConversion.ToFilter(serializer.Deserialize(new StringReader(text.ToString())), null);
        }

        [Fact]
        public void ANumericRangeFromAParameterToALiteralKeepsItsBounds()
        {
            ISimpleAttributeFilter read = RoundTrip("Speed", ScalarAttributeType.DOUBLE,
                new ScalarAttributeParameterImpl("low", ScalarAttributeType.DOUBLE), new ScalarAttributeValueImpl(100.0));

            Assert.Equal("low", ((IScalarAttributeParameter)read.GetRightOperand(0)).ParameterName);
            Assert.Equal(100.0, read.GetRightOperand(1).Double);
        }

        [Fact]
        public void StringAndDateRangesFromAParameterToALiteralKeepTheirBounds()
        {
            ISimpleAttributeFilter names = RoundTrip("Name", ScalarAttributeType.STRING,
                new ScalarAttributeParameterImpl("from", ScalarAttributeType.STRING), new ScalarAttributeValueImpl("M"));
            ISimpleAttributeFilter dates = RoundTrip("Built", ScalarAttributeType.DATE,
                new ScalarAttributeParameterImpl("since", ScalarAttributeType.DATE), new ScalarAttributeValueImpl(new DateTime(2020, 5, 1)));

            Assert.Equal("from", ((IScalarAttributeParameter)names.GetRightOperand(0)).ParameterName);
            Assert.Equal("M", names.GetRightOperand(1).String);
            Assert.Equal("since", ((IScalarAttributeParameter)dates.GetRightOperand(0)).ParameterName);
            Assert.Equal(new DateTime(2020, 5, 1), dates.GetRightOperand(1).DateTime);
        }
    }
}
