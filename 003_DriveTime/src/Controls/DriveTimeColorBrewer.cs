using TeltaTro.Types.Controls;

namespace DriveTime.Controls
{
    /// <summary>
    /// The colour schemes the regions can be themed with, in the two lists of the API's picker.
    /// </summary>
    public class DriveTimeColorBrewer : DualColorScheme
    {
        public DriveTimeColorBrewer()
        {
            FirstColorSchemeCaption = DriveTime.Properties.Resources.ColorList_FirstColorSchemeCaption;
            SecondColorSchemeCaption = DriveTime.Properties.Resources.ColorList_SecondColorSchemeCaption;
        }
    }
}
