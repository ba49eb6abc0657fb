using System.Globalization;
using System.Threading;
using TeltaTro.Windows.Controls;
using Xunit;

namespace Browser.Tests
{
	/// <summary>The check that the condition filters window puts on the value typed for a decimal column.</summary>
	public class DecimalValidatorTests
	{
		[Fact]
		public void WithNoDecimalsTheFractionIsDroppedNotJoinedToTheWholePart()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
			Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
			try
			{
				string newValue;
				int start, length;
				Assert.False(new DecimalValidator(0).ValidateText("12.5", 4, 0, out newValue, out start, out length));
				Assert.Equal("12", newValue);
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = culture;
			}
		}
	}
}
