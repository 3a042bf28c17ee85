// Stand-in for DevExpress.Mvvm.BindableBase (DevExpress is not served here): property storage by name
// with change notification, as the project's view models and models call it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// Keeps property values by property name and raises PropertyChanged when a value changes.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// Raised after a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns the stored value of the property named by the expression, or default(T) when it was never set.
        /// </summary>
        protected T GetProperty<T>(Expression<Func<T>> expression)
        {
            lock (_values)
            {
                return _values.TryGetValue(GetPropertyName(expression), out object value) ? (T)value : default(T);
            }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs from the stored one.
        /// </summary>
        protected bool SetProperty<T>(Expression<Func<T>> expression, T value)
        {
            return SetProperty(expression, value, null);
        }

        /// <summary>
        /// Stores the value; when it differs from the stored one, raises PropertyChanged and then calls changedCallback.
        /// </summary>
        protected bool SetProperty<T>(Expression<Func<T>> expression, T value, Action changedCallback)
        {
            string propertyName = GetPropertyName(expression);
            lock (_values)
            {
                T oldValue = _values.TryGetValue(propertyName, out object stored) ? (T)stored : default(T);
                if (EqualityComparer<T>.Default.Equals(oldValue, value))
                {
                    return false;
                }
                _values[propertyName] = value;
            }
            RaisePropertyChanged(propertyName);
            changedCallback?.Invoke();
            return true;
        }

        /// <summary>
        /// Raises PropertyChanged for the named property.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged for the property named by the expression.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> expression)
        {
            RaisePropertyChanged(GetPropertyName(expression));
        }

        /// <summary>
        /// Raises PropertyChanged for each named property, in order.
        /// </summary>
        protected void RaisePropertiesChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Name of the member in an expression such as () => Name or () => this.Name.
        /// </summary>
        private static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            Expression body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
