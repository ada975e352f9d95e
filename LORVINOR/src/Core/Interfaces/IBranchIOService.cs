/*
 * Deep-link contract that tags the user with a user id and app id, runs a link URL asynchronously,
 * and exposes a read-only campaign.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LORVINOR.Core.Interfaces
{
    public interface IBranchIOService
    {
        /// <summary>
        /// An interface constant, read as IBranchIOService.BranchDomain without an instance.
        /// </summary>
        const string BranchDomain = "applinks.example";

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetUserMetadata(string userId, string appId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ExecuteBranchLink(string url);

        string Campaign { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
