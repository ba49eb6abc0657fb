/*
 * Adapts a delegate pair to ICommand: Execute passes the parameter to the action, CanExecute
 * passes it to the optional predicate, and RaiseCanExecuteChanged tells bound controls to query
 * CanExecute again.
 */
using System;
using System.Windows.Input;

namespace ArcsForGISTeltaTrox64
{

		internal class DelegateCommand : ICommand
	{

	#region Fields

		readonly Predicate<object> _canExecute;

		readonly Action<object> _execute;

	#endregion 

	#region Constructors 

		public DelegateCommand()
		{
		}

		public DelegateCommand(Action<object> execute)
			: this(execute, null)
		{
		}

		public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
		{
			_execute = execute;
			_canExecute = canExecute;
		}

	#endregion // Constructors

        #region ICommand Members



        /// <summary>
        /// With no predicate the command is always executable.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
            {
                return true;
            }
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // The parameter is passed through unchanged to the action.
            _execute(parameter);
        }



        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Raises the event only when handlers are attached.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
