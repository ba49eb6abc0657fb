using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using Xunit;

namespace Desktop.Tests
{
    // A label modifier saves the properties of each changed label with a BinaryFormatter and reads them back
    // (LabelModifier.GetObjectData/SetObjectData); the restored properties must still report their changes.
    // Saving a style asks the engine session, so this runs behind the licence check.
    public class RestoredLabelPropertiesTests
    {
        [Fact]
        public void RestoredPropertiesReportAChangeOfTheirStyle()
        {
            Ui.Run(app =>
            {
                BinaryFormatter bf = new BinaryFormatter();
                MemoryStream ms = new MemoryStream();
                LabelProperties properties = new LabelProperties();
                // A font-only text style: the stand-in engine keeps no callout line width to read back.
                properties.Style = new TextStyle(new TeltaTro.Styles.Font("Arial", 8));
                bf.Serialize(ms, properties);
                ms.Position = 0;
                LabelProperties restored = (LabelProperties)bf.Deserialize(ms);

                LabelAttribute seen = LabelAttribute.None;
                restored.Changed += (sender, attributes) => seen |= attributes;
                restored.Style.Font.ForeColor = Color.Red;

                Assert.Equal(LabelAttribute.Style, seen);
            });
        }
    }
}
