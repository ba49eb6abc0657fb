using System.Drawing;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using Xunit;

namespace Desktop.Tests
{
    // The map of a map window: SetView takes a center, an optional coordinate system and a scale.
    public class MapSetViewTests
    {
        [Fact]
        public void ViewChangesAfterASetViewWithNoCoordinateSystemAreStillReported()
        {
            Ui.Run(app =>
            {
                Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
                int changes = 0;
                map.ViewChangedEvent += (sender, e) => changes++;
                Record.Exception(() => map.SetView(new DPoint(1, 2), null, 10000));

                changes = 0;
                map.Scale = 5000;
                Session.Current.MapFactory.Remove(map);
                Assert.Equal(1, changes);
            });
        }
    }
}
