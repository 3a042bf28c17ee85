// Stand-in for the common part of DevExpress.Mvvm's commands (DevExpress is not served here).
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// An ICommand with a typed parameter. CanExecuteChanged is raised by RaiseCanExecuteChanged and,
    /// when WPF is loaded, also on WPF's requery (CommandManager.RequerySuggested, found by name so
    /// that this library loads without WPF).
    /// </summary>
    public abstract class CommandBase<T> : ICommand
    {
        private static readonly EventInfo RequerySuggested = FindRequerySuggested();

        private EventHandler _canExecuteChanged;

        /// <summary>
        /// Raised when the result of CanExecute may have changed.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                _canExecuteChanged += value;
                RequerySuggested?.AddEventHandler(null, value);
            }
            remove
            {
                _canExecuteChanged -= value;
                RequerySuggested?.RemoveEventHandler(null, value);
            }
        }

        /// <summary>
        /// Whether the command can run with the parameter.
        /// </summary>
        public abstract bool CanExecute(T parameter);

        /// <summary>
        /// Runs the command when CanExecute allows it.
        /// </summary>
        public abstract void Execute(T parameter);

        /// <summary>
        /// Raises CanExecuteChanged.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            _canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(ConvertParameter(parameter));
        }

        void ICommand.Execute(object parameter)
        {
            Execute(ConvertParameter(parameter));
        }

        /// <summary>
        /// Null gives default(T); a value of another type is converted (for example "3" for an int command).
        /// </summary>
        private static T ConvertParameter(object parameter)
        {
            if (parameter == null)
            {
                return default(T);
            }
            return parameter is T value ? value : (T)Convert.ChangeType(parameter, typeof(T), CultureInfo.InvariantCulture);
        }

        private static EventInfo FindRequerySuggested()
        {
            try
            {
                return Type.GetType("System.Windows.Input.CommandManager, PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", false)
                    ?.GetEvent("RequerySuggested");
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
