/*
 * Wraps a file stream so that subscribers hear about position moves: each overridden read, write,
 * seek, async completion and Position assignment first runs the base operation, then raises
 * PositionChanged. Handlers run synchronously before the call returns, so they can read the
 * updated Position, for example to report progress. If the base call throws, the event is not
 * raised.
 */
using System;
using System.IO;

namespace LandXmlLib.Util
{
    public class FileStreamEx : FileStream, IDisposable
    {
        public FileStreamEx(string path, FileMode mode) : base(path, mode) { }
        public override int EndRead(IAsyncResult asyncResult)
        {
            var bytesRead = base.EndRead(asyncResult);
            // The event is raised even when bytesRead is 0 at end of file.
            OnPositionChanged();
            return bytesRead;
        }
        public override void EndWrite(IAsyncResult asyncResult)
        {
            base.EndWrite(asyncResult);
            OnPositionChanged();
        }
        public override long Seek(long offset, SeekOrigin origin)
        {
            var newPosition = base.Seek(offset, origin);
            OnPositionChanged();
            return newPosition;
        }
        public override int Read(byte[] buffer, int offset, int count)
        {
            var bytesRead = base.Read(buffer, offset, count);
            OnPositionChanged();
            return bytesRead;
        }
        public override int ReadByte()
        {
            // At end of stream this returns -1, yet the event still fires.
            var value = base.ReadByte();
            OnPositionChanged();
            return value;
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            base.Write(buffer, offset, count);
            OnPositionChanged();
        }
        public override void WriteByte(byte value)
        {
            base.WriteByte(value);
            OnPositionChanged();
        }
        public override long Position
        {
            get => base.Position;
            // Reading Position raises nothing; only the setter does.
            set { base.Position = value; OnPositionChanged(); }
        }
        public event EventHandler PositionChanged;
        /// <summary>
        /// The null-conditional invoke makes raising with no subscribers a no-op; overrides should
        /// call this base method to keep the event firing.
        /// </summary>
        protected virtual void OnPositionChanged() => PositionChanged?.Invoke(this, EventArgs.Empty);
    }
}
