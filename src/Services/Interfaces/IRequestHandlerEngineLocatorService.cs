/*
 * Gives handlers access to the engine that is running them.
 */
using Sebarf.Core.Interfaces;

namespace Sebarf.Services.Interfaces
{
    public interface IRequestHandlerEngineLocatorService
    {
        IRequestHandlerEngine GetLocalEngine();
    }
}
