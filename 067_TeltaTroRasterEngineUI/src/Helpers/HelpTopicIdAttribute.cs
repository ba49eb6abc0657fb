using System;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Class to identify short and detail help documents for wizard steps.
    /// </summary>
    public class HelpTopicIdAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the summary help topic id
        /// </summary>
        public HelpTopic SummaryHelpId { get; set; }
        /// <summary>
        /// Gets or sets the detail help topic id
        /// </summary>
        public HelpTopic DetailHelpId { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="summaryHelpId">summary help id.</param>
        /// <param name="detailHelpId">detail help id.</param>
        public HelpTopicIdAttribute(HelpTopic summaryHelpId, HelpTopic detailHelpId)
        {
            this.SummaryHelpId = summaryHelpId;
            this.DetailHelpId = detailHelpId;
        }
    }
}
