// Stand-in for DevExpress.Mvvm's service container (DevExpress is not served here): the place where
// the host registers the services that view models get with GetService<T>().
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// Holds service objects; the host registers them at start-up.
    /// </summary>
    public class ServiceContainer
    {
        private readonly List<object> _services = new List<object>();

        /// <summary>
        /// The container that ViewModelBase.GetService reads.
        /// </summary>
        public static ServiceContainer Default { get; } = new ServiceContainer();

        /// <summary>
        /// Adds a service; a later registration of the same type wins.
        /// </summary>
        public void RegisterService(object service)
        {
            lock (_services)
            {
                _services.Add(service);
            }
        }

        /// <summary>
        /// The last registered service that is a T, or null.
        /// </summary>
        public T GetService<T>() where T : class
        {
            lock (_services)
            {
                return _services.OfType<T>().LastOrDefault();
            }
        }
    }
}
