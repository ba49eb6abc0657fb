/*
 * Opens the product's feedback survey page by handing its address to Process.Start when the single
 * shared instance is executed.
 */
using TeltaTro.Windows.Framework;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace TeltaTro.Windows.Commands
{
    ///<summary>
    /// Open the feedback survey
    ///</summary>
    [Category("GrandePreview Commands")]
    [DisplayName("Help - Do a survey")]
    [Description("Do a survey on GrandePreview")]
    public sealed class HelpFeedbackSurveyCommand : CommandBase
    {
        // singleton for Command
        public static readonly HelpFeedbackSurveyCommand Instance = new HelpFeedbackSurveyCommand();

        /// <summary>
        /// Because the constructor is private, Instance is the only way to reach this command.
        /// </summary>
        private HelpFeedbackSurveyCommand()
            : base(true)
        {
        }

        #region CommandBase overrides

        public override void Execute()
        {
            Process.Start("www.grandepreview.example/grandesurvey");
        }

        #endregion
    }
}
