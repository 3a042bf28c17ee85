// Stand-in for DevExpress.Mvvm.AsyncCommand (DevExpress is not served here).
using System;
using System.Threading.Tasks;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// An AsyncCommand without a parameter.
    /// </summary>
    public class AsyncCommand : AsyncCommand<object>
    {
        /// <summary>
        /// Creates the command; without canExecuteMethod it can run whenever no task of it is running.
        /// </summary>
        public AsyncCommand(Func<Task> executeMethod, Func<bool> canExecuteMethod = null)
            : base(parameter => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : parameter => canExecuteMethod())
        {
        }
    }
}
