/*
 * Holds a replaceable reference to an engine treated as remote, set either in the constructor or
 * later through SetRemoteEngine and read back through GetRemoteEngine, with no checks on the
 * value.
 */
using Sebarf.Core.Interfaces;
using Sebarf.Services.Interfaces; 

namespace Sebarf.Core.Internal
{
    public class RequestRemoteHandlerEngineLocatorService : Service, IRequestRemoteHandlerEngineLocatorService
    {
        public IRequestHandlerEngine RequestHandlerEngine { get; set; }

        public RequestRemoteHandlerEngineLocatorService(IRequestHandlerEngine engine)
        {
            this.RequestHandlerEngine = engine;
        }

        /// <summary>
        /// Leaves RequestHandlerEngine null until SetRemoteEngine or the property setter assigns
        /// it.
        /// </summary>
        public RequestRemoteHandlerEngineLocatorService()
        {
        }

        #region IRequestRemoteHandlerEngineLocatorService Members

        /// <summary>
        /// Returns whatever was last assigned, which is null if nothing was set.
        /// </summary>
        public IRequestHandlerEngine GetRemoteEngine()
        {
            return this.RequestHandlerEngine;
        }

        public void SetRemoteEngine(IRequestHandlerEngine engine)
        {
            this.RequestHandlerEngine = engine;
        }

        #endregion
    }
}
