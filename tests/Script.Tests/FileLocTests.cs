using System;
using System.IO;
using System.Reflection;
using System.Text;
using TeltaTro.MapBasic.Targets;
using Xunit;

namespace Script.Tests
{
    /// <summary>Loc() on a file of Open File: the 1-based byte position, read through RunTarget's own File.</summary>
    public class FileLocTests
    {
        static int Loc(int number, string path, FileStream fs, object readerOrWriter)
        {
            Type fileType = typeof(RunTarget).GetNestedType("File", BindingFlags.NonPublic);
            object file = Activator.CreateInstance(fileType, BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { number, path, fs, readerOrWriter }, null);
            return (int)fileType.GetProperty("Position", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(file);
        }

        [Fact]
        public void LocAfterManyLinesIsTheFilePosition()
        {
            string path = Path.GetTempFileName();
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < 300; i++)
                text.Append("line ").Append(i.ToString("000")).Append("\r\n");
            System.IO.File.WriteAllText(path, text.ToString());

            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(fs);
            for (int i = 0; i < 200; i++)
                reader.ReadLine();
            Assert.Equal(200 * 10 + 1, Loc(9101, path, fs, reader));
            Assert.Equal("line 200", reader.ReadLine());
            reader.Close();

            fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(fs);
            writer.Write(text.ToString());
            Assert.Equal(300 * 10 + 1, Loc(9102, path, fs, writer));
            writer.Close();
        }
    }
}
