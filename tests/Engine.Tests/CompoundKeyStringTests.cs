using System.Linq;
using TeltaTro.Data.Common;
using Xunit;

namespace Engine.Tests
{
    public class CompoundKeyStringTests
    {
        // A compound key is written as length-prefixed parts and read back part by part.
        [Fact]
        public void PartsAreReadBackAsWritten()
        {
            string key = ConcatenatedKeyStringParser.ConcatenateStrings("ab", "c:d", null);
            ConcatenatedKeyStringParser parts = new ConcatenatedKeyStringParser(key);
            Assert.Equal(new[] { "ab", "c:d", "" }, parts.ToArray());
            Assert.Equal(new[] { "" }, new ConcatenatedKeyStringParser(ConcatenatedKeyStringParser.ConcatenateStrings((string)null)).ToArray());
            // The parser is enumerated again, e.g. counted and then read.
            Assert.Equal(3, parts.Count());
        }
    }
}
