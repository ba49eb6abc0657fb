/*
 * Names five file kinds by fixed numeric codes that are not consecutive.
 */
namespace TeltaTro.Types
{
    public enum FileType
    {
        Tab=1,
        Wor=3,
        Mbx=16,
        Db=17,
        Py=101
    }
}
