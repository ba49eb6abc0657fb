// Plain stand-in of the desktop host's help viewer (part of the host program): it keeps the help
// folder it is given and opens no viewer.
namespace Teltatro.MiPro.Help
{
    public class HelpViewerInvoker
    {
        public HelpViewerInvoker(string helpPath)
        {
            HelpPath = helpPath;
        }

        /// <summary>
        /// The folder of the viewer's help files.
        /// </summary>
        public string HelpPath { get; }

        /// <summary>
        /// Would show the help collection at the page that the keyword finds; shows nothing here.
        /// </summary>
        public void InvokeHelp(string collectionFile, string page, string keyword)
        {
        }
    }
}
