using System.Collections.Generic;
using System.Linq;
using Sebarf.Core.Interfaces;
using Sebarf.Services.Interfaces;

namespace Sebarf.Services
{
    /// <summary>
    /// Keeps services in the order they were registered and finds each by any type it is an
    /// instance of; registers itself as the IServiceRegistrationService when created.
    /// </summary>
    public class ServiceLocatorService : Service, IServiceLocatorService, IServiceRegistrationService
    {
        readonly List<object> m_services = new List<object>();

        public ServiceLocatorService()
        {
            this.RegisterService<IServiceRegistrationService>(this);
        }

        #region IServiceLocatorService Members

        /// <summary>
        /// Returns the first matching service, or default when there is none.
        /// </summary>
        public T GetRegisteredService<T>()
        {
            return this.m_services.OfType<T>().FirstOrDefault();
        }

        public T[] GetRegisteredServices<T>()
        {
            return this.m_services.OfType<T>().ToArray();
        }

        public bool IsServiceAvailable<T>()
        {
            return this.m_services.OfType<T>().Any();
        }

        #endregion

        #region IServiceRegistrationService Members

        public void RegisterService<T>(T service)
        {
            this.m_services.Add(service);
        }

        #endregion
    }
}
