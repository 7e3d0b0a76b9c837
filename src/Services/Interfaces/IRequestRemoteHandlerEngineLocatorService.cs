/*
 * Holds an engine set from outside, so handlers can forward requests to it.
 */
using Sebarf.Core.Interfaces;

namespace Sebarf.Services.Interfaces
{
    public interface IRequestRemoteHandlerEngineLocatorService
    {
        IRequestHandlerEngine GetRemoteEngine();

        void SetRemoteEngine(IRequestHandlerEngine engine);
    }
}
