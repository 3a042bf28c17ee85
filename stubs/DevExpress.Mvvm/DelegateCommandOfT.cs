// Stand-in for DevExpress.Mvvm.DelegateCommand<T> (DevExpress is not served here).
using System;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// A command that runs an action with its parameter, optionally guarded by a condition.
    /// </summary>
    public class DelegateCommand<T> : CommandBase<T>
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        /// <summary>
        /// Creates the command; without canExecuteMethod it can always run.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod = null)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod;
        }

        /// <inheritdoc/>
        public override bool CanExecute(T parameter)
        {
            return _canExecuteMethod == null || _canExecuteMethod(parameter);
        }

        /// <inheritdoc/>
        public override void Execute(T parameter)
        {
            if (CanExecute(parameter))
            {
                _executeMethod(parameter);
            }
        }
    }
}
