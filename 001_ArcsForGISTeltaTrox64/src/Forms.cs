using System.Windows.Forms;

namespace ArcsForGISTeltaTrox64
{
    // The About and Settings dialogs of the tab: their content is not in the tree; each is a
    // plain titled dialog.

    public class About : Form
    {
        public About()
        {
            Text = "About TalbeVio Marine Ltd";
            StartPosition = FormStartPosition.CenterScreen;
        }
    }

    public class Settings : Form
    {
        public Settings()
        {
            Text = "ARCS for GIS Settings";
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
