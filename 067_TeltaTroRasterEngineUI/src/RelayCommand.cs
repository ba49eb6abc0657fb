using System;
using System.Windows;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Resources;


namespace TeltaTro.RasterEngine.UI.Common.Commands
{
  /// <summary>
  /// Relay command class is used to bind methods specified in the ViewModel with Command attribute to control(s)
  /// </summary>
  public class RelayCommand : ICommand
  {
    /// <summary>
    ///   Variable to store the Execute method
    /// </summary>
    private readonly Action<object> _execute;

    /// <summary>
    ///   Variable to store the CanExecute method
    /// </summary>
    private readonly Predicate<object> _canExecute;

    /// <summary>
    /// Constructor to construct Relay command with the specified action
    /// </summary>
    /// <param name="execute">Required action</param>
    public RelayCommand(Action<object> execute)
      : this(execute, null) // Assigns action and Predicate to Null
    { }

    /// <summary>
    /// Construct the Relay_command with the actions which are required to execute
    /// </summary>
    /// <param name="execute">action required to execute</param>
    /// <param name="canExecute">predicate to specify whether need to execute action or not</param>
    public RelayCommand(Action<object> execute, Predicate<object> canExecute)
    {
      // Fail at construction, not at the first click, when no action is given.
      if (execute == null)
        throw new ArgumentNullException("execute");

      _execute = execute;
      _canExecute = canExecute;
    }

    /// <summary>
    /// Determines the command should be executed or not based on the Predicate
    /// </summary>
    /// <param name="parameter">parameter to check the Predicate condition</param>
    /// <returns>predicate satisfies or not</returns>
    [System.Diagnostics.DebuggerStepThrough]
    public bool CanExecute(object parameter)
    {
      return _canExecute == null || _canExecute(parameter); // returns True if canExecute is Null or matches the Condition
    }

    /// <summary>
    /// Event that fires when the conditions for executing the command may have changed
    /// </summary>
    public event EventHandler CanExecuteChanged
    {
      // Forwarded to CommandManager, so WPF asks CanExecute again whenever it re-evaluates input,
      // not only when this command changes.
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    /// <summary>
    /// Execute the required action
    /// </summary>
    /// <param name="parameter">Parameter to execute the action</param>
    public void Execute(object parameter)
    {
      try
      {
        // Any exception from the action is shown to the user in a message box and is not rethrown.
        _execute(parameter); // Executes the required action
      }
      catch (Exception exc) // Exception has occured while executing the action
      {
        MessageBox.Show(exc.Message, Strings.TeltaTro_Raster_Title, MessageBoxButton.OK, MessageBoxImage.Error); ;
      }
      finally
      {
        // Resets the cursor to normal state after completing the execution
        Mouse.OverrideCursor = null ;
      }
    }
  }
}
