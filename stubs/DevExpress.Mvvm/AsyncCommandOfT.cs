// Stand-in for DevExpress.Mvvm.AsyncCommand<T> (DevExpress is not served here).
using System;
using System.Threading.Tasks;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// A command that starts a task; it cannot run again until that task has ended.
    /// </summary>
    public class AsyncCommand<T> : CommandBase<T>
    {
        private readonly Func<T, Task> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;
        private volatile bool _isExecuting;

        /// <summary>
        /// Creates the command; without canExecuteMethod it can run whenever no task of it is running.
        /// </summary>
        public AsyncCommand(Func<T, Task> executeMethod, Func<T, bool> canExecuteMethod = null)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod;
        }

        /// <inheritdoc/>
        public override bool CanExecute(T parameter)
        {
            return !_isExecuting && (_canExecuteMethod == null || _canExecuteMethod(parameter));
        }

        /// <summary>
        /// Starts the task and returns at once; CanExecuteChanged is raised when it starts and when it ends.
        /// </summary>
        public override async void Execute(T parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }
            _isExecuting = true;
            RaiseCanExecuteChanged();
            try
            {
                await _executeMethod(parameter);
            }
            finally
            {
                _isExecuting = false;
                RaiseCanExecuteChanged();
            }
        }
    }
}
