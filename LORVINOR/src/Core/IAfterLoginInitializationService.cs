/*
 * Contract for one asynchronous initialization step run after login.
 */
using System.Threading.Tasks;

namespace LORVINOR.Core;

public interface IAfterLoginInitializationService
{
    public Task InitializeAsync();
}
