/*
 * A control bound to a command, with a command parameter, a numeric id, a handler name, a key
 * gesture and a method to execute it.
 */
namespace TeltaTro.Types
{
    public interface ICommandControl
    {
        ICommandContract Command { get; set; }
        object CommandParameter { get; set; }
        int CommandId { get; set; }
        string CallingHandler { get; set; }
        string KeyGesture { get; set; }
        void ExecuteCommand();
    }
}
