/*
 * Kinds of table, numbered 1 to 9, as reported by ITable.TableType.
 */
namespace TeltaTro.Types.Data
{

    [MapBasicExclude]
    public enum TableType
    {
        Base = 1,
        ResultSet = 2,
        View = 3,
        Image = 4,
        Linked = 5,
        Wms = 6,
        Wfs = 7,
        Fme = 8,
        TileServer = 9
    }
}
