/*
 * Runs MapBasic code against an Application. RunCommand parses a command string and generates each
 * statement into one RunTarget built in the constructor. RunWorkspace parses a workspace preamble
 * and then passes the remaining text to RunCommand. RunMbx parses an MBX file and runs it on a new
 * engine and target.
 */
using System.IO;

using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Program;

using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Engine;
using TeltaTro.Windows.Application;

using TeltaTro.MBX;

namespace TeltaTro.MIx
{
    public class MIx : IMIx
    {
        private Application _miPro;
        private MBParser _mbParser;
        private RunTarget _runTarget;

        public void Dispose()
        {
            _miPro = null;
            _runTarget = null;
        }

        public MIx(Application miPro)
        {
            _miPro = null;
            _mbParser = new MBParser(TeltaTro.MapBasic.MBEncoding.AppEncoding.GetDefaultEncoding());
            _miPro = miPro;

            //Create new engine and target
            MbEngine runEngine = new MbEngine(this._miPro);
            // The shared target gets an empty path, whereas RunMbx passes the file path.
            _runTarget = new RunTarget(runEngine, this._miPro,"");
        }

        public void RunMbx(string mbxPath)
        {
                MbxParser mbxParser = new MbxParser();
                ParseTree mbxParseTree = mbxParser.Parse(mbxPath);
                MbEngine runEngine = new MbEngine(_miPro);
                // Each MBX run gets its own engine and target instead of reusing _runTarget.
                RunTarget runTarget = new RunTarget(runEngine, this._miPro, mbxPath);
                runTarget.Gen(mbxParseTree);
        }
        public void RunWorkspace(string workspacePath)
        {
            using (StreamReader streamReader = new StreamReader(workspacePath))
            {
                // The reader has not read anything yet, so ReadToEnd returns the text from
                // wherever this parse leaves the base stream.
                _mbParser.ParseWorPreamble(streamReader.BaseStream, workspacePath);
                RunCommand(streamReader.ReadToEnd());
            }
        }

        public void RunCommand(string command)
        {
            Block block = _mbParser.Parse(command);
            foreach (Statement statement in block.Statements)
            {
                // Statements are generated in block order, and every RunCommand call uses the same
                // target.
                statement.Gen(_runTarget);
            }
        }

        public IApplication MiPro { get { return _miPro; } }

    }
}
