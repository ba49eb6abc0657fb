#if !MAPBASIC
namespace TeltaTro.Ogc
{
    internal abstract class OgcGeometry
    {
        bool _disposed;

        internal OgcGeometry()
        {
        }

        public bool Disposed
        {
            get
            {
                return _disposed;
            }
        }

        public virtual void Dispose()
        {
            _disposed = true;
        }

        public abstract OgcGeometryType GeometryType { get; }
    }
}
#endif
