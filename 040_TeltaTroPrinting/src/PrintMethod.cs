/*
 * Chooses drawing straight on the page or recording each strip into an EMF first.
 */
namespace TeltaTro.Printing
{
    public enum PrintMethod
    {
        Direct,
        Emf
    };
}
