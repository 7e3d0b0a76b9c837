/*
 * Lets code running inside a handler add further handlers to the engine.
 */
using Sebarf.Core.Interfaces;

namespace Sebarf.Services.Interfaces
{
    public interface IAddRequestHandlerService
    {
        void AddAddionalHandler(IRequestHandler handler);
    }
}
