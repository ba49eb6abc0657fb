/*
 * Chooses whether a rectangle is drawn around the whole printed view.
 */
namespace TeltaTro.Printing
{
    public enum PrintBorder
    {
        Off, 
        On
    };
}
