/*
 * Finds services by type: first match, all matches, or whether any exists.
 */
namespace Sebarf.Core.Interfaces
{
    public interface IServiceLocatorService
    {
        T GetRegisteredService<T>();

        T[] GetRegisteredServices<T>();

        bool IsServiceAvailable<T>();
    }
}
