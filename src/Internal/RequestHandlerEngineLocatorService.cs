/*
 * Wraps the engine passed to its constructor as a registrable service, so code holding a service
 * locator can reach that engine through GetLocalEngine; the private setter keeps the reference
 * fixed after construction.
 */
using Sebarf.Core.Interfaces;
using Sebarf.Services.Interfaces; 

namespace Sebarf.Core.Internal
{
    internal class RequestHandlerEngineLocatorService : Service, IRequestHandlerEngineLocatorService
    {
        public IRequestHandlerEngine RequestHandlerEngine { get; private set; }

        public RequestHandlerEngineLocatorService(IRequestHandlerEngine engine)
        {
            this.RequestHandlerEngine = engine;
        }

        #region IRequestHandlerEngineLocatorService Members

        public IRequestHandlerEngine GetLocalEngine()
        {
            return this.RequestHandlerEngine;
        }

        #endregion
    }
}
