/*
 * Empty abstract base from which services such as the locator derive.
 */
namespace Sebarf.Services.Interfaces
{
    public abstract class Service
    {
    }
}
