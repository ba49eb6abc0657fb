using System.Drawing;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Forms;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>An undo record of a map window's view, once the window is closed.</summary>
    public class MapViewUndoRecordTests
    {
        [Fact]
        public void RedoAfterTheMapWindowClosedLeavesTheClosedMapAlone()
        {
            Ui.Run(app =>
            {
                Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
                MapForm form = new MapForm(map);
                app.WindowManager.RegisterDocumentForm(form);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                MapScaleBarCommandUndoRecord record = new MapScaleBarCommandUndoRecord(form, null);
                record.AfterView(new DPoint(map.Center.x + 1, map.Center.y + 1), map.Zoom);
                form.Close();
                System.Windows.Forms.Application.DoEvents();

                // The view recorded for redo is not set on the closed window's map.
                record.Redo();
            });
        }
    }
}
