using System;
using System.Windows.Input;

namespace SydaTia
{
    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    /// <seealso cref="System.Windows.Input.ICommand"/>
    public class RelayCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// Never null, because the constructor checks it.
        /// </summary>
        readonly Action<object> _execute;
        /// <summary>
        /// May be null, in which case CanExecute always returns true.
        /// </summary>
        readonly Predicate<object> _canExecute;

        #endregion // Fields

        #region Constructors

        public RelayCommand(Action<object> execute) 
            : this(execute, null)
        {
        }

        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Fails at construction rather than at the first Execute.
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion // Constructors

        #region ICommand Members
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return _canExecute == null ? true : _canExecute(parameter);
        }

        /// <summary>
        /// Handlers are attached to WPF's CommandManager, which raises RequerySuggested by itself,
        /// e.g. after input. CommandManager.InvalidateRequerySuggested forces a re-check.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            // Any exception from the delegate propagates to the caller.
            _execute(parameter);
        }

        #endregion // ICommand Members
    }
}
