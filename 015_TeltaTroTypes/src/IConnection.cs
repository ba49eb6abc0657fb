/*
 * A connection reduced to one connection string that can be read and written.
 */
namespace TeltaTro.Types
{
    public interface IConnection
    {
        string ConnectionString { get; set; }
    }
}
