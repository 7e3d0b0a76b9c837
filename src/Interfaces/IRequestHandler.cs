/*
 * Handlers first accept a request, then process it given a service locator.
 */
namespace Sebarf.Core.Interfaces
{
    public interface IRequestHandler
    {
        bool CanHandleRequest(IRequest request);

        object ProcessRequest(IRequest request, IServiceLocatorService serviceLocator);
    }
}
