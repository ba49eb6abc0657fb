/*
 * Bridges WPF ICommand objects across an add-in boundary using System.AddIn contracts.
 * ViewToContractAdapter wraps a command as an ICommandContract, and ContractToViewAdapter wraps a
 * contract as an ICommand. Each one first checks whether its argument is already the opposite
 * adapter and, if so, unwraps it instead of adding a layer, so a round trip gives back the
 * starting object. Errors from the far side, including an unloaded AppDomain, are swallowed and
 * treated as a disabled command.
 */
namespace TeltaTro.Types
{
    using System;
    using System.AddIn.Pipeline;
    using System.AddIn.Contract;
    using System.Windows.Input;
    using System.Reflection;
    using System.Windows;
    using System.Runtime.Remoting;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public static class CommandAdapters
    {
        internal static ICommand ContractToViewAdapter(this ICommandContract contract)
        {
            if (contract == null)
            {
                return null;
            }

            //no remoting necessary - contract is in the process already
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType() == typeof(CommandViewToContractAddInAdapter))
            {
                return ((CommandViewToContractAddInAdapter)contract).View;
            }

            //the underlying contract is from out of process.
            return new CommandContractToViewAddInAddInAdapter(contract);
        }

        public static ICommandContract ViewToContractAdapter(this ICommand view)
        {
            if (view == null)
            {
                return null;
            }

            //no remoting necessary - view is in the process already
            if(view.GetType() == typeof(CommandContractToViewAddInAddInAdapter))
            {
                return ((CommandContractToViewAddInAddInAdapter)view).Contract;
            }


            return new CommandViewToContractAddInAdapter(view);
        }
    }

    /// <summary>
    /// Exposes a local ICommand as a contract. Exceptions from the wrapped command are swallowed,
    /// and with no View (the parameterless constructor), CanExecute is false and Execute does
    /// nothing.
    /// </summary>
    public class CommandViewToContractAddInAdapter : ContractBase, ICommandContract
    {
        public ICommand View { get; private set; }

        public CommandViewToContractAddInAdapter() { }

        public CommandViewToContractAddInAdapter(ICommand view)
        {
            View = view;
        }

        public bool CanExecute(object parameter)
        {
            try
            {
                return View != null && View.CanExecute(parameter);
            }
            catch (Exception)
            {

            }
            return false;
        }

        public void Execute(object parameter)
        {
            try
            {
                if (View != null)
                {
                    View.Execute(parameter);
                }
            }
            catch (Exception)
            {
            }
        }

        public event EventHandler CanExecuteChanged;
        protected virtual void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Presents an ICommandContract as a WPF command. Enabled caches the last answer and starts
    /// true, so before any handler is attached, CanExecute reports true without asking the
    /// contract.
    /// </summary>
    public class CommandContractToViewAddInAddInAdapter : ICommand, INotifyPropertyChanged, IDisposable
    {
        static readonly ConstructorInfo _executedCtor;

        private bool _enabled = true;
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnPropertyChanged();} }

        [NonSerialized]
        internal IInputElement _target;
        /// <summary>
        /// Holds only the most recently attached CanExecuteChanged handler. While it is non-null,
        /// CanExecute queries the contract, and Dispose uses it to unhook from RequerySuggested.
        /// </summary>
        internal EventHandler _internalCanExecuteChanged;

        ICommandContract _contract;
        public ICommandContract Contract
        {
            get
            {
                // The QueryContract result is discarded; the call is made only so that a dead
                // contract throws here. An unloaded AppDomain disposes the adapter without
                // disposing the handle, and any other failure clears the contract, so the getter
                // returns null.
                try
                {
                    if (_contract != null)
                        _contract.QueryContract("");
                }
                // App domain get unloaded if this setter is
                // invoked from different domain are cleaned up.
                catch (AppDomainUnloadedException)
                {
                    Dispose(true, false);
                }
                catch
                {
                    _contract = null;
                }
                return _contract;
            }
            set
            {
                try
                {
                    _contract = value;
                    // ContractHandle holds a lifetime token on the contract so the add-in side
                    // object stays alive. If creating it throws, the contract, handle and target
                    // are all reset to null.
                    Handle = new ContractHandle(value);
                }
                catch
                {
                    _contract = null;
                    Handle = null;
                    _target = null;
                }
            }
        }

        public ContractHandle Handle  {get; private set;}

        public CommandContractToViewAddInAddInAdapter() { }

        public CommandContractToViewAddInAddInAdapter(ICommandContract contract)
        {
            this.Contract = contract;
        }

        static CommandContractToViewAddInAddInAdapter()
        {
            // Finds by reflection the non-public ExecutedRoutedEventArgs constructor taking a
            // command and a parameter. If it is not found, the field stays null and Execute skips
            // the preview event.
            _executedCtor = typeof(System.Windows.Input.ExecutedRoutedEventArgs).GetConstructor(
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase,
                null,
                new Type[] { typeof(System.Windows.Input.ICommand), typeof(object) },
                null);
        }

        public void Execute(object parameter)
        {
            try
            {
                try
                {
                    //have to raise preview executed
                    if ((_executedCtor != null) && (_target is UIElement))
                    {
                        var newArgs = _executedCtor.Invoke(new object[] { this, parameter }) as RoutedEventArgs;

                        if (newArgs != null)
                        {
                            newArgs.RoutedEvent = CommandManager.PreviewExecutedEvent;
                            _target.RaiseEvent(newArgs);
                        }
                    }
                }
                finally
                {
                    if (_contract != null)
                    {
                        _contract.Execute(parameter);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (value != null)
                {
                    _internalCanExecuteChanged = value;
                    System.Windows.Input.CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (value != null)
                {
                    System.Windows.Input.CommandManager.RequerySuggested -= value;
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            try
            {
                //only query for updated status when we are bound
                if (_internalCanExecuteChanged != null)
                {
                    this.Enabled = (this._contract != null && this._contract.CanExecute(parameter));
                }
                return _enabled;
            }
            // App domain get unloaded if this setter is
            // invoked from different domain are cleaned up.
            catch (AppDomainUnloadedException)
            {
                Dispose(true, false);
                Enabled = false;
                return _enabled;
            }
            catch
            {
                Enabled = false;
            }
            return _enabled;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void Dispose()
        {
            Dispose(true, true);
            GC.SuppressFinalize(this);
        }

        ~CommandContractToViewAddInAddInAdapter()
        {
            Dispose(false);
        }

        #endregion
        bool _disposed;

        /// <summary>
        /// Runs once, because _disposed is set on every path, including the finalizer's call with
        /// disposing false, which releases nothing. Only the public Dispose passes disposeHandle
        /// true and so disposes the ContractHandle.
        /// </summary>
        void Dispose(bool disposing, bool disposeHandle = false)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                try
                {
                    CanExecuteChanged -= _internalCanExecuteChanged;
                }
                finally
                {
                    _internalCanExecuteChanged = null;
                    _contract = null;
                    _target = null;
                    if (disposeHandle && Handle != null)
                    {
                        Handle.Dispose();
                    }
                    Handle = null;
                }
            }

            _disposed = true;
        }

    }
}
