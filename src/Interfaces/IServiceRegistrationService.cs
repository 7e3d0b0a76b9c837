/*
 * Adds a service that later lookups can find by its type.
 */
namespace Sebarf.Core.Interfaces
{
    public interface IServiceRegistrationService
    {
        void RegisterService<T>(T service);
    }
}
