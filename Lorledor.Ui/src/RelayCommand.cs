using System;
using System.Windows.Input;

namespace Lorledor.Ui
{
    /// <summary>A command that runs an action; WPF asks CanExecute again on its own requery.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // There is no raise method of its own: CanExecute is asked again only when
            // CommandManager suggests a requery, such as after input or a focus change.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// With no canExecute, the command is always enabled.
        /// </summary>
        public bool CanExecute(object parameter) => this.canExecute?.Invoke() ?? true;

        public void Execute(object parameter) => this.execute();
    }

    /// <summary>A command that hands its parameter on to the action as a T.</summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// A parameter that is not a T, null included, is passed on as default(T); Execute does the
        /// same.
        /// </summary>
        public bool CanExecute(object parameter) => this.canExecute?.Invoke(parameter is T value ? value : default) ?? true;

        public void Execute(object parameter) => this.execute(parameter is T value ? value : default);
    }
}
