/*
 * Wraps delegates as a WPF ICommand: Execute calls the stored action, CanExecute calls the
 * optional predicate, and CommandManager decides when bindings re-check it.
 */
namespace WelroNo.UI;

using System;
using System.Windows.Input;

public class RelayCommand : ICommand
{
    private readonly Action<object> _execute;
    /// <summary>
    /// When this is null, CanExecute returns true for every parameter.
    /// </summary>
    private readonly Predicate<object>? _canExecute;

    public RelayCommand(Action<object> execute) : this(execute, null) { }

    public RelayCommand(Action<object> execute, Predicate<object>? canExecute)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    public bool CanExecute(object parameter) { return _canExecute == null || _canExecute(parameter); }
    /// <summary>
    /// Handlers attach to the static CommandManager.RequerySuggested event, so WPF raises the
    /// re-checks itself; this class never raises the event.
    /// </summary>
    public event EventHandler? CanExecuteChanged { add { CommandManager.RequerySuggested += value; } remove { CommandManager.RequerySuggested -= value; } }

    public void Execute(object parameter) { _execute(parameter); }
}
