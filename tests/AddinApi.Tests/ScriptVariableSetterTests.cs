using TeltaTro.Types;
using Xunit;

namespace AddinApi.Tests
{
    public class ScriptVariableSetterTests
    {
        // 015: float and logical script variables are set bare, as they are declared.
        [Fact]
        public void FloatAndLogicalScriptVariablesAreSetUnquoted()
        {
            var host = new TeltaTroProHost.TeltaTroProHost();
            var script = host.Scripts.CreateScript(ScriptType.MapBasic, "Buffer");
            script.Variables.Add("width", "Width", ScriptVariableType.Float).Value = "2.5";
            script.Variables.Add("dissolve", "Dissolve", ScriptVariableType.Logical).Value = "True";

            Assert.Equal("width = 2.5\ndissolve = True\n", script.VariableSetters);
        }
    }
}
