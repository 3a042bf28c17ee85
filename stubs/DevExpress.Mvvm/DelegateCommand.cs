// Stand-in for DevExpress.Mvvm.DelegateCommand (DevExpress is not served here).
using System;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// A command without a parameter.
    /// </summary>
    public class DelegateCommand : DelegateCommand<object>
    {
        /// <summary>
        /// Creates the command; without canExecuteMethod it can always run.
        /// </summary>
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod = null)
            : base(parameter => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : parameter => canExecuteMethod())
        {
        }
    }
}
