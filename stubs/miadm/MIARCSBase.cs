// Stand-in for the marine-chart vendor's library (miadm), which does the add-in's real work (the
// chart catalogue, its lists and chart opening): not in the tree and not served. It keeps what it
// is given and does nothing; only the members 001 calls.
using System.Windows;
using TeltaTro.Types;

namespace miadm
{
    public class MIARCSBase
    {
        public IMapBasicApplication MapBasic { get; set; }

        public ITeltaTroPro Application { get; private set; }

        public void Initialize(ITeltaTroPro application, string mbxName, object addIn)
        {
            Application = application;
        }

        /// <summary>The chart list of all charts.</summary>
        public void OpenChartsListDialog()
        {
        }

        /// <summary>The chart list at a point.</summary>
        public void OpenChartsListDialog(double lon, double lat, int toolType)
        {
        }

        /// <summary>The chart list within or across a rectangle.</summary>
        public void OpenChartsListDialog(double lon1, double lat1, double lon2, double lat2, int toolType)
        {
        }

        /// <summary>The chart list within or across a polygon.</summary>
        public void OpenChartsListDialog(Point[] points, int toolType)
        {
        }
    }
}
