/*
 * Declares no members, so it only marks implementing types.
 */
namespace Sebarf.Core.Interfaces
{
    public interface IRequestHandlerEngineImpl
    {
    }
}
