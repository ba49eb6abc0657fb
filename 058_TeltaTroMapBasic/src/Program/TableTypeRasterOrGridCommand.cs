/*
 * Option holder for a raster or grid table type: a coordinate system clause, an interactive flag,
 * and control points that pair map coordinates with image coordinates. The points are stored as
 * two parallel lists filled together through AddControlPoint. The target reads them in Gen.
 */
using System.Collections;

using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class TableTypeRasterOrGridCommand : TableType
    {
        private ArrayList _controlPointsMap;
        private ArrayList _controlPointsImage;
        private CoordSysClause _csys;
        private bool _interactive;

        public ArrayList ControlPointsMap { get { return _controlPointsMap; } }
        public ArrayList ControlPointsImage { get { return _controlPointsImage; } }
        public CoordSysClause Csys { get { return _csys; } set { _csys = value; } }
        public bool Interactive { get { return _interactive; } set { _interactive = value; } }

        /// <summary>
        /// Both lists are created here, so the getters never return null; a table with no control
        /// points yields two empty lists.
        /// </summary>
        public TableTypeRasterOrGridCommand()
            : base()
        {
            _controlPointsImage = new ArrayList();
            _controlPointsMap = new ArrayList();
        }

        /// <summary>
        /// Entry i of ControlPointsMap pairs with entry i of ControlPointsImage. Adding through
        /// this method keeps the lists the same length, but code that edits the exposed ArrayLists
        /// directly can break that pairing.
        /// </summary>
        public void AddControlPoint(CoordinateClause mappoint, CoordinateClause imagepoint)
        {
            _controlPointsMap.Add(mappoint);
            _controlPointsImage.Add(imagepoint);
        }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
