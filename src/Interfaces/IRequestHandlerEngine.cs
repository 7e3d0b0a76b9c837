/*
 * An engine turns a request into a result, using a settable locator.
 */
namespace Sebarf.Core.Interfaces
{
    public interface IRequestHandlerEngine
    {
        object Process(IRequest request);

        IServiceLocatorService ServiceLocatorService { get; set; }
    }
}
