using System.Collections.Generic;
using TeltaTro.Data;
using TeltaTro.Data.Common;
using Xunit;

namespace Engine.Tests
{
    // Values, columns and features that Equals calls equal must hash alike, or sets and dictionaries miss them.
    public class ValueEqualityTests
    {
        static Columns IntColumns(params string[] aliases)
        {
            Columns columns = new Columns();
            foreach (string alias in aliases)
                columns.Add(ColumnFactory.CreateIntColumn(alias));
            return columns;
        }

        [Fact]
        public void ANullValueDoesNotEqualASetOne()
        {
            Columns columns = IntColumns("a");
            AttributeValue cleared = new AttributeValue(columns[0]);
            cleared.SetInt(5);
            cleared.SetNull();
            AttributeValue five = new AttributeValue(columns[0]);
            five.SetInt(5);
            Assert.False(cleared.Equals(five));

            Column name = ColumnFactory.CreateStringColumn("name", 10);
            AttributeValue unset = new AttributeValue(name);
            AttributeValue text = new AttributeValue(name);
            text.SetString("x");
            Assert.False(unset.Equals(text));
        }

        [Fact]
        public void EqualColumnsAndValuesAreFoundInASet()
        {
            Column upper = ColumnFactory.CreateIntColumn("NAME");
            Assert.Equal(upper, ColumnFactory.CreateIntColumn("Name"));
            Assert.Contains(ColumnFactory.CreateIntColumn("Name"), new HashSet<Column> { upper });

            Columns columns = IntColumns("a", "b");
            AttributeValue inA = new AttributeValue(columns[0]);
            inA.SetInt(7);
            AttributeValue inB = new AttributeValue(columns[1]);
            inB.SetInt(7);
            Assert.Equal(inA, inB);
            Assert.Contains(inB, new HashSet<AttributeValue> { inA });
        }

        [Fact]
        public void FeaturesWithEqualValuesAreOneEntryInASet()
        {
            Columns columns = IntColumns("a", "b");
            SimpleFeature first = new SimpleFeature(columns);
            SimpleFeature second = new SimpleFeature(columns);
            first.Attributes[0].SetInt(1);
            second.Attributes[0].SetInt(1);
            Assert.Equal(first, second);
            Assert.Single(new HashSet<SimpleFeature> { first, second });

            Feature one = new Feature(columns, new object[] { 1, 2 });
            Feature other = new Feature(columns, new object[] { 1, 2 });
            Assert.Equal(one, other);
            Assert.Single(new HashSet<Feature> { one, other });
        }
    }
}
