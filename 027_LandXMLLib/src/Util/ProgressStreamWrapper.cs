using System;
using System.IO;

namespace LandXmlLib.Util
{
    /// <summary>
    /// Read-through wrapper of a stream that raises PositionChanged after every read or seek, so
    /// a reader can report progress from Position and Length. Disposing it disposes the wrapped
    /// stream.
    /// </summary>
    public class ProgressStreamWrapper : Stream
    {
        private readonly Stream _inner;

        public event EventHandler PositionChanged;

        public ProgressStreamWrapper(Stream inner)
        {
            _inner = inner ?? throw new ArgumentNullException(nameof(inner));
        }

        public override bool CanRead => _inner.CanRead;
        public override bool CanSeek => _inner.CanSeek;
        public override bool CanWrite => false;
        public override long Length => _inner.Length;

        public override long Position
        {
            get => _inner.Position;
            set { _inner.Position = value; OnPositionChanged(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var read = _inner.Read(buffer, offset, count);
            OnPositionChanged();
            return read;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            var position = _inner.Seek(offset, origin);
            OnPositionChanged();
            return position;
        }

        public override void Flush() => _inner.Flush();

        public override void SetLength(long value) => throw new NotSupportedException();

        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnPositionChanged() => PositionChanged?.Invoke(this, EventArgs.Empty);
    }
}
