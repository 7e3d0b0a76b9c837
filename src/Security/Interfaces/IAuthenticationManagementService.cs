/*
 * Reports whether requests should currently count as authenticated.
 */
namespace Sebarf.Security.Interfaces
{
    public interface IAuthenticationManagementService
    {
        bool IsAuthenticated();
    }
}
