// Stand-in for the host's script engine as the add-in API reaches it: it keeps every statement run
// and expression evaluated, in order, and answers an evaluation through the function its owner gives.
// The rest of the core's controller is plain: no menu command, label or layout, no help, and no
// licensed feature.
using System;
using System.Collections.Generic;
using TeltaTro.MelsaNex.Interop;
using TeltaTroPro;

namespace TeltaTroProHost
{
    public class ScriptRecorder : ICommandController
    {
        private readonly Func<string, string> _answer;

        /// <param name="answer">The value of an expression (null answers an empty string).</param>
        public ScriptRecorder(Func<string, string> answer = null)
        {
            _answer = answer ?? (e => string.Empty);
        }

        /// <summary>
        /// The statements run and expressions evaluated, in order.
        /// </summary>
        public List<string> Commands { get; } = new List<string>();

        public void RunMapBasicCommand(string command, bool echo = false, bool reportErrors = false)
        {
            Commands.Add(command);
        }

        public string EvalMapBasicCommand(string expression, bool reportErrors, bool echo = false)
        {
            Commands.Add(expression);
            return _answer(expression) ?? string.Empty;
        }

        /// <summary>
        /// The metadata of a table, read one key after another (TableInfo keys are not kept here).
        /// </summary>
        public IDictionary<string, string> GetTableMetadata(string tableAlias)
        {
            return new Dictionary<string, string>();
        }

        public void EnableCommand(int commandId, bool enable) { }

        public bool IsFeatureLicensed(string feature, bool showMessage) { return false; }

        public List<LabelFontDefinition> GetSelectedLabelsFont() { return new List<LabelFontDefinition>(); }

        public object LayoutCommand(int windowId) { return null; }

        public void ShowContextHelp(int helpId) { }
    }
}
