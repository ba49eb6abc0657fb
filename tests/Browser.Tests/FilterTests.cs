using TeltaTro.Browser;
using Xunit;

namespace Browser.Tests
{
	public class FilterTests
	{
		[Fact]
		public void ConditionFilterText_CarriesParametersAndNeverTheValues()
		{
			BrowserDataFilterColumn name = new BrowserDataFilterColumnEquals("Name", "O'Hara");
			BrowserDataFilterColumn text = new BrowserDataFilterColumnContains("Name", "x\" or 1=1");
			IBrowserDataFilter filter = new BrowserDataFilterAnd(name, new BrowserDataFilterNot(text));

			Assert.Equal(string.Format("(\"Name\" = {0}) AND (NOT (InStr(\"Name\", {1}) != 0))", name.Parameter, text.Parameter), filter.ToString());
			Assert.NotEqual(name.Parameter, text.Parameter);

			// A clone gets parameters of its own, so both can stand in one query.
			BrowserDataFilterAnd clone = (BrowserDataFilterAnd)filter.Clone();
			IBrowserDataFilterColumn cloned = (IBrowserDataFilterColumn)clone.Filters[0];
			Assert.NotEqual(name.Parameter, cloned.Parameter);
			Assert.Equal("O'Hara", cloned.Value);
		}
	}
}
