/*
 * Lets a caller append one handler to an engine's application handlers by copying the current
 * array into a list, adding the handler at the end and swapping in the result through SetHandler.
 */
using Sebarf.Core.Interfaces;
using Sebarf.Services.Interfaces; 
using System.Collections.Generic;

namespace Sebarf.Core.Internal
{
    internal class AddRequestHandlerService : IAddRequestHandlerService
    {
        public RequestHandlerEngine RequestHandlerEngine { get; set; }

        public AddRequestHandlerService(RequestHandlerEngine engine)
        {
            this.RequestHandlerEngine = engine;
        }

        #region IAddRequestHandlerService Members

        public void AddAddionalHandler(IRequestHandler handler)
        {
            // The engine's current array is copied, not changed in place, and no duplicate check
            // is made; the appended handler is consulted last by Process.
            var handlers = new List<IRequestHandler>(this.RequestHandlerEngine.ApplicationHandlers);
            handlers.Add(handler);
            this.RequestHandlerEngine.SetHandler(handlers.ToArray());
        }

        #endregion
    }
}
