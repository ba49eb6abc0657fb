/*
 * Option holder for a shapefile table type. It holds a charset, a coordinate system clause, an
 * on/off clause for the persistent cache, and default symbol, line pen, region pen and brush style
 * expressions. The class sets none of these, so each stays null until assigned. Gen sends the
 * whole object to the target's shapefile overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class TableTypeShapefileCommand : TableType
    {
        private Expression _charset;
        private CoordSysClause _csys;
        private OnOffClause _persistentCache;
        private Expression _symbol;
        private Expression _linePen;
        private Expression _regionPen;
        private Expression _brush;

        public Expression Charset { get { return _charset; } set { _charset = value; } }
        public CoordSysClause Csys { get { return _csys; } set { _csys = value; } }
        public OnOffClause PersistentCache { get { return _persistentCache; } set { _persistentCache = value; } }
        public Expression Symbol { get { return _symbol; } set { _symbol = value; } }
        public Expression LinePen { get { return _linePen; } set { _linePen = value; } }
        public Expression RegionPen { get { return _regionPen; } set { _regionPen = value; } }
        public Expression Brush { get { return _brush; } set { _brush = value; } }

        public TableTypeShapefileCommand() : base() { }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
        
    }
}
