/*
 * Opens the product website in the system's handler for web addresses when the single shared
 * instance of this command is executed.
 */
using TeltaTro.Windows.Framework;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace TeltaTro.Windows.Commands
{
    ///<summary>
    /// Open the product website
    ///</summary>
    [Category("GrandePreview Commands")]
    [DisplayName("Help - GrandePreview Website")]
    [Description("Show GrandePreview website")]
    public sealed class HelpGrandeWebSiteCommand : CommandBase
    {
        // singleton for Command
        public static readonly HelpGrandeWebSiteCommand Instance = new HelpGrandeWebSiteCommand();

        /// <summary>
        /// The private constructor makes Instance the only object of this command.
        /// </summary>
        private HelpGrandeWebSiteCommand()
            :base(true)
        {
        }

        #region CommandBase overrides

        public override void Execute()
        {
            // Unlike the survey command, this address includes an explicit http scheme.
            Process.Start("http://www.grandepreview.example/grandepreview");
        }

        #endregion
    }
}
