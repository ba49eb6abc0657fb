using TeltaTro.Data;
using Xunit;

namespace Engine.Tests
{
    public class ColumnOwnershipTests
    {
        // A column belongs to one table structure at a time; one replaced through an indexer is free again.
        [Fact]
        public void AColumnReplacedThroughAnIndexerCanBeAddedElsewhere()
        {
            TableInfoMemTable first = new TableInfoMemTable("first");
            Column byIndex = ColumnFactory.CreateIntColumn("a");
            Column byAlias = ColumnFactory.CreateIntColumn("b");
            first.Columns.Add(byIndex);
            first.Columns.Add(byAlias);
            first.Columns[0] = ColumnFactory.CreateIntColumn("c");
            first.Columns["b"] = ColumnFactory.CreateIntColumn("d");

            TableInfoMemTable second = new TableInfoMemTable("second");
            second.Columns.Add(byIndex);
            second.Columns.Add(byAlias);
            Assert.Equal(new[] { "c", "d" }, new[] { first.Columns[0].Alias, first.Columns[1].Alias });
            Assert.Equal(2, second.Columns.Count);
        }
    }
}
