/*
 * Starts a new feedback email. The single shared instance, when executed, builds a mailto URI and
 * hands it to Process.Start, so the system's handler for that scheme composes the message.
 */
using System;
using TeltaTro.Windows.Framework;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace TeltaTro.Windows.Commands
{
    ///<summary>
    /// Create a feedback email
    ///</summary>
    [Category("GrandePreview Commands")]
    [DisplayName("Help - Leave Feedback: Email TeltaTro")]
    [Description("Create an email addressed to TeltaTro to leave feedback")]
    public sealed class HelpEmailFeedbackCommand : CommandBase
    {
        // singleton for Command
        public static readonly HelpEmailFeedbackCommand Instance = new HelpEmailFeedbackCommand();

        /// <summary>
        /// The private constructor makes Instance the only object of this command.
        /// </summary>
        private HelpEmailFeedbackCommand()
            :base(true)
        {
        }

        #region CommandBase overrides

        public override void Execute()
        {
            string strEmail = String.Format("mailto:{0}", "feedback@grandepreview.example");
            Process.Start(strEmail);
        }

        #endregion
    }
}
