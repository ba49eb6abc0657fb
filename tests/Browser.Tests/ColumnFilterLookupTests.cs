using TeltaTro.Browser;
using TeltaTro.Browser.Windows.Application;
using Xunit;

namespace Browser.Tests
{
	/// <summary>
	/// Finding a column's own part of the browser's filter, as the condition filters window does to show that
	/// column's conditions.
	/// </summary>
	public class ColumnFilterLookupTests
	{
		[Fact]
		public void AnOrAcrossTwoColumnsIsNeitherColumnsOwnFilter()
		{
			IBrowserDataFilter filter = new BrowserDataFilterOr(new BrowserDataFilterColumnEquals("State", "Ohio"),
				new BrowserDataFilterColumnEquals("Region", "West"));

			Assert.Null(BrowserFilterOperations.GetColumnFilter("State", filter));
		}

		[Fact]
		public void APartOverAnotherConditionLeavesTheColumnsPartFound()
		{
			IBrowserDataFilter state = new BrowserDataFilterColumnEquals("State", "Ohio");
			IBrowserDataFilter filter = new BrowserDataFilterAnd(state, new BrowserDataFilterNot(new BrowserDataFilterOr(
				new BrowserDataFilterColumnEquals("Region", "West"), new BrowserDataFilterColumnEquals("Capital", "Salem"))));

			Assert.Same(state, BrowserFilterOperations.GetColumnFilter("State", filter));
		}
	}
}
