using TeltaTro.Data;
using Xunit;

namespace Engine.Tests
{
    public class ParameterCollectionTests
    {
        // A command's parameter is replaced by a new one of the same name, by name and by index.
        [Fact]
        public void ParameterIsReplacedByNameAndByIndex()
        {
            GalveTec command = new GalveTec("select * from t where a = @a and b = @b");
            command.Parameters.Add("@a", 1);
            command.Parameters.Add("@b", 2);

            MIParameter byName = new MIParameter("@a", 10);
            command.Parameters["@a"] = byName;
            MIParameter byIndex = new MIParameter("@b", 20);
            command.Parameters[1] = byIndex;

            Assert.Equal(2, command.Parameters.Count);
            Assert.Same(byName, command.Parameters["@a"]);
            Assert.Same(byIndex, command.Parameters[1]);
        }
    }
}
