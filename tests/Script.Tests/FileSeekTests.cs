using System;
using System.IO;
using System.Reflection;
using System.Text;
using TeltaTro.MapBasic.Targets;
using Xunit;

namespace Script.Tests
{
    /// <summary>Seek on a file of Open File, through RunTarget's own File (a nested class: a RunTarget cannot be made here).</summary>
    public class FileSeekTests
    {
        static object OpenFile(int number, string path, FileStream fs, object readerOrWriter)
        {
            Type fileType = typeof(RunTarget).GetNestedType("File", BindingFlags.NonPublic);
            return Activator.CreateInstance(fileType, BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { number, path, fs, readerOrWriter }, null);
        }

        static object Call(object file, string member, params object[] args)
        {
            return file.GetType().InvokeMember(member, BindingFlags.NonPublic | BindingFlags.Instance
                | (member == "Position" ? BindingFlags.SetProperty : BindingFlags.InvokeMethod), null, file, args);
        }

        [Fact]
        public void LineInputAfterSeekReadsFromTheNewPlace()
        {
            string path = Path.GetTempFileName();
            System.IO.File.WriteAllText(path, "one\r\ntwo\r\n");
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(fs);
            object file = OpenFile(9001, path, fs, reader);
            Assert.Equal("one", reader.ReadLine());
            Call(file, "Position", 1);
            Assert.Equal("one", reader.ReadLine());
            Call(file, "Close");
        }

        [Fact]
        public void PrintAfterSeekWritesAtTheNewPlace()
        {
            string path = Path.GetTempFileName();
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(fs);
            object file = OpenFile(9002, path, fs, writer);
            writer.Write("abc");
            Call(file, "Position", 1);
            writer.Write("X");
            Call(file, "Close");
            Assert.Equal("Xbc", System.IO.File.ReadAllText(path));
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
            Assert.Equal(200 * 10 + 1, (int)Call(OpenFile(9101, path, fs, reader), "get_Position"));
            Assert.Equal("line 200", reader.ReadLine());
            reader.Close();

            fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(fs);
            writer.Write(text.ToString());
            Assert.Equal(300 * 10 + 1, (int)Call(OpenFile(9102, path, fs, writer), "get_Position"));
            writer.Close();
        }
    }
}
