/*
 * An add-in contract that receives one event argument of type T. Because it is contravariant in T,
 * a handler for a base type can be used where a handler for a derived type is expected.
 */
using TeltaTroPro;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

namespace TeltaTro.Types
{
    public interface IEventHandler<in T> : IContract
    {
        void Handler(T args);
    }


}
