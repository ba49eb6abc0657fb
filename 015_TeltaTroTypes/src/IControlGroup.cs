/*
 * Anything that holds its child controls through a single ITeltaTroControlCollection.
 */
namespace TeltaTro.Types
{
    public interface IControlGroup 
    {
        ITeltaTroControlCollection Controls { get; }
    }
}
