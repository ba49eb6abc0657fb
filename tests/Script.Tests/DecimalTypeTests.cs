using TeltaTro.MapBasic.Program;
using TeltaTro.MapBasic.Symbols;
using Xunit;

namespace Script.Tests
{
    /// <summary>The type checks of a Decimal column or internal variable against other numeric types.</summary>
    public class DecimalTypeTests
    {
        [Fact]
        public void ADecimalTakesAnotherDecimalAndPassesNumericChecks()
        {
            DecimalType money = new DecimalType(new IntegerConst(8), new IntegerConst(2));

            Assert.True(money.IsNumeric);
            Assert.True(DecimalType.Ref.CanAccept(money));
            Assert.True(money.CanBecome(DecimalType.Ref));
            Assert.True(NumericType.Ref.CanAccept(money));
        }
    }
}
