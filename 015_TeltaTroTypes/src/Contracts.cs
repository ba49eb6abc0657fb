using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

namespace TeltaTro.Types
{
    /// <summary>
    /// A command as it crosses the add-in boundary (see <see cref="CommandAdapters"/>).
    /// </summary>
    public interface ICommandContract : IContract
    {
        bool CanExecute(object parameter);

        void Execute(object parameter);

        event EventHandler CanExecuteChanged;
    }

    /// <summary>
    /// Carries an add-in's WPF element (as a native handle contract) to the host, with the name
    /// the host gives the element.
    /// </summary>
    public class NativeHandleContractInsulator : ContractBase, INativeHandleContract
    {
        private readonly INativeHandleContract _contract;

        public NativeHandleContractInsulator(INativeHandleContract contract)
        {
            _contract = contract;
        }

        public string Name { get; set; }

        public IntPtr GetHandle()
        {
            return _contract.GetHandle();
        }

        public override IContract QueryContract(string contractIdentifier)
        {
            return _contract.QueryContract(contractIdentifier) ?? base.QueryContract(contractIdentifier);
        }
    }
}
